using System;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogException.
	/// </summary>
	public class LogException:Exception
	{
		public LogException()
		:this("An error has occurred with the Peldevel Logger")
		{
		}
		public LogException(string message)
		: base(message)
		{
		}
	}
}
