/*
 * Defines the concrete device commands. Each runs one step sequence over deviceWrapper inside
 * FTCOMMWork, taking its argument from the inherited, untyped data field. Setter commands usually
 * read the current value from the device, replace only the bit or byte field they own, and write
 * the result back. Many of them pick the Ex write when the reported version is above
 * ProtectedVersionCommands. Transfer commands announce size and checksum with an Init call, stream
 * the bytes through sendData and close with a Term call. Many commands turn a null or wrongly
 * typed argument into AuraDeviceException. UndoableSendImageCommand reads the image in a slot
 * before overwriting it so the old image can be put back.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using Peldevel.Gallery.Devices;
using Peldevel.Gallery.Devices.BinaryImage;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	//////////////////////////////////////////////////////////////////////////////
	public class PingCommand:FTCOMMCommandD
	{
		public PingCommand(AuraDeviceD _device) : base(_device)
		{}
		/// <summary>
		/// Returns true whenever Ping returns without throwing, so a failed ping shows up only as
		/// an exception.
		/// </summary>
		protected override object FTCOMMWork()
		{
			deviceWrapper.Ping();
			return true;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class RebootCommand:FTCOMMCommandD
	{
		public RebootCommand(AuraDeviceD _device) : base(_device)
		{}
		protected override Object FTCOMMWork()
		{
			deviceWrapper.Reset();
			return null;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SendFirmwareCommand : DataTransferCommandD
	{
		public SendFirmwareCommand(AuraDeviceD _device) : base(_device)
		{}
		protected override object FTCOMMWork()
		{
			Firmware fw = (Firmware)data;
			int dataSize = fw.Data.Length;
			// The size is checked before anything is sent, so an oversize image never reaches
			// FirmwareInit. Casting the checksum to short keeps only its low 16 bits.
			if (dataSize > FTCOMM_Wrapper.Wrapper.maxFirmwareSize) throw new AuraDeviceException();
			deviceWrapper.FirmwareInit(fw.Version, dataSize, (short)getChecksum(fw.Data));
			// send the data
			sendData(fw.Data);
			// send termination signal
			deviceWrapper.FirmwareTerm();
			return null;
		}
		/////////////////////////////////////////////////////////////////////////////
	}
	public class SendFirmwareCommandEx : DataTransferCommandD
	{
		public SendFirmwareCommandEx(AuraDeviceD _device) : base(_device)
		{}
		/// <summary>
		/// Runs the same sequence as SendFirmwareCommand; only the exception message differs.
		/// </summary>
		protected override object FTCOMMWork()
		{
			Firmware fw = (Firmware)data;
			int dataSize = fw.Data.Length;
			if (dataSize > FTCOMM_Wrapper.Wrapper.maxFirmwareSize) throw new AuraDeviceException("dataSize > Wrapper.maxFirmwareSize");
			deviceWrapper.FirmwareInit(fw.Version, dataSize, (short)getChecksum(fw.Data));
			// send the data
			sendData(fw.Data);
			// send termination signal
			deviceWrapper.FirmwareTerm();
			return null;
		}
		/////////////////////////////////////////////////////////////////////////////
	}
	public class SendImageCommand : DataTransferCommandD
	{
		public SendImageCommand(AuraDeviceD _device) : base(_device)
		{}
		protected override object FTCOMMWork()
		{
			BinaryImageD img = (BinaryImageD)data;
			// Position picks the target slot. Length and checksum go out in the Init call before
			// the payload, and Term ends the transfer.
			deviceWrapper.ImageSendInit(img.Position, img.Value.Length, (short)getChecksum(img.Value));
			sendData(img.Value);
			deviceWrapper.ImageSendTerm();
			return null;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SendImagesCommand:DataTransferCommandD
	{
		/// <summary>
		/// Optional pacing settings. When this is null, each image is followed by a fixed 100 ms
		/// pause.
		/// </summary>
		public SendImagesCommand.SendImagesConfig config;
		IMessageTarget _messageTarget;
				
		public SendImagesCommand(AuraDeviceD _device) : base(_device)
		{ }
		public IMessageTarget MessageTarget
		{
			get { return _messageTarget; }
			set { _messageTarget = value; }
		}
		protected override object FTCOMMWork()
		{
			try
			{
				// Null entries are skipped with no pause and no message, but they still use up
				// their index in the log numbering.
				BinaryImageD[] imgArray = (BinaryImageD[])data;
				log("sending " + imgArray.Length + " images");
				for (int i = 0; i < imgArray.Length; i++)
				{
					DateTime startTime = DateTime.Now;

					if (imgArray[i] != null)
					{
						deviceWrapper.ImageSendInit(imgArray[i].Position, imgArray[i].Value.Length, (short)getChecksum(imgArray[i].Value));
						sendData(imgArray[i].Value);
						deviceWrapper.ImageSendTerm();

						log("Send image " + i);

						if (_messageTarget != null)
						{
							_messageTarget.Message(imgArray[i]);
						}

						// With optimize on, the pause makes up the time spent on this image to 270
						// ms. A send taking 200 ms gives 70 ms, and with minWait 100 the floor
						// raises that to 100. t.Milliseconds is only the 0 to 999 millisecond
						// part, not the total, so a 1.2 s send counts as 200 and also gives 70.
						int delay;
						if (config != null)
						{
							if (config.optimize)
							{
								TimeSpan t = DateTime.Now - startTime;
								delay = 270 - t.Milliseconds;
								if (delay < config.minWait)
									delay = config.minWait;
							}
							else
							{
								delay = config.minWait;
							}
						}
						else
						{
							delay = 100;
						}
						Thread.Sleep(delay);
					}
				}
				return null;
			}
			catch (Exception ex)
			{
				// Any failure is wrapped, reported to the message target and rethrown, including a
				// data argument that is not a BinaryImageD array. Images sent before the failure
				// are not revisited.
				Exception auraEx = new AuraDeviceException(ex);
				if (MessageTarget != null)
				{
					MessageTarget.Message(auraEx);
				}
				throw auraEx;
			}
		}
		/// <summary>
		/// These public fields have no set defaults. A new config has optimize false and minWait 0,
		/// which gives a zero-length sleep after each image.
		/// </summary>
		public class SendImagesConfig
		{
			public bool optimize;
			public int minWait;
		}
	}
	
	//////////////////////////////////////////////////////////////////////////////
	public class SendPresetsCommand : DataTransferCommandD
	{
		public SendPresetsCommand (Peldevel.Gallery.Devices.AuraDeviceD _device):base(_device)
		{}
		protected override object FTCOMMWork ()
		{
			// Sends a PresetD through the ProgramSend Init and Term pair, placed at its Position,
			// exactly as SendProgramCommand does.
			Peldevel.Gallery.Devices.Parameters.PresetD pr = (Peldevel.Gallery.Devices.Parameters.PresetD)data;
				deviceWrapper.ProgramSendInit(pr.Position, pr.Value.Length, (short)getChecksum(pr.Value));
				sendData(pr.Value);
				deviceWrapper.ProgramSendTerm();
			return null;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SendProgramCommand : DataTransferCommandD
	{
		public SendProgramCommand(Peldevel.Gallery.Devices.AuraDeviceD _device):base(_device)
		{}
		
		protected override object FTCOMMWork()
		{
			Peldevel.Gallery.Devices.Parameters.PresetD pr = (Peldevel.Gallery.Devices.Parameters.PresetD)data;
			deviceWrapper.ProgramSendInit(pr.Position, pr.Value.Length, (short)getChecksum(pr.Value));
			sendData(pr.Value);
			deviceWrapper.ProgramSendTerm();
			return null;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetAFFrequencyCommand : FTCOMMCommandD
	{
		public SetAFFrequencyCommand(AuraDeviceD _device) : base(_device)
		{}
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				// An Int32 argument is converted through its string form. Any other type must be a
				// boxed UInt64, or the unboxing cast throws InvalidCastException and is reported
				// as a bad argument. A negative Int32 makes Convert.ToUInt64 throw
				// OverflowException, which is not caught here.
				if(data.GetType() == typeof(System.Int32))
				{
					deviceWrapper.m_AfFreqSet = Convert.ToUInt64(System.Int32.Parse(data.ToString()));
				}
				else
				{
					deviceWrapper.m_AfFreqSet = Convert.ToUInt64((UInt64)data);
				}
				deviceWrapper.SetAfFreq();
				return null;
			}
			catch (InvalidCastException ) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetBarcodeCommand : FTCOMMCommandD
	{
		public SetBarcodeCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			bool serialWritten = false;
			bool productTypeWritten = false;
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				deviceWrapper.Version();
				ulong version = deviceWrapper.m_Version;
				Peldevel.Gallery.Devices.Barcodes.AuraBarcode barcode = (Peldevel.Gallery.Devices.Barcodes.AuraBarcode)data;
				deviceWrapper.GetSerialNo();
				// Keeps the top byte of the serial already on the device and takes the low 24 bits
				// from the barcode. For example, a stored 0x05123456 and a barcode serial
				// 0x00ABCDEF give 0x05ABCDEF.
				deviceWrapper.m_SerialNoSet = deviceWrapper.m_SerialNoGot & 0xff000000 | barcode.serialNumber & 0xFFFFFF;
				deviceWrapper.m_ProductTypeSet = barcode.productType;
				// Version() ran first so that m_Version reflects this device before the
				// comparison.
				if (version > ProtectedVersionCommands)
				{
					serialWritten = deviceWrapper.SetSerialNoEx();
					productTypeWritten = deviceWrapper.SetProductTypeEx();
				}
				else
				{
					serialWritten = deviceWrapper.SetSerialNo();
					productTypeWritten = deviceWrapper.SetProductType();
				}
				// The non-short-circuit & comes after both writes have already run, and it is true
				// only if both report success.
				return (serialWritten) & (productTypeWritten);
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetBarcodeSerialNumberCommand : FTCOMMCommandD
	{
		public SetBarcodeSerialNumberCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				deviceWrapper.GetSerialNo();
				// Unboxing needs exactly a boxed UInt32, so an int argument is reported as a bad
				// argument. The top byte comes from the device, and the plain write is used at
				// every version.
				deviceWrapper.m_SerialNoSet = deviceWrapper.m_SerialNoGot & 0xff000000 | ((UInt32)data) & 0xFFFFFF;
				deviceWrapper.SetSerialNo();
				return null;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetFactoryCommand:FTCOMMCommandD
	{
		public SetFactoryCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			deviceWrapper.Version();
			ulong version = deviceWrapper.m_Version;
			bool result = false;
			if (version > ProtectedVersionCommands)
			{
				result = deviceWrapper.SetFactoryEx();
			}
			else
			{
				result = deviceWrapper.SetFactory();
			}
			return result;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetFlavorCommand : FTCOMMCommandD
	{
		public SetFlavorCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				Peldevel.Gallery.Devices.Barcodes.Codes.Flavors flavor =
					(Peldevel.Gallery.Devices.Barcodes.Codes.Flavors)data;
				deviceWrapper.GetProductType();
				// Replaces bits 16 to 23 of the product type with the flavor and keeps the rest. A
				// stored 0x11223344 with flavor 0x05 gives 0x11053344.
				deviceWrapper.m_ProductTypeSet = (UInt32)((deviceWrapper.m_ProductTypeGot & 0xFF00FFFF) | (byte)flavor << 16);
				deviceWrapper.SetProductType();
				return null;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetIsWriteableCommand : FTCOMMCommandD
	{
		public SetIsWriteableCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException(
					"Null argument to " + this.GetType().ToString());
			try
			{
				deviceWrapper.Version();
				// Accepts any IConvertible in byte range. A non-IConvertible argument fails the
				// cast and is reported as bad, while a number above 255 throws OverflowException,
				// which is not converted.
				deviceWrapper.m_IsWriteableSet = Convert.ToByte((IConvertible)data);
				if (deviceWrapper.m_Version > ProtectedVersionCommands)
				{
					commandResult = deviceWrapper.SetIsWriteableEx();
				}
				else
				{
					commandResult = deviceWrapper.SetIsWriteable();
				}
				return commandResult;
			}
			catch (InvalidCastException)
			{
				throw new AuraDeviceException(
					"Bad argument " + data.ToString() + " to " + this.GetType().ToString() + " Argument type: " + data.GetType() + "");
			}
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetLegacyIdCommand : FTCOMMCommandD
	{
		public SetLegacyIdCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException(
					"Null argument to " + this.GetType().ToString());
			try
			{
				deviceWrapper.Version();
				// Needs exactly a boxed ulong. The InvalidCastException handler comes before the
				// general one, so a wrong type gets its own message, and any other failure,
				// including one from the device write, is also turned into AuraDeviceException.
				deviceWrapper.m_LegacyIDSet = (ulong)data;
				if (deviceWrapper.m_Version > ProtectedVersionCommands)
				{
					commandResult = deviceWrapper.SetLegacyIDEx();
				}
				else
				{
					commandResult = deviceWrapper.SetLegacyID();
				}
				return commandResult;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
			catch (Exception) { throw new AuraDeviceException("Error setting " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetLegacyIdCommandEx : FTCOMMCommandD
	{
		public SetLegacyIdCommandEx(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				// Always uses the plain SetLegacyID write and returns null, whatever the device
				// version.
				deviceWrapper.m_LegacyIDSet = (ulong)data;
				deviceWrapper.SetLegacyID();
				return null;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
			catch (Exception) { throw new AuraDeviceException("Error setting " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetLockBitCommand : FTCOMMCommandD
	{
		public SetLockBitCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			bool result = false;
			if (data == null)
			{
				result = false;
				throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			}
			try
			{
				// Bit 0 of the writeable byte holds the lock flag. & 254 clears it and val sets
				// it, so a stored 0x42 gives 0x43 for true and 0x42 for false.
				byte val = (bool)data ? (byte)1 : (byte)0;
				deviceWrapper.GetIsWriteable();
				deviceWrapper.m_IsWriteableSet = (byte)(deviceWrapper.m_IsWriteableGot & 254 | val);
				deviceWrapper.Version();
				if (deviceWrapper.m_Version > ProtectedVersionCommands)
				{
					result = deviceWrapper.SetIsWriteableEx();
				}
				else
				{
					result = deviceWrapper.SetIsWriteable();
				}
				return result;
			}
			catch (InvalidCastException)
			{
				throw new AuraDeviceException(
					"Bad argument " + data.ToString() + " to " + this.GetType().ToString());
			}
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetModelCommand : FTCOMMCommandD
	{
		public SetModelCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException(
					"Null argument to " + this.GetType().ToString());
			try
			{
				Peldevel.Gallery.Devices.Barcodes.Codes.Models model =
					(Peldevel.Gallery.Devices.Barcodes.Codes.Models)data;
				deviceWrapper.GetProductType();
				// The model goes into the top byte and the low 24 bits stay. A stored 0x11223344
				// with model 0x07 gives 0x07223344.
				deviceWrapper.m_ProductTypeSet = (uint)((deviceWrapper.m_ProductTypeGot & 0xFFFFFF) | (byte)model << 24);
				deviceWrapper.SetProductType();
				return null;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetMotherboardPassedCommand : FTCOMMCommandD
	{
		public SetMotherboardPassedCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				// Bit 6 holds the motherboard result, inverted: passed clears it and failed sets
				// 64. & 191 clears only that bit, so a stored 0x01 with false gives 0x41.
				byte temp = (bool)data ? (byte)0 : (byte)64;
				// Board id 23 takes the Ex write and any other board the plain one, with no
				// version check. m_BoardID is used as it already stands; nothing here queries it.
				if (deviceWrapper.m_BoardID == 23)
				{
					deviceWrapper.GetIsWriteable();
					deviceWrapper.m_IsWriteableSet = (byte)(deviceWrapper.m_IsWriteableGot & 191 | temp);

					return deviceWrapper.SetIsWriteableEx();
				}
				else
				{
					deviceWrapper.GetIsWriteable();
					deviceWrapper.m_IsWriteableSet = (byte)(deviceWrapper.m_IsWriteableGot & 191 | temp);
					return deviceWrapper.SetIsWriteable();
				}
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetOEMIdCommand : FTCOMMCommandD
	{
		public SetOEMIdCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			deviceWrapper.GetSerialNo();
			UInt32 retSerial = deviceWrapper.m_SerialNoGot;
			// The argument must be a boxed int, and null throws while unboxing, before anything is
			// written. Only its low 8 bits reach the top byte while the device's low 24 bits stay,
			// so 0x107 over 0x00123456 gives 0x07123456.
			deviceWrapper.m_SerialNoSet = ((UInt32)((int)data) << 24) | (retSerial & 0xFFFFFF);
			deviceWrapper.Version();
			if (deviceWrapper.m_Version > ProtectedVersionCommands)
			{
				commandResult = deviceWrapper.SetSerialNoEx();
			}
			else
			{
				commandResult = deviceWrapper.SetSerialNo();
			}
			return commandResult;
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetProductTypeCommand : FTCOMMCommandD
	{
		public SetProductTypeCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				// Replaces the whole product type, unlike the flavor, model and revision commands,
				// which keep the other fields. data must be a boxed UInt32.
				deviceWrapper.m_ProductTypeSet = (UInt32)(data);
				deviceWrapper.Version();
				if (deviceWrapper.m_Version > ProtectedVersionCommands)
				{
					commandResult = deviceWrapper.SetProductTypeEx();
				}
				else
				{
					commandResult = deviceWrapper.SetProductType();
				}
				return commandResult;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetRevisionCommand : FTCOMMCommandD
	{
		public SetRevisionCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException("Null argument to " + this.GetType().ToString());
			try
			{
				byte[] revString = System.Text.Encoding.Convert(
					System.Text.Encoding.Unicode,
					System.Text.Encoding.ASCII,
					System.Text.Encoding.Unicode.GetBytes((string)data));
				deviceWrapper.GetProductType();
				// The low two bytes take the first two ASCII characters and the top two bytes
				// stay, so "B2" over 0x11223344 gives 0x11224232. A string shorter than two
				// characters throws IndexOutOfRangeException, which is not converted.
				deviceWrapper.m_ProductTypeSet = (UInt32)((deviceWrapper.m_ProductTypeGot & 0xffff0000) | revString[0] << 8 | revString[1]);
				return deviceWrapper.SetProductType();
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetSerialNumberCommand : FTCOMMCommandD
	{
		public SetSerialNumberCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			bool result = false;
			if (data == null) throw new AuraDeviceException(
					"Null argument to " + this.GetType().ToString());
			try
			{
				deviceWrapper.Version();
				// Writes the whole 32-bit serial, top byte included, unlike the barcode and OEM
				// commands, which merge fields with the value on the device.
				deviceWrapper.m_SerialNoSet = (UInt32)data;
				if (deviceWrapper.m_Version > ProtectedVersionCommands)
				{
					result = deviceWrapper.SetSerialNoEx();
				}
				else
				{
					result = deviceWrapper.SetSerialNo();
				}
				return result;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class SetSoundEnginePassedCommand : FTCOMMCommandD
	{
		public SetSoundEnginePassedCommand(AuraDeviceD _device) : base(_device)
		{ }
		protected override object FTCOMMWork()
		{
			if (data == null) throw new AuraDeviceException(
					"Null argument to " + this.GetType().ToString());
			try
			{
				// Bit 7 holds the sound-engine result, inverted like the motherboard bit: passed
				// clears it and failed sets 128. & 0x7F keeps the other seven bits, and the plain
				// write is always used.
				byte temp = (bool)data ? (byte)0 : (byte)128;

				deviceWrapper.GetIsWriteable();
				deviceWrapper.m_IsWriteableSet = (byte)(deviceWrapper.m_IsWriteableGot & 0x7F | temp);
				deviceWrapper.SetIsWriteable();
				return null;
			}
			catch (InvalidCastException) { throw new AuraDeviceException("Bad argument " + data.ToString() + " to " + this.GetType().ToString()); }
		}
	}
	//////////////////////////////////////////////////////////////////////////////
	public class UndoableSendImageCommand : AuraCommandD, IUndoableCommand
	{
		/// <summary>
		/// The image that was in the target slot before work overwrote it. It is null until work
		/// runs.
		/// </summary>
		protected BinaryImageD backupImage;
		public UndoableSendImageCommand(AuraDeviceD _device)
		{
			device = _device;
		}

		/// <summary>
		/// The order matters: the slot is read back through a GetImage command before the SendImage
		/// command overwrites it. The backup is given the new image's Position because the undo
		/// sends it to whatever Position it holds.
		/// </summary>
		protected override object work()
		{
			BinaryImageD newImg = (BinaryImageD)data;
			AuraCommandD newCmd = device.createCommand(AuraCommand.SendImage);
			AuraCommandD backup = device.createCommand(AuraCommand.GetImage);
			newCmd.data = newImg;
			backup.data = newImg.Position;
			backupImage = (BinaryImageD)backup.execute();
			backupImage.Position = newImg.Position;
			newCmd.execute();
			return null;
		}

		/// <summary>
		/// Builds a fresh undoable send of the backup, so running the undo also saves what it
		/// replaces. It works only after work has run; before that data is null and the undo's work
		/// fails when it reads Position.
		/// </summary>
		public AuraCommandD getUndoCommand()
		{
			return new UndoableSendImageCommand(device) { data = backupImage };
		}
	}

}// end of namespace
