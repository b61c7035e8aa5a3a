/*
 * Stores the command's data as a GlobalParams on the wrapper and sends it. A false reply throws,
 * so a returned result is always true.
 */
using Common;
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class SetGlobalParameters : FTCOMMCommandD
	{
		public SetGlobalParameters(AuraDeviceD _device) : base(
			_device)
		{
		}
		protected override object FTCOMMWork() {
			deviceWrapper.m_SetGlobalParams = (GlobalParams) data;
			commandResult = deviceWrapper.SetGlobalParameters();
			if (!commandResult)
			{
				throw new AuraDeviceException("SetGlobalParameters command failed");					
			}	
			else
			{
				return commandResult; 
			}
		}
	}
}
