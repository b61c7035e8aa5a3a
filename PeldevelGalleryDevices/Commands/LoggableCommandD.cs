/*
 * Gives a command a list of loggers. log() with no arguments runs each registered logger, but only
 * while LoggingEnabled is true.
 */
using Peldevel.Gallery.Devices.Loggers;

namespace Peldevel.Gallery.Devices.Commands
{
	public abstract class LoggableCommandD : AuraCommandD
	{
		protected static void log(string s)
		{
		}

		protected System.Collections.IList logs;
		protected bool loggingEnabled;
		public void addLog(LoggerD newLog)
		{
			// The logs list must already exist; FTCOMM commands create it in their constructor.
			logs.Add(newLog);
		}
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
    protected void log()
		{
			if (LoggingEnabled)
			{
				foreach (LoggerD logger in logs)
				{
					logger.log();
				}
			}
		}
	}
}
