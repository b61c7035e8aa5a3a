using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetFirmwareCRC : FTCOMMCommandD
	{
		public GetFirmwareCRC(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			// data must be a boxed int holding the DSP index. A uint throws InvalidCastException.
			int dspToDebug = (int) data;  //ex: Caped DSP1 value= 0 DSP2 = 1
			//returns a short value which contains crc of the DSPToDebug::
			deviceWrapper.GetFirmwareCRC(dspToDebug);
			return deviceWrapper.m_firmwareCRC;
		}
	}
}
