using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class UserReset : FTCOMMCommandD
	{
		public UserReset(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork()
		{
			// The version must be refreshed first so that m_Version is current for the check
			// below.
			deviceWrapper.Version();
			/* Logic	: ProtectedVersionCommands(0x07FFFFFF) is max. firmware version onwards which
				user_reset cmd won't work, i.e. only versions above it support user_reset
			   added to fix BAR-877 
			*/
			if (deviceWrapper.m_Version >= 0x08000001)
			{
				commandResult = deviceWrapper.UserReset();
			}
			return commandResult;
		}
	}
}
