/*
 * Asks the device, through the wrapper, to blink, and returns true whenever that call completes
 * without throwing.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class BlinkCommand : FTCOMMCommandD
	{
		public BlinkCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.Blink();
			return true;
		}
	}
}
