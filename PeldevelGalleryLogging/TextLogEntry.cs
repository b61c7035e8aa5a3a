/*
 * Log entry holding plain text. Its content is returned unchanged, and the "TextLogEntry" tag
 * names it in the header and footer. Without a code it records Message, and the parameterless form
 * holds an empty string.
 */
namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for TextLogEntry.
	/// </summary>
	public class TextLogEntry:LogEntry
	{
		private string _content;
		
		public TextLogEntry()
		:this("", LoggingCode.Message)
		{
		}
		
		public TextLogEntry(string logContent)
		:base(LoggingCode.Message )
		{
			_content = logContent;
		}
		
		public TextLogEntry(string logContent, LoggingCode logCode)
		:base(logCode)
		{
			_content = logContent;
		}
		
		public override string getContent()
		{
			return Content;
		}
		
		public string Content
		{
			get{return _content;}
			set{_content = value;}
		}

		protected override string LogEntrySubClassIdentifier
		{
			get{return "TextLogEntry";}
		}
	}
}
