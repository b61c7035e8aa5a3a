
/*
 * Nine-slot device model whose constructor adds its fixed commands, then asks the connected device
 * for its firmware version and adds GetFirmWareCRC only for newer firmware, so constructing it
 * needs a responding device.
 */
namespace Peldevel.Gallery.Devices
{
	public class F1AuraPlus : UsbAura
	{
		public override int MaxImages
		{
			get
			{
				return 9;
			}
		}
		public override string DeviceName
		{
			get
			{
				return "F1 Aura Plus";
			}
		}
        public F1AuraPlus(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
			addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
			addCommand(AuraCommand.SetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetGlobalParameters));
			addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));		
			addCommand(AuraCommand.ImageChecksum, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ImageChecksumCommand));
			addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
			addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));
			addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));			
			
			// GetVersion is not added in this constructor, so it must already be creatable when
			// this line runs.
			ulong version = (ulong)createCommand(AuraCommand.GetVersion).execute();
			// The comparison is strict: a version equal to 0x8000001 does not get GetFirmWareCRC.
			if (version > 0x8000001)
				addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
			// SendFirmware is added after the version check, whatever its outcome.
			addCommand(AuraCommand.SendFirmware, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
		}
	}
}
