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
			// Polls every 500 ms with no timeout, until the device is ready or stops answering.
			while (!deviceWrapper.m_IsReady)
			{
				System.Threading.Thread.Sleep(500);
				if (!deviceWrapper.GetStatus())
					throw new AuraDeviceException("No status from the device during its self test");
			}
			deviceWrapper.GetSelfTestResult();
			//Wait for a while:
			System.Threading.Thread.Sleep(100);			
			return new SelfTestResult(deviceWrapper.testResult);
		}
	}
}
