/*
 * A UsbAura subclass that fixes a capacity of four images and the display name "Ellipse", leaving
 * all connection setup to the base constructor.
 */
using System;
using System.IO.Ports;
using System.Drawing.Imaging;

namespace Peldevel.Gallery.Devices
{
    public class CaperAura : UsbAura
    {
        public override int MaxImages
        {
            get
            {
                return 4;
            }
        }

        public override String DeviceName
        {
            get
            {
                return "Ellipse";
            }
        }

        public CaperAura(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
        {
        }
    }
}
