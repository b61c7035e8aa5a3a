/*
 * Device model reporting two image slots; its constructor runs the base constructor with the port
 * and baud rate, then passes each AuraCommand with the command class type that handles it to
 * addCommand.
 */
namespace Peldevel.Gallery.Devices
{
	public class AuraVTERetroMAP : UsbAura
	{
		public override int MaxImages
		{
			get
			{
				// MaxImages is 2 here, while the Blend and Enhance models report 1.
				return 2;
			}
		}
		public override string DeviceName
		{
			get
			{
				return "AuraVTERetroMAP";
			}
		}
        /// <summary>
        /// The command set matches the other VT models; only MaxImages and DeviceName differ, and
        /// GetFirmWareCRC is added without first checking the firmware version.
        /// </summary>
        public AuraVTERetroMAP(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
			addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
			addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
			addCommand(AuraCommand.CmdSetGlobalParametersVT, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ClassSetGlobalParametersVT));
			addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));
			addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
			addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));
			addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));			
			addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
			addCommand(AuraCommand.SendFirmware, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
		}
	}
}
