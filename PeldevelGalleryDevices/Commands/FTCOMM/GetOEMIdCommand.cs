/*
 * Reads the serial number and returns its top byte as a decimal string. For example, 0x2A123456
 * gives "42".
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetOEMIdCommand : FTCOMMCommandD
	{
		public GetOEMIdCommand(AuraDeviceD _device)
			: base(_device)
		{
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetSerialNo();
			return (deviceWrapper.m_SerialNoGot >> 24).ToString("D");
		}
	}
}
