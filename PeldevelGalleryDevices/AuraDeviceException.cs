/*
 * Exception for errors while communicating with a device; the parameterless constructor chains to
 * the message constructor with a default text, and another overload keeps a given exception in a
 * public field.
 */
using System;

namespace Peldevel.Gallery.Devices
{
	public class AuraDeviceException : Exception
	{
		 #region Members
		public Exception innerException;
		#endregion Members
		
		#region Constructors
		public AuraDeviceException() : this("An error occurred while communicating with Device")
		{
		}
		
		public AuraDeviceException(string message) : base(message)
		{
		}
		
		public AuraDeviceException(Exception _innerException)
		{
			innerException=_innerException;
		}
		#endregion Constructors  

	}
}
