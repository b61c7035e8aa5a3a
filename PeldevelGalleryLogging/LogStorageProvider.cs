/*
 * Abstract output target for entries; the XmlInclude attributes let configuration deserialize
 * either the text file provider or the console provider in its place.
 */
using System.Xml.Serialization;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogStorageProvider.
	/// </summary>
	[XmlRoot("LogStorageProvider")]
	[XmlInclude(typeof(TextFileStorageProvider))]
	[XmlInclude(typeof(ConsoleStorageProvider))]
	public abstract class LogStorageProvider
	{
		public abstract void write(LogEntry entry);
	}
}
