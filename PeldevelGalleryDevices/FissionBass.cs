/*
 * A UsbAura device named Fission Bass; MaxImages is not overridden, so the UsbAura value applies.
 */
using System ;
using Peldevel.Gallery.Devices  ;

namespace Peldevel.Gallery.Devices
{
	public class FissionBass : UsbAura
	{
		public override String DeviceName{ get { return "Fission Bass"; }}
		
		public FissionBass (AuraConnection.Port _port, int _baudRate):base(_port, _baudRate){}
	}
}
