namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for ByteArrayLogEntry.
	/// </summary>
	public class ByteArrayLogEntry
	{
		public ByteArrayLogEntry()
		{
		}
	}
}
