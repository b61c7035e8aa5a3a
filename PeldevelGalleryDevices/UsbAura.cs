using System;
using System.Text;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.BinaryImage;
using Peldevel.Gallery.Devices.Commands.FTCOMM;
using Peldevel.Gallery.Devices.Parameters;

namespace Peldevel.Gallery.Devices
{
    /// <summary>
    /// This class instantiates a device that uses the Usb port on at the moment.  It is the most generic of the devices that ca be instantiated
    /// </summary>
    public class UsbAura : AuraDeviceD
    {
        /// <summary>
        /// Is the device's port
        /// </summary>
        protected Port port;
        /// <summary>
        /// Is the baud rate used
        ///  9600, 38400, 80000 is default for Usb, MIDI would have 0
        /// </summary>
        protected int baudRate;

        /// <summary>
        /// Returns the name of the current device
        /// </summary>
        public override string DeviceName
        {
            get
            {
                return "Unknown";
            }
        }
        /// <summary>
        /// This shows how many images can be in the device
        /// </summary>
        public override int MaxImages
        {
            get { return 6; }
        }
        public override int MaxPresets
        {
            get
            {
                return 0;
            }
        }



        /// <summary>
        /// Returns the port that is being used by the device
        /// </summary>
        public override Port Port
        {
            get
            {
                return port;
            }
        }
        /// <summary>
        /// Returns the bit rate being used
        /// </summary>
        public override int BaudRate
        {
            get { return baudRate; }
        }

        /// <summary>
        /// Instantiate a UsbAura device using the Port and BaudRate reflected in the <see cref="Port"/> information
        /// </summary>
        /// <param name="_port">Current port that the device is connected to</param>
        /// <param name="_baudRate">The baud rate to talk to with</param>
        public UsbAura(Port _port, int _baudRate)
        {
            port = _port;
            baudRate = _baudRate;
            //Setup supported commands associated with this Device
            supportedCommands = new System.Collections.Hashtable();
            // Preset schema name shared by USB devices; subclasses add their parameter groups to
            // it.
            presetSchema = new PresetSchema("FVPR"); // Everyone but viper is Flavor PRofile
            // Registers the commands after the table exists; subclasses then add or remove entries
            // in their own constructors.
            Initialize();
        }

        /// <summary>
        /// Lets subclasses build without a port or command table; they must set supportedCommands
        /// themselves before using any command.
        /// </summary>
        protected UsbAura()
        {
        }

