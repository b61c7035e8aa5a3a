
/*
 * Device model with eighteen image slots, the most of any model here, whose constructor adds its
 * fixed command set, then reads the firmware version from the device and adds GetFirmWareCRC only
 * above 0x8000001.
 */
namespace Peldevel.Gallery.Devices
{
	public class F1Retro : UsbAura
	{
		public override int MaxImages
		{
			get
			{
				return 18;
			}
		}
		public override string DeviceName
		{
			get
			{
				return "F1 Aura Retro";
			}
		}
        /// <summary>
        /// Its command set is the same as F1AuraPlus; only the slot count and DeviceName differ.
        /// </summary>
        public F1Retro(AuraConnection.Port _port, int _baudRate) : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
			addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
			addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
			addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));		
			// Unlike the VT and Jalvavik models, ImageChecksum is added and
			// CmdSetGlobalParametersVT is not.
			addCommand(AuraCommand.ImageChecksum, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ImageChecksumCommand));
			addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
			addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));
			addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));			
			
			// GetVersion must already be creatable, since it is not added here.
			ulong version = (ulong)createCommand(AuraCommand.GetVersion).execute();
			if (version > 0x8000001)
				addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
			addCommand(AuraCommand.SendFirmware, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
		}
	}
}
