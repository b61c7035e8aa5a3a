/*
 * Eight-slot device model whose constructor adds a fixed list of eleven command handlers through
 * addCommand, with no firmware check on the device.
 */
namespace Peldevel.Gallery.Devices
{
	public class JalvavikModernTele : UsbAura
	{
		public override int MaxImages
		{
			get
			{
				return 8;
			}
		}
		public override string DeviceName
		{
			get
			{
				// Keys for device-name lookups must use this exact string, which matches the class
				// name.
				return "JalvavikModernTele";
			}
		}
        /// <summary>
        /// Same commands as JalvavikModernStrat and the VT models; GetLegacyId and SetLegacyId come
        /// first and SendFirmware last, as in the others.
        /// </summary>
        public JalvavikModernTele(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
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
			// Added for every firmware, in contrast to the F1 models' version threshold.
			addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
			addCommand(AuraCommand.SendFirmware, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
		}
	}
}
