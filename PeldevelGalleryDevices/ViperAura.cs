using System.Collections.Generic;
using System.Xml;
using Peldevel.Gallery.Devices.Commands;
using Peldevel.Gallery.Devices.Commands.FTCOMM;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.BinaryImage;
using Peldevel.Gallery.Devices.Parameters;
namespace Peldevel.Gallery.Devices
{
    /// <summary>
    /// Extended class of Usb Device specifically for Aura Viper
    /// </summary>
    public class ViperAura : UsbAura
    {

        /// <summary>
        /// Usually 4 images can be in an Aura Viper
        /// </summary>
        public override int MaxImages
        {
            get { return 4; }
        }

        /// <summary>
        /// Usually 4 presets can be in an Aura Viper
        /// </summary>
        public override int MaxPresets
        {
            get { return 4; }
        }

        /// <summary>
        /// Returns the name of the current device
        /// </summary>
        public override string DeviceName
        {
            get
            {
                return "Viper";
            }
        }

        /// <summary>
        /// Instantiate an Aura Viper USB device using the Port and BaudRate reflected in the <see cref="Port"/> information
        /// </summary>
        /// <param name="_port">Current port that the device is connected to</param>
        /// <param name="_baudRate">The baud rate to talk to with.  Usually 80000</param>
        public ViperAura(Port _port, int _baudRate)
            : base(_port, _baudRate)
        {
            // The self-test commands are removed, so quick tests on a Viper always pass the
            // self-test bit.
            addCommand(AuraCommand.SendPresets, typeof(SendPresetsCommand));
            addCommand(AuraCommand.GetPresets, typeof(GetPresetsCommand));
            supportedCommands.Remove(AuraCommand.GetSelfTestResult);
            supportedCommands.Remove(AuraCommand.DoSelfTest);

            // The first argument is the group id and the second is the size in bytes; FAPd chunks
            // are written and read in this group order.
            presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.Blend", 1));
            presetSchema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Common.RelPhase", 1));
            presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Bass", 1));
            presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Mid", 1));
            presetSchema.Add(1, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Aura-tone.Treble", 1));
            presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Bass", 1));
            presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Mid", 1));
            presetSchema.Add(2, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Pickup-tone.Treble", 1));
            // The compressor group is stored through an encoder instead of a plain value.
            presetSchema.Add(3, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Compressor", 1,
                new Peldevel.Gallery.Devices.Parameters.ParamEncoder.CompressionEncoder()));
            // The notch frequency is the only four-byte parameter.
            presetSchema.Add(4, new Peldevel.Gallery.Devices.Parameters.ParameterDef("AFB.Notch Freq", 4));

        }

        private void ValidationEventHandler(object sender, System.Xml.Schema.ValidationEventArgs args)
        {

        }
    }
}
