/*
 * Reads the device's flag byte and returns it unmasked, while GetLockBit, GetMotherboardPassed and
 * GetSoundEnginePassed each test one bit of it.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetIsWriteableCommand : FTCOMMCommandD
	{
		public GetIsWriteableCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			// Returns the raw lock/test flag byte.
			deviceWrapper.GetIsWriteable();
			return deviceWrapper.m_IsWriteableGot;
		}
	}
}
