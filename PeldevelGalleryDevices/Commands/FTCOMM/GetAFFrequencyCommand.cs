/*
 * Runs one wrapper query as a command and returns the AF frequency the wrapper stored, boxed as
 * the command result.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetAFFrequencyCommand : FTCOMMCommandD
	{
		public GetAFFrequencyCommand(AuraDeviceD _device) : base(
			_device)
		{
		}
		protected override object FTCOMMWork() {
			// Returns the field that GetAfFreq fills.
			deviceWrapper.GetAfFreq();
			return deviceWrapper.m_AfFreqGot;
		}
	}
}
