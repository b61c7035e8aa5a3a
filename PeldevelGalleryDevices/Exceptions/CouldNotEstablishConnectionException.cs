using System;

namespace Peldevel.Gallery.Devices.Exceptions
{
	/// <summary>
	/// Exception to throw when raw could not establish connection with existing driver as requested
	/// </summary>
	public class CouldNotEstablishConnectionException : AuraDeviceException
	{
		/// <summary>
		/// Construct a new instance of <see cref="CouldNotEstablishConnectionException"/>
		/// </summary>
		public CouldNotEstablishConnectionException() : 
			this("Could not establish connection to the device")
		{
		}
		/// <summary>
		/// Construct a new instance with a specified message
		/// </summary>
		/// <param name="message">The message</param>
		public CouldNotEstablishConnectionException(string message) : 
			base(message)
		{
		}
	}
}
