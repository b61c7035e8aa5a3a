/*
 * Describes a MIDI-connected device. It stores its port and registers only SendImage in the
 * command table. Commands are built by reflection, passing the device itself to the registered
 * type's constructor. Images are wrapped as MidiBinaryImage from their position and file data.
 */
using System;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.Commands.MIDI;
using Peldevel.Gallery.Devices.BinaryImage;

namespace Peldevel.Gallery.Devices
{
	public class MidiAura : AuraDeviceD
	{
		private Port port;
		public MidiAura(Port _port)
		{
			port = _port;
			//Setup supported super init
			supportedCommands = new System.Collections.Hashtable();
			//assign commands
			addCommand(AuraCommand.SendImage, typeof(SendImageCommand));
		}

		public override string DeviceName
		{
			get { return "Unknown"; }
		}

		public override int MaxImages
		{
			get { return 12; }
		}

		public override int MaxPresets
		{
			get
			{
				// Reading this property always throws.
				throw new Exception("Preset count has been added to AuraDeviceD, so AuraMidi needs it, but I'm unsure what to set it as.");
			}
		}

		public override Port Port
		{
			get { return port; }
		}

		public override int BaudRate
		{
			// A MIDI connection has no baud rate, so this reports 0.
			get { return 0; }
		}

		public override bool hasCommand(AuraCommand commandId)
		{
			return supportedCommands.Contains(commandId);
		}

		/// <summary>
		/// Returns null for an unregistered id; a registered type needs a constructor that takes
		/// the device.
		/// </summary>
		public override AuraCommandD createCommand(AuraCommand commandId)
		{
			if (hasCommand(commandId))
			{
				return (AuraCommandD)(Activator.CreateInstance((((Type)(supportedCommands[commandId]))), new object[] { this }));
			}
			return null;
		}

		public override BinaryImageD createImage(GenericImage image)
		{
			return new MidiBinaryImage(image.Position, image.FileData);
		}
	}
}
