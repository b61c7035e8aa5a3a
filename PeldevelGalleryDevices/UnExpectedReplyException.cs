
namespace Peldevel.Gallery.Devices
{
	/// <summary>
	///    A UnExpectedReplyException is thrown when the system recives a reply from the Device 
	///    which does not correspond to the current command being executed
	/// </summary>
	
	public class UnExpectedReplyException: AuraDeviceException
	{
		#region Constructors
		/// <summary>
		///    Constructs a system generated UnExpectedReplyException with a default string message
		/// </summary>
		public UnExpectedReplyException() : this("Recieved an unexpected reply from device")
		{
		}
		
		/// <summary>
		///    Constructs a UnExpectedReplyException with a user defined string message
		/// </summary>
		public UnExpectedReplyException(string message) : base(message)
		{
		}
		#endregion Constructors 
	} 
}
