/*
 * Describes a UsbAura device holding up to sixteen images and named "Chili"; beyond these two
 * overrides it has only a pass-through constructor.
 */
using System;
using System.IO.Ports;
using System.Drawing.Imaging;

namespace Peldevel.Gallery.Devices
{
    public class ChiliAura : UsbAura
    {
        public override int MaxImages
        {
            get
            {
                return 16;
            }
        }

        public override String DeviceName
        {
            get
            {
                return "Chili";
            }
        }

        public ChiliAura(AuraConnection.Port _port, int _baudRate)
            : base(_port, _baudRate)
        {
        }
    }
}
