/*
 * A UsbAura device named Delay whose image limit is zero.
 */
using System ;
using Peldevel.Gallery.Devices  ;
namespace Peldevel.Gallery.Devices
{
    public class DelayAura : UsbAura
    {
        public override int MaxImages{ get { return 0;} }

        public override String DeviceName{ get { return "Delay"; }}
        /// <summary>
        /// Passes port and baud rate straight to UsbAura.
        /// </summary>
        public DelayAura (AuraConnection.Port _port, int _baudRate):base(_port, _baudRate){}
    }
}
