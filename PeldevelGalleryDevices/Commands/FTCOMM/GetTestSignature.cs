/*
 * Queries the test signature and returns it from m_BoardID, the same field GetBoardIdCommand
 * returns, so each read must follow its own query.
 */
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
			// Wrapper.GetTestSignature leaves the signature in m_BoardID.
			return deviceWrapper.m_BoardID;
		}
	}
}
