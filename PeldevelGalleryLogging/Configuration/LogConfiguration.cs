/*
 * Builds LogDomain objects from the "Logger" configuration section, and falls back to one built-in
 * domain named "Default" when the section can't be read or isn't a LogSettings.
 * getDefaultLogDomain and getDomainList each read the section on their own, so a caller needing
 * both reads it twice. Domains are rebuilt from LogDomainData entries, and the domain built for
 * the default shares its storage provider object with the matching list entry.
 */
using System;
using Peldevel.Gallery.Logging;
using Peldevel.Gallery.Configuration;

namespace Peldevel.Gallery.Logging.Configuration
{
	/// <summary>
	/// Summary description for LogConfiguration.
	/// </summary>
	public class LogConfiguration
	{
		const string _configSectionName = "Logger";

		public LogConfiguration()
		{
		}
		
		public static LogDomain getDefaultLogDomain()
		{
			LogSettings settings = null;
			// Any exception while reading the section is swallowed, and a section of another type
			// becomes null through the as cast; both cases fall back to the built-in default.
			try
			{
				settings = ConfigurationManager.Instance.getSection(_configSectionName) as LogSettings;
			}
			catch(Exception)
			{
			}
			
			if(settings != null)
			{
				return getDefaultDomainFromSettings(settings);
			}
			return getDefaultDomain();
		}
		
		public static LogDomainCollection getDomainList()
		{
			LogSettings settings = null;
			
			try
			{
				settings = ConfigurationManager.Instance.getSection(_configSectionName) as LogSettings;
			}
			catch(Exception)
			{
			}

			if(settings != null)
			{
				return getDomainsFromSettings(settings);
			}
			return getDefaultDomains();
		}
		
		private static LogDomain getDefaultDomain()
		{
			// Built-in fallback: a text file provider with an empty path, at Normal level.
			return new LogDomain(new TextFileStorageProvider(""), LoggingLevel.Normal, "Default");
		}
		
		private static LogDomainCollection getDefaultDomains()
		{
			LogDomainCollection logDomains = new LogDomainCollection();
			logDomains.Add( getDefaultDomain() );
			return logDomains;
		}
		
		private static LogDomain getDefaultDomainFromSettings(LogSettings settings)
		{
			// A DefaultDomain that is not given or missing from LogDomains gives the built-in default.
			if(settings.DefaultDomain == null || settings.LogDomains[settings.DefaultDomain] == null)
			{
				return getDefaultDomain();
			}
			return buildLogDomain( settings.LogDomains[settings.DefaultDomain] );
		}

		private static LogDomainCollection getDomainsFromSettings(LogSettings settings)
		{
			LogDomainCollection domainList = new LogDomainCollection();
			// The loop follows the collection's positions, so the list keeps the configured order.
			for(int count=0; count < settings.LogDomains.Count; count++)
			{
				domainList.Add( buildLogDomain(settings.LogDomains[count]) );
			}
			return domainList;
		}
		
		private static LogDomain buildLogDomain(LogDomainData data)
		{
			return new LogDomain( data.StorageProvider, data.WriteLevel, data.Name );
		}
	}
}
