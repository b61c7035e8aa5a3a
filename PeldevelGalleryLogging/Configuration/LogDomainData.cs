/*
 * XML-serialized description of one log domain in the settings: the name comes from the "name"
 * attribute, while WriteLevel and StorageProvider are child elements. The provider's concrete type
 * is chosen through the XmlInclude list on LogStorageProvider.
 */
using System.Xml.Serialization;

namespace Peldevel.Gallery.Logging.Configuration
{
	/// <summary>
	/// Summary description for LogDomainData.
	/// </summary>
	[XmlRoot("LogDomain")]
	public class LogDomainData
	{
		private string _name;
		private LoggingLevel _writeLevel;
		private LogStorageProvider _storageProvider;
		
		public LogDomainData()
		{
		}
		
		public LogStorageProvider StorageProvider
		{
			get{return _storageProvider;}
			set{_storageProvider = value;}
		}
		
		public LoggingLevel WriteLevel
		{
			get{return _writeLevel;}
			set{_writeLevel = value;}
		}
		
		[XmlAttribute("name")]			
		public string Name
		{
			get{return _name;}
			set{_name = value;}
		}
	}
}
