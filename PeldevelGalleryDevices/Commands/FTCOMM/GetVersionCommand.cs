/*
 * Asks the wrapper for the firmware version and returns the value the wrapper stores in m_Version
 * after the call.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetVersionCommand : FTCOMMCommandD
	{
		public GetVersionCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.Version();
			return deviceWrapper.m_Version;
		}
	}
}
