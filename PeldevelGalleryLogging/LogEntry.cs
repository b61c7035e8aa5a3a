/*
 * Base for log records: it stamps the local time and the code at construction, and frames the
 * content between a header and a footer built from two tags.
 */
using System;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogEntry.
	/// </summary>
	public abstract class LogEntry
	{
		private LoggingCode _loggingCode;
		protected DateTime entryTime;
		protected string logEntryIdentifier = "LE";
		protected string logEntrySubClassIdentifier;
		
		public LogEntry(LoggingCode loggingCode)
		{
			_loggingCode = loggingCode;
			entryTime = DateTime.Now;
		}
		
		public LoggingCode LogCode
		{
			get{return _loggingCode;}
			set{_loggingCode = value;}
		}
		
		public virtual string getHeader()
		{
			// Example for a TextLogEntry with code Warning: the header is
			// "<LE><TextLogEntry>[Warning][time]", and getFooter closes it with
			// "</TextLogEntry></LE>".
			return "<" + logEntryIdentifier + ">" + "<" + LogEntrySubClassIdentifier + ">[" + _loggingCode.ToString() + "][" + entryTime.ToString() + "]";
		}
		
		public virtual string getFooter()
		{
			return "</" + LogEntrySubClassIdentifier + "></" + logEntryIdentifier + ">";
		}
		
		protected abstract string LogEntrySubClassIdentifier{get;}
		public abstract string getContent();		
	}
}
