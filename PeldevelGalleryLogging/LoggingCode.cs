/*
 * Kind of entry, written by name into each entry's header.
 */
namespace Peldevel.Gallery.Logging
{
	public enum LoggingCode
	{
		Message,
		Warning,
		Error
	}
}
