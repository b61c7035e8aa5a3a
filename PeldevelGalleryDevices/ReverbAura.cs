namespace Peldevel.Gallery.Devices
{
    public class ReverbAura : UsbAura
    {
        public override int MaxImages
        {
            // Always reports zero image slots for this device.
            get { return 0; }
        }

        public override string DeviceName
        {
            get { return "Reverb"; }
        }

        /// <summary>
        /// Passes the port and baud rate unchanged to the UsbAura constructor.
        /// </summary>
        public ReverbAura(AuraConnection.Port _port, int _baudRate) : base (_port, _baudRate)
        {
        }
    }
}
