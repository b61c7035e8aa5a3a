/*
 * Reads the serial number and returns the raw 32-bit word. GetOEMIdCommand reports the top byte of
 * this same word as the OEM ID.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetSerialNumberCommand : FTCOMMCommandD
	{
		public GetSerialNumberCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetSerialNo();
			return deviceWrapper.m_SerialNoGot;
		}
	}
}
