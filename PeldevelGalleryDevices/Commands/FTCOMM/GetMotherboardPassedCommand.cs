/*
 * Reads the device's flag byte and turns bit 6 into a pass result.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetMotherboardPassedCommand : FTCOMMCommandD
	{
		public GetMotherboardPassedCommand(AuraDeviceD _device) : base(
			_device) 
		{
		}
		protected override object FTCOMMWork()
		{
			deviceWrapper.GetIsWriteable();
			// For example, 0x41 has bit 6 set and gives false, while 0x01 gives true.
			byte lockBits = deviceWrapper.m_IsWriteableGot;
			// Bit 6 clear means the motherboard passed.
			return ((lockBits & 0x40) == 0x00);
		}
	}
}
