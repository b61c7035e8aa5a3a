/*
 * Reads the device's writeable flags and keeps the raw byte in commandResultBuffer. It returns
 * whether the lowest bit is set, so 0x03 gives true and 0x02 gives false.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetLockBitCommand : FTCOMMCommandD
	{
		public GetLockBitCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetIsWriteable();
			byte lockBits = deviceWrapper.m_IsWriteableGot;
			commandResultBuffer = new byte[1];
			commandResultBuffer[0] = deviceWrapper.m_IsWriteableGot;
			return ((lockBits & 0x01) == 0x01);
		}
	}
}
