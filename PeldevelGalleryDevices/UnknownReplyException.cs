
namespace Peldevel.Gallery.Devices
{
	/// <summary>
	///    A UnknownReplyException is thrown when the system recieves a reply from the
	///    Device which does not correspond to one of its known message types.
	/// </summary>
	
	public class UnknownReplyException: AuraDeviceException
	{
		#region Constructors
		/// <summary>
		///    Constructs a system generated UnknownReplyException with a default string message
		/// </summary>
		public UnknownReplyException(): this("Recieved an unknown reply message from the device")
		{
		}
		
		/// <summary>
		///    Constructs a UnknownReplyException with a user defined string message
		/// </summary>
		public UnknownReplyException(string message) : base(message)
		{
		}
		#endregion Constructors      
	} 
}
