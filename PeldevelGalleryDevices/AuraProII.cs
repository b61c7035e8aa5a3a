/*
 * Describes one UsbAura device by overriding only its image capacity and display name; the
 * constructor passes the port and baud rate straight to UsbAura.
 */
using System;
using System.IO.Ports;
using System.Drawing.Imaging;

namespace Peldevel.Gallery.Devices
{
    public class AuraProII : UsbAura
    {
        public override int MaxImages
        {
            get
            {
                // A constant, independent of the port or baud rate.
                return 4;
            }
        }

        public override String DeviceName
        {
            get
            {
                return "AuraProII";
            }
        }

        public AuraProII(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
        {
        }
    }
}
