/*
 * Reads the device's global parameters through the wrapper and returns the object in which the
 * wrapper stores them.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetGlobalParameters : FTCOMMCommandD
	{
		public GetGlobalParameters(AuraDeviceD _device) : base(
			_device)
		{
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetGlobalParameters();

			return deviceWrapper.m_GetGlobalParams;
		}
	}
}
