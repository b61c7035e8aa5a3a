
/*
 * Nine-slot device model that adds a fixed command set in its constructor, then queries the
 * device's firmware version and adds GetFirmWareCRC only when that version exceeds 0x8000001.
 */
namespace Peldevel.Gallery.Devices
{
	public class F1KnobBasedAura : UsbAura
	{
		#region Constructors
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
				return "F1 Knob Based Aura";
			}
		}
        /// <summary>
        /// Unlike F1AuraPlus and F1Retro, SetGlobalParameters is never added here, and SendFirmware
        /// is added before the version query rather than after it.
        /// </summary>
        public F1KnobBasedAura(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetLegacyIdCommand));
			addCommand(AuraCommand.GetGlobalParameters, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetGlobalParameters));
			addCommand(AuraCommand.SetOem, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetOem));		
			addCommand(AuraCommand.ImageChecksum, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.ImageChecksumCommand));
			addCommand(AuraCommand.SetWriteTestResult, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestResult));
			addCommand(AuraCommand.SetWriteTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SetWriteTestSignature));
			addCommand(AuraCommand.GetTestSignature, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetTestSignature));			
			addCommand(AuraCommand.SendFirmware, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.SendFirmwareCommandEx));
			
			// Only a version strictly above the threshold adds GetFirmWareCRC; any lower or equal
			// version leaves it out.
			ulong version=(ulong)createCommand(AuraCommand.GetVersion).execute();
			if (version > 0x8000001)
				addCommand(AuraCommand.GetFirmWareCRC, typeof(Peldevel.Gallery.Devices.Commands.FTCOMM.GetFirmwareCRC));
		}
		#endregion
	}
}
