/*
 * Single-slot device model whose constructor, after the base constructor receives the port and
 * baud rate, passes eleven AuraCommand keys with their handler class types to addCommand.
 */
namespace Peldevel.Gallery.Devices
{
    public class AuraVTEnhanceMAP : UsbAura
	{

		public override int MaxImages
		{
			get
			{
				return 1;
			}
		}
		public override string DeviceName
		{
			get
			{
				// Any table keyed by device name, such as the one FirmwareCommandMap keeps, must
				// use this exact string.
				return "AuraVTEnhanceMAP";
			}
		}
        /// <summary>
        /// This constructor sends no GetVersion query, unlike the F1 constructors, and adds
        /// GetFirmWareCRC on every firmware.
        /// </summary>
        public AuraVTEnhanceMAP(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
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
