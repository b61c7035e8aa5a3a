/*
 * A UsbAura device named TelravanIC with a four-image limit, like CloveAura.
 */
using System ;
using Peldevel.Gallery.Devices  ;

namespace Peldevel.Gallery.Devices
{
    public class TelravanIC : UsbAura
    {
        public override int MaxImages{ get { return 4;}
        }

        public override String DeviceName{ get { return "TelravanIC"; }}
        /// <summary>
        /// Passes port and baud rate unchanged to UsbAura.
        /// </summary>
        public TelravanIC (AuraConnection.Port _port, int _baudRate):base(_port, _baudRate){}
    }
}
