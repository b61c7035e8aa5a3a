using Peldevel.Gallery.Devices.Commands.FTCOMM;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.BinaryImage;

namespace Peldevel.Gallery.Devices
{
	/// <summary>
	/// Aura device: onboard
	/// </summary>
	public class OnboardAura : UsbAura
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
			get { return "Onboard"; }
		}


		/// <summary>
		/// Instantiate an OnBoardAura device using the Port and BaudRate reflected in the <see cref="Port"/> information
		/// </summary>
		/// <param name="_port">Current port that the device is connected to</param>
		/// <param name="_baudRate">The baud rate to talk to with.  Usually 80000 for communicating to the device</param>
		public OnboardAura(Port _port, int _baudRate)
            : base(_port, _baudRate)
		{
			addCommand(AuraCommand.GetLegacyId, typeof(GetLegacyIdCommand));
			addCommand(AuraCommand.SetLegacyId, typeof(SetLegacyIdCommand));	
		}
	}
}
