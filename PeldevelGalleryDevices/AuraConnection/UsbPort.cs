/*
 * A Port equal only to another UsbPort with the same name. Hashing the name plus "usb" gives equal
 * ports equal hashes.
 */
using Peldevel.Gallery.Devices.AuraConnection;

namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class UsbPort : Port
	{
        public UsbPort(string _name)
            : base(_name)
		{

		}
		public override bool Equals(object obj)
		{
            return (obj != null) && (obj is UsbPort) && this.name == ((UsbPort)obj).Name;
		}

		public override int GetHashCode()
		{
			return (name + "usb").GetHashCode();
		}
	}
}
