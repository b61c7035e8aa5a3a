using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class SetWriteTestResult : FTCOMMCommandD
	{
		public SetWriteTestResult(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork()
		{
			try
			{
				commandResult = deviceWrapper.SetWriteTestResult();
				return commandResult;
			}
			catch (Exception e)
			{
				// data is usually null here, as the command takes no argument; the wrapper's error
				// is kept.
				throw new AuraDeviceException("Bad argument "
					+ data
					+ " to " + GetType().ToString()
					+ " Argument type: " + data?.GetType()) { innerException = e };
			}
		}
	}
}
