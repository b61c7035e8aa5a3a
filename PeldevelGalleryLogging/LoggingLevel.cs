/*
 * Ordered verbosity; level checks compare the numeric values, from None at 0 to Verbose at 2.
 */
namespace Peldevel.Gallery.Logging
{
	public enum LoggingLevel
	{
		None,
		Normal,
		Verbose
	}
}
