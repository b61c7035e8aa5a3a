/*
 * Writes only an entry's content to standard output, one line per entry, without the header and
 * footer that the text file provider adds.
 */
using System;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for ConsoleStorageProvider.
	/// </summary>
	public class ConsoleStorageProvider:LogStorageProvider
	{
		public ConsoleStorageProvider()
		{
		}

		public override void write(LogEntry entry)
		{
			Console.WriteLine(entry.getContent());
		}
	}
}
