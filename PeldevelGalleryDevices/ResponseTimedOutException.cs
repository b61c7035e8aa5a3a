
/*
 * Device exception for a reply that timed out, with a default message when none is supplied.
 */
namespace Peldevel.Gallery.Devices
{
	public class ResponseTimedOutException : AuraDeviceException
	{
		#region Constructors
		public ResponseTimedOutException() : this("The response from the device timed out")
		{
		}
		
		public ResponseTimedOutException(string message) : base(message)
		{
		}
		#endregion Constructors  

	}
}
