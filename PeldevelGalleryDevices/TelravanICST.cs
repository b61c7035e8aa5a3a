using System ;
using Peldevel.Gallery.Devices  ;

namespace Peldevel.Gallery.Devices
{
	/// <summary>
	/// Same four-image limit as TelravanIC; only the displayed name differs.
	/// </summary>
	public class TelravanICST : UsbAura
	{
		public override int MaxImages{ get { return 4;}
		}

		public override String DeviceName{ get { return "TelravanICST"; }}
		public TelravanICST (AuraConnection.Port _port, int _baudRate):base(_port, _baudRate){}
	}
}
