/*
 * A Port equal only to another MidiPort with the same name. Adding "midi" to the hash keeps it
 * apart from a same-named UsbPort.
 */
namespace Peldevel.Gallery.Devices.AuraConnection
{
	public class MidiPort : Port
	{
        public MidiPort(string _name)
            : base(_name)
		{

		}
		public override bool Equals(object obj)
		{
			return (obj is MidiPort) && this.name == ((MidiPort)obj).Name;
		}

		public override int GetHashCode()
		{
			return (name + "midi").GetHashCode();
		}
	}
}
