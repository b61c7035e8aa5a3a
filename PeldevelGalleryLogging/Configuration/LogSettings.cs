/*
 * Root object of the "Logger" section, read as a LoggerSettings element with a defaultDomain
 * attribute and a LogDomains list of LogDomain items.
 */
using System.Xml.Serialization;
using Peldevel.Gallery.Logging;

namespace Peldevel.Gallery.Logging.Configuration
{
	/// <summary>
	/// Summary description for LogSettings.
	/// </summary>
	[XmlRoot("LoggerSettings")]
	public class LogSettings
	{
		private string _defaultDomain;
		private LogDomainDataCollection _logDomains;
		
		public LogSettings()
		{
			// The list starts empty, so a section without LogDomains still gives a usable, empty
			// collection.
			_logDomains = new LogDomainDataCollection();
		}
		
		[XmlAttribute("defaultDomain")]
		public string DefaultDomain
		{
			get{return _defaultDomain;}
			set{_defaultDomain = value;}
		}
		
		[XmlArray("LogDomains"), XmlArrayItem("LogDomain", typeof(LogDomainData))]
		public LogDomainDataCollection LogDomains
		{
			get{return _logDomains;}
			set{_logDomains = value;}
		}
	}
}
