using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class DoSelfTestCommand : FTCOMMCommandD
	{
		public DoSelfTestCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.DoSelfTest();
			deviceWrapper.GetStatus();
			// Polls every 500 ms with no timeout. A device that never reports ready blocks this
			// call indefinitely.
			while (!deviceWrapper.m_IsReady)
			{
				System.Threading.Thread.Sleep(500);
				deviceWrapper.GetStatus();
			}
			deviceWrapper.GetSelfTestResult();
			//Wait for a while:
			System.Threading.Thread.Sleep(100);			
			return new SelfTestResult(deviceWrapper.testResult);
		}
	}
}
