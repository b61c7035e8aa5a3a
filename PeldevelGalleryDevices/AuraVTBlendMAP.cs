/*
 * Device model with one image slot whose constructor, after the base constructor receives the port
 * and baud rate, passes each AuraCommand together with the command class type that handles it to
 * addCommand.
 */
namespace Peldevel.Gallery.Devices
{
	public class AuraVTBlendMAP : UsbAura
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
				return "AuraVTBlendMAP";
			}
		}
        /// <summary>
        /// All eleven commands are added unconditionally; unlike the F1 models, no version query is
        /// sent to the device during construction, so GetFirmWareCRC is present on every firmware.
        /// </summary>
        public AuraVTBlendMAP(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
			addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
			addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
			// CmdSetGlobalParametersVT is a separate key from SetGlobalParameters, so both
			// handlers end up in the table for this model.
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
