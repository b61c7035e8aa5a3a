/*
 * Reads the device's flag byte and turns bit 7 into a pass result.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetSoundEnginePassedCommand : FTCOMMCommandD
	{
		public GetSoundEnginePassedCommand(AuraDeviceD _device) : base(
			_device) 
		{
		}
		protected override object FTCOMMWork()
		{
			// For example, a flag byte of 0x80 gives false and 0x40 gives true.
			deviceWrapper.GetIsWriteable();
			// Bit 7 clear means the sound engine passed.
			return ((deviceWrapper.m_IsWriteableGot & 0x80) == 0x00);
		}
	}
}
