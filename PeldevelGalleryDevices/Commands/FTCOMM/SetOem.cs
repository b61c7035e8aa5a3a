using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class SetOem : FTCOMMCommandD
	{
		public SetOem(AuraDeviceD _device) : base(_device)
		{
		}
		protected override object FTCOMMWork() {
			// The version must be read before choosing between SetOEMEx and SetOEM.
			deviceWrapper.Version();
			/* Logic	: ProtectedVersionCommands(0x07FFFFFF) is max. firmware version onwards which
				SetOEMEx cmd won't work; versions up to that max version use SetOEM, 
				versions higher than max version use SetOEMEx
			   added to fix BAR-877 
			*/
			if (deviceWrapper.m_Version > ProtectedVersionCommands)
			{
				commandResult = deviceWrapper.SetOEMEx();
			}
			else
			{
				commandResult = deviceWrapper.SetOEM();
			}
			return commandResult;
		}
	}
}
