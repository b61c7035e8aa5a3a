/*
 * Runs the self-test query and hands every received byte to SelfTestResult, which does the
 * parsing.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetSelfTestCommand : FTCOMMCommandD
	{
		public GetSelfTestCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetSelfTestResult();
			// Copies the whole received reply, including its header, into the result.
			byte[] buffer = new byte[deviceWrapper.getRxSent()];
			// An empty reply gives a zero-length buffer and reads no byte.
			for (int n = 0; n < buffer.Length; n++)
			{
				buffer[n] = deviceWrapper.getRxByte(n);
			}
			return new SelfTestResult(buffer);
		}
	}
}
