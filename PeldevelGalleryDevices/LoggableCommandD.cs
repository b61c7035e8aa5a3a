using System.Collections.Generic;
using System.Collections;
using Peldevel.Gallery.Devices.Loggers;

namespace Peldevel.Gallery.Devices
{
	/// <summary>
	/// An abstract class for logging
	/// </summary>
	public abstract class LoggableCommandD : AuraCommandD
	{
		/// <summary>
		/// A list for the logging
		/// </summary>
		protected IList logs;
		/// <summary>
		/// Indicates if logging is enabled
		/// </summary>
		protected bool loggingEnabled;
		/// <summary>
		/// Adds a log
		/// </summary>
		/// <param name="newLog">The log to add</param>
		public void addLog(LoggerD newLog)
		{
			logs.Add(newLog);
		}

		/// <summary>
		/// Turns logs on or off 
		/// </summary>
		public virtual bool LoggingEnabled
		{
			get
			{
				return loggingEnabled;
			}
			set
			{
				loggingEnabled = value;
			}
		}

		/// <summary>
		/// Logs the logs.
		/// </summary>
		protected void log()
		{
			if (LoggingEnabled)
			{
				foreach (LoggerD l in logs)
				{
					l.log();
				}
			}
		}
	}
}
