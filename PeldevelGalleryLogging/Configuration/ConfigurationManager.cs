using System;
using System.Xml;
using System.Xml.Serialization;

namespace Peldevel.Gallery.Configuration
{
	/// <summary>
	/// Reads sections of the application's configuration file. A section is declared under
	/// configSections with the type it is read into, and holds that type's XmlSerializer element:
	/// &lt;section name="Logger" type="Peldevel.Gallery.Logging.Configuration.LogSettings, PeldevelGalleryLogging" /&gt;
	/// ... &lt;Logger&gt;&lt;LoggerSettings ...&gt;...&lt;/LoggerSettings&gt;&lt;/Logger&gt;
	/// </summary>
	public class ConfigurationManager
	{
		private static ConfigurationManager _instance = new ConfigurationManager();

		private ConfigurationManager()
		{
		}

		public static ConfigurationManager Instance
		{
			get{return _instance;}
		}

		/// <summary>
		/// The file is read on each call; an undeclared or missing section gives null.
		/// </summary>
		public object getSection(string sectionName)
		{
			XmlDocument document = new XmlDocument();
			document.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
			XmlNode content = document.DocumentElement.SelectSingleNode(sectionName + "/*");
			if(content == null)
			{
				return null;
			}
			foreach(XmlElement declaration in document.SelectNodes("/configuration/configSections/section"))
			{
				if(declaration.GetAttribute("name") == sectionName)
				{
					Type type = Type.GetType(declaration.GetAttribute("type"), true);
					return new XmlSerializer(type).Deserialize(new XmlNodeReader(content));
				}
			}
			return null;
		}
	}
}
