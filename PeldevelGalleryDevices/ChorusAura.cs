/*
 * A UsbAura subclass that reports the name "Chorus" and an image capacity of zero, passing its
 * port and baud rate unchanged to the base constructor.
 */
using System;
using System.IO.Ports;
using System.Drawing.Imaging;

namespace Peldevel.Gallery.Devices
{
    public class ChorusAura : UsbAura
    {
        public override int MaxImages
        {
            get
            {
                // Zero, whereas the other devices here report four or sixteen.
                return 0;
            }
        }

        public override String DeviceName
        {
            get
            {
                return "Chorus";
            }
        }

        public ChorusAura(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
        {
        }
    }
}
