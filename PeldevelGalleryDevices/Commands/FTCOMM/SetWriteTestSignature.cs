/*
 * Sends the write test signature through the wrapper and returns the wrapper's result. The data
 * must not be null; it is otherwise used only in the text of the error for an invalid cast.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class SetWriteTestSignature : FTCOMMCommandD
	{
		public SetWriteTestSignature(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork()
		{
			if (data == null)
			{
				throw new AuraDeviceException("Null argument to " + GetType().ToString());
			}
			try
			{
				commandResult = deviceWrapper.SetWriteTestSignature();
				return commandResult;
			}
			catch (InvalidCastException)
			{
				throw new AuraDeviceException("Bad argument "
					+ data.ToString()
					+ " to " + GetType().ToString()
					+ " Argument type: " + data.GetType());
			}
		}
	}
}
