/*
 * Writes the command's data to the device as a serial number through SetSerialNo. The data must be
 * a boxed uint; null or any other type becomes an AuraDeviceException.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class SetF1IntroModeCommand : FTCOMMCommandD
	{
		public SetF1IntroModeCommand(AuraDeviceD _device) : base(_device)
		{
		}
		protected override object FTCOMMWork() {
			if (data == null)
			{
				throw new AuraDeviceException("Null argument to " + GetType().ToString());
			}
			try
			{
				deviceWrapper.m_SerialNoSet = (uint) data;
				deviceWrapper.SetSerialNo();
				return null;

			}
			catch (InvalidCastException)
			{
				throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + GetType().ToString());
			}
		}
	}
}
