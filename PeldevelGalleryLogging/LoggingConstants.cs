namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LoggingConstants.
	/// </summary>
	public class LoggingConstants
	{
		public LoggingConstants()
		{
		}

		/// <summary>
		/// A rooted path to the root of drive C.
		/// </summary>
		private static string _defaultLogPath = @"c:\";

		public static string defaultLogPath
		{
			get {return _defaultLogPath;}
		}
	}
}
