/*
 * Tells the device, through the wrapper, to switch its audio on, and returns true once that call
 * comes back without throwing.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class AudioOnCommand : FTCOMMCommandD
	{
		public AudioOnCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.AudioOn();
			return true;
		}
	}
}
