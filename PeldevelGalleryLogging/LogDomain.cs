/*
 * Read-only pairing of a storage provider, the highest level it accepts and a name.
 * LogConfiguration builds these, and LogManager, Logger and LoggerChain look them up by name and
 * compare callers' levels against WriteLevel.
 */
using Peldevel.Gallery.Logging;
using Peldevel.Gallery.Logging.Configuration;
using System.Xml.Serialization;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogDomain.
	/// </summary>
	public class LogDomain
	{
		private LogStorageProvider _storageProvider;
		private LoggingLevel _writeLevel;
		private string _name;
		
		public LogDomain(LogStorageProvider storageProvider, LoggingLevel writeLevel, string name)
		{
			_storageProvider = storageProvider;
			_writeLevel = writeLevel;
			_name = name;
		}
		
		public LogStorageProvider StorageProvider
		{
			get{return _storageProvider;}
		}
		
		public LoggingLevel WriteLevel
		{
			get{return _writeLevel;}
		}
		
		public string Name
		{
			get{return _name;}
		}
	}
}