        /// <summary>
        /// Initializes the hash table of commands
        /// </summary>
        protected void Initialize()
        {
            //Add only the commands that Aura Viper can do, we could have different controllers for FTCOMM enumeration here if we desired desired
            addCommand(AuraCommand.Ping, typeof(PingCommand));
            // Each command type must have a constructor that takes this device, because
            // createCommand passes it through Activator.
            addCommand(AuraCommand.Reset, typeof(RebootCommand));
            addCommand(AuraCommand.Blink, typeof(BlinkCommand));
            addCommand(AuraCommand.GetVersion, typeof(GetVersionCommand));
            addCommand(AuraCommand.AudioOn, typeof(AudioOnCommand));
            addCommand(AuraCommand.AudioOff, typeof(AudioOffCommand));
            addCommand(AuraCommand.Echo, typeof(EchoCommand));
            addCommand(AuraCommand.GetSelfTestResult, typeof(GetSelfTestCommand));
            addCommand(AuraCommand.DoSelfTest, typeof(DoSelfTestCommand));
            addCommand(AuraCommand.SetSerialNumber, typeof(SetSerialNumberCommand));
            addCommand(AuraCommand.GetSerialNumber, typeof(GetSerialNumberCommand));
            addCommand(AuraCommand.GetBoardId, typeof(GetBoardIdCommand));
            addCommand(AuraCommand.SetProductType, typeof(SetProductTypeCommand));
            addCommand(AuraCommand.GetProductType, typeof(GetProductTypeCommand));
            addCommand(AuraCommand.SendFirmware, typeof(SendFirmwareCommand));
            addCommand(AuraCommand.SendImage, typeof(SendImageCommand));
            addCommand(AuraCommand.GetImage, typeof(GetImageCommand));
            addCommand(AuraCommand.GetImages, typeof(GetImagesCommand));
            addCommand(AuraCommand.SendImages, typeof(SendImagesCommand));
            addCommand(AuraCommand.SetIsWriteable, typeof(SetIsWriteableCommand));
            addCommand(AuraCommand.GetIsWriteable, typeof(GetIsWriteableCommand));
            addCommand(AuraCommand.GetStatus, typeof(GetStatusCommand));
            addCommand(AuraCommand.GetAfFrequency, typeof(GetAFFrequencyCommand));
            addCommand(AuraCommand.SetAfFrequency, typeof(SetAFFrequencyCommand));
            addCommand(AuraCommand.SetFactory, typeof(SetFactoryCommand));
            addCommand(AuraCommand.GetImageName, typeof(GetImageNameCommand));
            addCommand(AuraCommand.GetOemId, typeof(GetOEMIdCommand));
            addCommand(AuraCommand.SetOemId, typeof(SetOEMIdCommand));
            addCommand(AuraCommand.GetModel, typeof(GetModelCommand));
            addCommand(AuraCommand.SetModel, typeof(SetModelCommand));
            addCommand(AuraCommand.GetFlavor, typeof(GetFlavorCommand));
            addCommand(AuraCommand.SetFlavor, typeof(SetFlavorCommand));
            addCommand(AuraCommand.GetRevision, typeof(GetRevisionCommand));
            addCommand(AuraCommand.SetRevision, typeof(SetRevisionCommand));
            addCommand(AuraCommand.SetBarcodeSerialNumber, typeof(SetBarcodeSerialNumberCommand));
            addCommand(AuraCommand.GetBarcode, typeof(GetBarcodeCommand));
            addCommand(AuraCommand.SetBarcode, typeof(SetBarcodeCommand));
            addCommand(AuraCommand.GetSoundEnginePassed, typeof(GetSoundEnginePassedCommand));
            addCommand(AuraCommand.SetSoundEnginePassed, typeof(SetSoundEnginePassedCommand));
            addCommand(AuraCommand.GetMotherboardPassed, typeof(GetMotherboardPassedCommand));
            addCommand(AuraCommand.SetMotherboardPassed, typeof(SetMotherboardPassedCommand));
            addCommand(AuraCommand.SetLockBit, typeof(SetLockBitCommand));
            addCommand(AuraCommand.GetLockBit, typeof(GetLockBitCommand));
            addCommand(AuraCommand.F1IntroMode, typeof(SetF1IntroModeCommand));
        }

        /// <summary>
        /// Override of AuraDevice, checks to see if it knows how to support this command, if it does, it will create it
        ///  and return it to the caller
        /// </summary>
        /// <param name="commandId">the command Id</param>
        /// <returns>The instantiated command</returns>
        public override AuraCommandD createCommand(AuraCommand commandId)
        {
            if (hasCommand(commandId))
            {
                // A new command instance is made on every call, so commands hold no state shared
                // between calls.
                return (AuraCommandD)Activator.CreateInstance((Type)(supportedCommands[commandId]), new object[] { this });
            }
            return null;
        }
        /// <summary>
        /// Override of AuraDevice, checks to see if it knows how to support this command, returns true or false
        /// </summary>
        /// <param name="commandId">the command Id</param>
        /// <returns>true if supports, false if not</returns>
        public override bool hasCommand(AuraCommand commandId)
        {
            return supportedCommands.Contains(commandId);
        }

        /// <summary>
        /// This method returns an instantiated Binary image since we can not make a derived class from a class we want to 
        /// extend that is abstract, we move this method here
        /// </summary>
        /// <param name="image">The generic image.  This is typically instantiated as an instance of PngImage</param>
        /// <returns>A fully realized Binary image</returns>
        public override BinaryImage.BinaryImageD createImage(BinaryImage.GenericImage image)
        {
            // The image id goes in as BitConverter bytes, which follow machine byte order and are
            // four bytes for an int id.
            return new CaperBinaryImage(image.Name, BitConverter.GetBytes(image.Id), image.FileData); //Doing this because if we come up with a new device 
            //with different images, we can override just this method in aura viper, and opened up for expansion
        }
    }
}
