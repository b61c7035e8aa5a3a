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
			catch (Exception)
			{
				// If data is null, building this message throws NullReferenceException instead of
				// AuraDeviceException.
				throw new AuraDeviceException("Bad argument "
					+ data.ToString()
					+ " to " + GetType().ToString()
					+ " Argument type: " + data.GetType());
			}
		}
	}
}
