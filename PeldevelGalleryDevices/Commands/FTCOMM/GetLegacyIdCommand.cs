/*
 * Reads the legacy id through the wrapper, then boxes the stored value and returns it as the
 * command's object result.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetLegacyIdCommand : FTCOMMCommandD
	{
		public GetLegacyIdCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			// Returns the field that GetLegacyID fills.
			deviceWrapper.GetLegacyID();
			return deviceWrapper.m_LegacyIDGot;
		}
	}
}
