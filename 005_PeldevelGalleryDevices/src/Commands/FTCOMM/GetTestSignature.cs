using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetTestSignature : FTCOMMCommandD
	{
		public GetTestSignature(AuraDeviceD _device)
			: base(_device)
		{
		}
		protected override object FTCOMMWork()
		{
			deviceWrapper.GetTestSignature();
			// Returns the same field that GetIsWriteable fills.
			return deviceWrapper.m_IsWriteableGot;
		}
	}
}
