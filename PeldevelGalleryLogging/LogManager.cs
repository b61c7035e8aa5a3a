/*
 * Process-wide holder of the configured domains, created lazily on first use of Instance. Creation
 * reads the configuration and keeps both the default domain and the list for later lookups.
 */
using Peldevel.Gallery.Logging;
using Peldevel.Gallery.Configuration;
using Peldevel.Gallery.Logging.Configuration;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogManager.
	/// </summary>
	internal class LogManager
	{
		private static LogManager instance;
		private LogDomain _defaultDomain;
		private LogDomainCollection _domains;
		static object syncObject = new object();
		
		public LogManager()
		{
			_defaultDomain = LogConfiguration.getDefaultLogDomain();
			_domains = LogConfiguration.getDomainList();
		}
		
		public static LogManager Instance
		{
			get
			{
				if(instance == null)
				{	
					lock(syncObject)
					{
						// Double-checked locking: the second check stops two threads that both saw
						// null from building two managers.
						if(instance == null)
						{
							instance = new LogManager();
						}	
					}
				}
				return instance;
			}
		}
		
		/// <summary>
		/// This lock is separate from syncObject and serializes the writes of all callers, so
		/// providers receive one entry at a time.
		/// </summary>
		private static object _syncObject = new object();
		
		public LogDomain getDomain(string domainName)
		{
			LogDomain domain = _domains[domainName];
			if(domain == null)
			{
				domain = _defaultDomain;
			}
			return domain;
		}
		
		public void write(LogEntry entry, LogDomain domain)
		{
			lock(_syncObject){
				try
				{
					domain.StorageProvider.write(entry);
				}
				catch
				{
					// Failures from the provider are dropped, and the caller carries on.
					return;
				}
			}
		}
	}
}
