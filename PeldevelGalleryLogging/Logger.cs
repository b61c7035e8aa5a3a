/*
 * Front end for writing text: each instance fixes a domain, a code and its own level at
 * construction. Writes reach the domain's provider through LogManager only when that level is
 * within the domain's WriteLevel. Every constructor passes through the three-argument one and
 * fills in "" for the domain, Message for the code and Normal for the level; "" resolves to the
 * default domain unless a domain is configured under that name. The static lock is shared by all
 * instances.
 */
using System;
using System.Runtime;
using Peldevel.Gallery.Logging.Configuration;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for Logger.
	/// </summary>
	public class Logger
	{
		private static Logger _instance;
		private static object _syncObject = new object(); // Used for synchroization
		private LogDomain _logDomain;
		private LoggingCode _loggingCode;
		private LoggingLevel _loggingLevel;

		public Logger()
		:this("", LoggingCode.Message, LoggingLevel.Normal)
		{}

		public Logger(string domainName)
		:this(domainName, LoggingCode.Message, LoggingLevel.Normal)
		{}

		public Logger(string domainName, LoggingLevel loggingLevel)
		:this(domainName, LoggingCode.Message, loggingLevel)
		{}

		public Logger(string domainName, LoggingCode loggingCode)
		:this(domainName, loggingCode, LoggingLevel.Normal)
		{}

		public Logger(LoggingLevel loggingLevel)
		:this("", LoggingCode.Message, loggingLevel)
		{}

		public Logger(LoggingLevel loggingLevel, LoggingCode loggingCode)
		:this("", loggingCode, loggingLevel)
		{}

		public Logger(LoggingCode loggingCode)
		:this("", loggingCode, LoggingLevel.Normal)
		{}

		public Logger(string domainName, LoggingCode loggingCode, LoggingLevel loggingLevel)
		{
			// First use here creates LogManager, which reads the configuration.
			_logDomain = LogManager.Instance.getDomain(domainName);
			_loggingCode = loggingCode;
			_loggingLevel = loggingLevel;
		}

		public static Logger DefaultLogger
		{
			get
			{
				if(_instance == null)
				{
					lock(_syncObject)
					{
						if(_instance == null)
						{
							_instance = new Logger();
						}
					}
				}
				return _instance;
			}
		}

		public string DomainName
		{
			get{return _logDomain.Name;}
			// Setting the name resolves the domain again; an unknown name falls back to the
			// default domain.
			set{_logDomain = LogManager.Instance.getDomain(value);}
		}

		public void writeLine(string text)
		{
			write(text + Environment.NewLine);
		}

		public void write(string text)
		{
			if(!qualifyLoggingLevel())
			{
				return;
			}

			lock(_syncObject)
			{
				TextLogEntry logEntry = new TextLogEntry(text, _loggingCode);
				LogManager.Instance.write(logEntry, _logDomain);
			}
		}

		/// <summary>
		/// The code is swapped only for this call and then restored, under the lock plain writes
		/// take too, so a concurrent write on one Logger keeps its own code.
		/// </summary>
		public void write(string text, LoggingCode code)
		{
			if(!qualifyLoggingLevel())
			{
				return;
			}

			TextLogEntry logEntry = new TextLogEntry(text, code);
			lock(_syncObject)
			{
				LoggingCode originalCode = _loggingCode;
				_loggingCode = code;
				LogManager.Instance.write(logEntry, _logDomain);
				_loggingCode = originalCode;
			}
		}

		public void write(byte[] data)
		{	
			qualifyLoggingLevel();
		}

		private bool qualifyLoggingLevel()
		{
			// Levels compare by enum value: a Verbose logger (2) on a Normal domain (1) is
			// skipped, while a Normal logger on a Verbose domain passes.
			return (int)_loggingLevel <= (int)_logDomain.WriteLevel;
		}
	}
}
