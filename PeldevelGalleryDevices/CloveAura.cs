/*
 * A UsbAura device named AuraPro with a four-image limit.
 */
using System ;
using Peldevel.Gallery.Devices  ;

namespace Peldevel.Gallery.Devices
{
    public class CloveAura : UsbAura
    {
        public override int MaxImages{ get { return 4;}
        }

        public override String DeviceName{ get { return "AuraPro"; }}
        /// <summary>
        /// Hands port and baud rate unchanged to UsbAura.
        /// </summary>
        public CloveAura (AuraConnection.Port _port, int _baudRate):base(_port, _baudRate){}
    }
}
