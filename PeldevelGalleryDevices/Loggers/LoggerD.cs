/*
 * Serves as the base for loggers that a command runs when logging is on; each subclass supplies
 * log().
 */
namespace Peldevel.Gallery.Devices.Loggers
{
	public abstract class LoggerD
	{
		public abstract void log();
		public delegate void LogWriteDelegate(object logMe);
	}
}
