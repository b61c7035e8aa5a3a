/*
 * Linked chain of domains: each link writes to its own domain when the given level passes that
 * domain's WriteLevel, then always forwards the call to the next link. One call can therefore
 * reach several domains with different thresholds. Entries always carry code Message.
 */
using Peldevel.Gallery.Logging.Configuration;
using System.Xml.Serialization;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LoggerChain.
	/// </summary>
	public class LoggerChain
	{
		private LoggerChain next;
		private LogDomain domain;

		public LoggerChain(string logDomain)
		{
			next = null;
			domain = LogManager.Instance.getDomain(logDomain);
		}
		public LoggerChain(string logDomain, LoggerChain next)
		{
			this.next = next;
			domain = LogManager.Instance.getDomain(logDomain);
		}

		public void Write(LoggingLevel level, string s)
		{
			if(checkLevel(level))
			{
				LogManager.Instance.write(new TextLogEntry(s), domain);
			}
			if(next != null)
			{
				next.Write(level, s);
			}
		}

		public void WriteLine(LoggingLevel level, string s)
		{
			if(checkLevel(level))
			{
				// The text is passed unchanged, with no line ending added; recursion depth equals
				// the chain length.
				LogManager.Instance.write(new TextLogEntry(s), domain);
			}
			if(next != null)
			{
				next.WriteLine(level, s);
			}
		}

		private bool checkLevel(LoggingLevel level)
		{
			return (int)level <= (int)domain.WriteLevel;
		}
	}
}
