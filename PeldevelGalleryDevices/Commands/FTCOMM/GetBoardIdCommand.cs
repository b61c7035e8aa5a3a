/*
 * Runs a single wrapper query and returns the board id it stored; GetImageNameCommand reads the
 * same field to pick a name format.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetBoardIdCommand : FTCOMMCommandD
	{
		public GetBoardIdCommand(AuraDeviceD _device) : base(_device)
		{
		}
		protected override object FTCOMMWork() {
			// Returns the field that GetBoardID fills.
			deviceWrapper.GetBoardID();
			return deviceWrapper.m_BoardID;
		}
	}
}
