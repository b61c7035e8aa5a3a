/*
 * Queries the device status through the wrapper, then returns the readiness field, boxed as the
 * command's object result.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetStatusCommand : FTCOMMCommandD
	{
		public GetStatusCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetStatus();
			// Returns the readiness flag that GetStatus fills.
			return deviceWrapper.m_IsReady;
		}
	}
}
