/*
 * Writes a VT global parameter set to the device. The command's data is cast to
 * AuraVTGlobalParams, stored on the wrapper, and then sent.
 */
using Common;
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class ClassSetGlobalParametersVT : FTCOMMCommandD
	{
		public ClassSetGlobalParametersVT(AuraDeviceD _device)
			: base(_device)
		{
		}
		protected override object FTCOMMWork() {
			deviceWrapper.m_SetGlobalParamsVT = (AuraVTGlobalParams)data;
			commandResult = deviceWrapper.FtWrapperSetGlobalParametersVT();
			// A false reply from the wrapper becomes an AuraDeviceException, so a caller that gets
			// a value back always gets true.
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
