/*
 * A USB device variant named "Onboard3" with six image slots. It adds legacy-id get and set
 * commands to the UsbAura command table.
 */
using Peldevel.Gallery.Devices.Commands.FTCOMM;
using Peldevel.Gallery.Devices.AuraConnection;

namespace Peldevel.Gallery.Devices
{
	/// <summary>
	/// Aura device: onboard3
	/// </summary>
	class Onboard3 : UsbAura
	{
		/// <summary>
		/// This device supports 6 images
		/// </summary>
		public override int MaxImages
		{
			get { return 6; }
		}

		public override string DeviceName
		{
			get { return "Onboard3"; }
		}

        /// <summary>
        /// The base constructor has already filled the command table, so these two entries are
        /// added on top of it.
        /// </summary>
        public Onboard3(Port _port, int _baudRate)
            : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(SetLegacyIdCommand));	
		}
	}
}
