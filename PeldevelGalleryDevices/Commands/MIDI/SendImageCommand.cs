/*
 * Sends an image to a MIDI device. The image bytes are written to a temporary file, converted to
 * another file, and then written to the slot given by the image's Position.
 */
using Common;
using AuraMidi;
using Peldevel.Gallery.Devices.BinaryImage;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.MIDI
{
	public class SendImageCommand : AuraCommandD
	{
		private int portIndex;
		public SendImageCommand(MidiAura _device)
		{
			device = _device;
			portIndex = 0;
			// portIndex becomes the index of the device's port name in the MIDI device list. If
			// the name is absent, it ends equal to the list's length.
			foreach (string port in new Midi().getMidiDevices())
			{
				if (port == device.Port.Name)
				{
					break;
				}
				portIndex++;
			}
		}
		protected override object work() {
			sendImage(((BinaryImageD)data).Position, (BinaryImageD)data);
			return null;
		}
		public void sendImage(int position, BinaryImageD data)
		{
			Midi midi = new Midi();
			using (System.IO.FileStream fsw = new System.IO.FileStream("temp.fme", System.IO.FileMode.Create))
			{
				using (System.IO.BinaryWriter writer = new System.IO.BinaryWriter(fsw))
				{
					writer.Write(data.FileData);
				}
			}
			midi.convertFME("temp.fme", "temp.fsi");
			midi.writeFile("temp.fsi", position, portIndex);	
		}
	}
}
