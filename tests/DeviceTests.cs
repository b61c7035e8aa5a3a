/*
 * Drives Aura devices through a unit whose whole state lives in the directory named by
 * AURA_UNIT_DIR. unit.txt holds key=value settings such as BoardId, SerialNo and BaudRate, and
 * slotN.img and factory0.img hold images. Each test gets its own directory path. Plug writes
 * unit.txt and builds the device on port COM3, and Run executes one command through createCommand,
 * data and execute. Deleting the directory unplugs the unit. The environment variable is
 * process-wide, so the collection runs its tests one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using AuraMidi;
using Peldevel.Gallery.Devices;
using Peldevel.Gallery.Devices.AuraConnection;
using Peldevel.Gallery.Devices.Barcodes;
using Peldevel.Gallery.Devices.BinaryImage;
using Peldevel.Gallery.Devices.Commands.FTCOMM;
using Peldevel.Gallery.Devices.Parameters;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Tests that drive the stand-in unit; they share AURA_UNIT_DIR, so they run one at a time.
	/// </summary>
	[CollectionDefinition("AuraUnit", DisableParallelization = true)]
	public class AuraUnitCollection
	{
	}

	[Collection("AuraUnit")]
	public class DeviceTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for every test, so each test gets a fresh path. The
		/// directory itself is created only by Plug or by the test.
		/// </summary>
		readonly string dir = Path.Combine(Path.GetTempPath(), "aura-unit-" + Guid.NewGuid().ToString("N"));
		/// <summary>
		/// Captured before the constructor sets the variable, so Dispose can restore it. A null
		/// value removes the variable again.
		/// </summary>
		readonly string oldDir = Environment.GetEnvironmentVariable("AURA_UNIT_DIR");

		public DeviceTests()
		{
			Environment.SetEnvironmentVariable("AURA_UNIT_DIR", dir);
		}

		public void Dispose()
		{
			Environment.SetEnvironmentVariable("AURA_UNIT_DIR", oldDir);
			// Some tests have already deleted the directory to unplug the unit, so it is removed
			// only if it still exists.
			if (Directory.Exists(dir))
				Directory.Delete(dir, true);
		}

		/// <summary>
		/// Plugs in a unit with the given board id and unit.txt lines, and builds its device.
		/// </summary>
		AuraDeviceD Plug(int boardId, params string[] lines)
		{
			Directory.CreateDirectory(dir);
			File.WriteAllLines(Path.Combine(dir, "unit.txt"), lines);
			// WriteAllLines ends each line with a newline, so BoardId lands on a line of its own.
			// The board id picks the device class: 8 gives ViperAura, 11 AuraIC and 23 AuraVT in
			// these tests.
			File.AppendAllText(Path.Combine(dir, "unit.txt"), "BoardId=" + boardId + "\n");
			// Building the device talks to the unit, and it throws AuraDeviceException when the
			// unit answers at neither baud rate.
			return AuraFactory.makeAuraUnsafe(new UsbPort("COM3"));
		}

		static object Run(AuraDeviceD device, AuraCommand command, object data = null)
		{
			// The command's argument goes in data (null when none is given). The boxed result
			// comes back, and callers cast it to what the command returns.
			AuraCommandD cmd = device.createCommand(command);
			cmd.data = data;
			return cmd.execute();
		}

		static BinaryImageD Image(AuraDeviceD device, string name, int position, int size)
		{
			byte[] data = new byte[size];
			// Seeding Random with the size gives repeatable contents for each size.
			new Random(size).NextBytes(data);
			BinaryImageD image = device.createImage(new GenericImage(data, name, 77, position));
			image.Position = position;
			return image;
		}

		/// <summary>
		/// Records what the handler reports and signals events. The tests wait on those events with
		/// a timeout instead of assuming the calls arrive before checkPorts returns.
		/// </summary>
		class Target : IAcceptAuraConnection
		{
			public Port connected, disconnected;
			public AuraDeviceD received;
			public Action onConnect;
			public readonly ManualResetEvent receivedEvent = new ManualResetEvent(false), disconnectedEvent = new ManualResetEvent(false);
			/// <summary>
			/// onConnect lets a test run code inside the connect callback, while the handler is
			/// still notifying its targets.
			/// </summary>
			public void auraConnect(Port p) { connected = p; onConnect?.Invoke(); }
			public void auraReceive(AuraDeviceD device) { received = device; receivedEvent.Set(); }
			public void auraConnectFailed(Port p) { }
			public void auraDisconnect(Port p) { disconnected = p; disconnectedEvent.Set(); }
		}

		[Fact]
		public void ConnectionHandlerTellsTargetsOfPluggedAndUnpluggedUnits()
		{
			Plug(8);
			AuraConnectionHandler handler = AuraConnectionHandler.GetInstance();
			Target target = new Target();
			handler.registerTarget(target);
			handler.Active = true;
			try
			{
				// After the scan, the target must be told of the unit on COM3 and handed a
				// ViperAura within 15 seconds.
				handler.checkPorts();
				Assert.True(target.receivedEvent.WaitOne(15000));
				Assert.IsType<ViperAura>(target.received);
				Assert.Equal(new UsbPort("COM3"), target.connected);
				Assert.Contains(new UsbPort("COM3"), handler.ConnectedPorts.Cast<Port>());

				// Deleting the directory unplugs the unit. The handler must then report the
				// disconnect and drop COM3 from its connected ports.
				Directory.Delete(dir, true);
				Assert.True(target.disconnectedEvent.WaitOne(15000));
				Assert.Equal(new UsbPort("COM3"), target.disconnected);
				Assert.Empty(handler.ConnectedPorts);
			}
			finally
			{
				// The handler is a single shared instance from GetInstance, so it is switched off
				// and the target removed, or they would carry over into later tests.
				handler.Active = false;
				handler.unregisterTarget(target);
			}
		}

		[Fact]
		public void ATargetRegisteredDuringAScanLeavesTheOthersTold()
		{
			Plug(8);
			AuraConnectionHandler handler = AuraConnectionHandler.GetInstance();
			Target[] targets = Enumerable.Range(0, 100).Select(i => new Target()).ToArray();
			Target late = new Target();
			// The first target registers one more target from inside its connect callback, which
			// changes the handler's target list while the handler is notifying. All hundred
			// original targets must still receive the device.
			targets[0].onConnect = () => handler.registerTarget(late);
			foreach (Target target in targets)
				handler.registerTarget(target);
			handler.Active = true;
			try
			{
				handler.checkPorts();
				Assert.All(targets, target => Assert.True(target.receivedEvent.WaitOne(15000)));
			}
			finally
			{
				handler.Active = false;
				// The late target is removed as well, since it was registered on the shared
				// handler.
				foreach (Target target in targets.Concat(new[] { late }))
					handler.unregisterTarget(target);
			}
		}

		[Fact]
		public void IdentityValuesAreReadAndWritten()
		{
			// The serial's top byte 0x05 is the OEM id "5", and its low 24 bits 0x012345 are the
			// barcode serial number.
			AuraDeviceD device = Plug(8, "SerialNo=0x05012345", "ProductType=0x41564132", "Version=0x08000002");
			Assert.Equal(0x05012345u, Run(device, AuraCommand.GetSerialNumber));
			Assert.Equal("5", Run(device, AuraCommand.GetOemId));
			Assert.Equal(Codes.Models.Aura, Run(device, AuraCommand.GetModel));
			Assert.Equal(Codes.Flavors.Viper, Run(device, AuraCommand.GetFlavor));
			// The asserts tie the revision to the low two bytes of ProductType read as ASCII: 0x41
			// 0x32 is "A2", and after SetRevision "B3" they become 0x42 0x33.
			Assert.Equal("A2", Run(device, AuraCommand.GetRevision));
			Assert.Equal(0x08000002ul, Run(device, AuraCommand.GetVersion));
			AuraBarcode barcode = (AuraBarcode)Run(device, AuraCommand.GetBarcode);
			Assert.Equal(0x012345u, barcode.serialNumber);

			Run(device, AuraCommand.SetOemId, 7);
			Run(device, AuraCommand.SetFlavor, Codes.Flavors.Chili);
			Run(device, AuraCommand.SetRevision, "B3");
			Run(device, AuraCommand.SetBarcodeSerialNumber, 0x00ABCDEFu);
			// SetOemId 7 rewrote the top byte and SetBarcodeSerialNumber the low 24 bits, giving
			// 0x07ABCDEF.
			Assert.Equal(0x07ABCDEFu, Run(device, AuraCommand.GetSerialNumber));
			Assert.Equal(0x41434233u, Run(device, AuraCommand.GetProductType));
			Run(device, AuraCommand.SetBarcode, barcode);
			Assert.Equal(barcode.ToString(), Run(device, AuraCommand.GetBarcode).ToString());
			// Restoring the saved barcode brings back serial 0x012345 but keeps OEM id 7, giving
			// 0x07012345.
			Assert.Equal(0x07012345u, Run(device, AuraCommand.GetSerialNumber));
		}

		[Fact]
		public void SlotsAreWrittenReadAndNamed()
		{
			AuraDeviceD device = Plug(1);
			// An empty slot reads as null. In contrast, its name reads as "", as the check on slot
			// 0 shows.
			Assert.Null(Run(device, AuraCommand.GetImage, 2));
			BinaryImageD sent = Image(device, "Dreadnought", 2, 1000);
			Run(device, AuraCommand.SendImage, sent);

			BinaryImageD got = (BinaryImageD)Run(device, AuraCommand.GetImage, 2);
			Assert.Equal(sent.FileData, got.FileData);
			Assert.Equal(sent.Value, got.Value);
			Assert.Equal("Dreadnought", Run(device, AuraCommand.GetImageName, 2));
			Assert.Equal("", Run(device, AuraCommand.GetImageName, 0));

			AuraCommandD undoable = new UndoableSendImageCommand(device) { data = Image(device, "Other", 2, 300) };
			undoable.execute();
			Assert.Equal("Other", Run(device, AuraCommand.GetImageName, 2));
			((IUndoableCommand)undoable).getUndoCommand().execute();
			Assert.Equal(sent.FileData, ((BinaryImageD)Run(device, AuraCommand.GetImage, 2)).FileData);

			BinaryImageD[] all = (BinaryImageD[])Run(device, AuraCommand.GetImages);
			// This unit has four slots; only slot 2 holds an image.
			Assert.Equal(4, all.Length);
			Assert.Null(all[0]);
			Assert.Equal(sent.FileData, all[2].FileData);

			// The expected checksum is the byte sum of the image's Value, accumulated in a uint.
			// Only slot 2 is filled, so the sum over all slots without a span equals the sum over
			// the span (2, 2).
			uint sum = 0;
			foreach (byte b in sent.Value)
				sum += b;
			Assert.Equal(sum, new ImageChecksumCommand(device).execute());
			Assert.Equal(sum, new ImageChecksumCommand(device) { data = new ImageChecksumCommand.ImageSpan(2, 2) }.execute());
			// A span of (3, 1) is refused with AuraDeviceException.
			Assert.Throws<AuraDeviceException>(() => new ImageChecksumCommand(device) { data = new ImageChecksumCommand.ImageSpan(3, 1) }.execute());

			// Copying slot 2's file to factory0.img gives the unit a factory image. SetFactory
			// then empties slot 2 and loads that image into slot 0.
			File.Copy(Path.Combine(dir, "slot2.img"), Path.Combine(dir, "factory0.img"));
			Assert.True((bool)Run(device, AuraCommand.SetFactory));
			Assert.Null(Run(device, AuraCommand.GetImage, 2));
			Assert.Equal(sent.FileData, ((BinaryImageD)Run(device, AuraCommand.GetImage, 0)).FileData);
		}

		[Fact]
		public void LegacyUnitIsReachedAtTheLegacyBaudRateAndEchoes()
		{
			AuraDeviceD device = Plug(11, "BaudRate=115200");
			Assert.IsType<AuraIC>(device);
			// With BaudRate=115200 in unit.txt, the board-11 unit is built as AuraIC and reached
			// at that rate.
			Assert.Equal(115200, device.BaudRate);
			byte[] data = new byte[600];
			new Random(6).NextBytes(data);
			Assert.Equal(data, Run(device, AuraCommand.Echo, data));

			Directory.Delete(dir, true);
			// After the unplug, any command fails with AuraDeviceException.
			Assert.Throws<AuraDeviceException>(() => Run(device, AuraCommand.GetImage, 0));
		}

		[Fact]
		public void UnitAnsweringAtNeitherBaudRateIsRefused()
		{
			// 9600 matches neither rate the factory tries, so building the device throws.
			Assert.Throws<AuraDeviceException>(() => Plug(8, "BaudRate=9600"));
		}

		[Theory]
		[InlineData(8, "Compressor.C-Type")]
		[InlineData(11, "Compressor.L-Type")]
		public void PresetsComeBackAsSent(int boardId, string compressor)
		{
			AuraDeviceD device = Plug(boardId);
			ParameterMap map = new ParameterMap();
			string[] names = { "Common.Blend", "Common.RelPhase", "Common.Level", "Aura-tone.Bass", "Aura-tone.Mid", "Aura-tone.Treble", "Pickup-tone.Bass", "Pickup-tone.Mid", "Pickup-tone.Treble" };
			for (int i = 0; i < names.Length; i++)
				map.AddParameter(new SimpleParameter(names[i], 10 + i, 1));
			map.AddParameter(new SimpleParameter(compressor, 4, 1));
			map.AddParameter(new SimpleParameter("AFB.Notch Freq", 0x012345, 4));
			// The preset is encoded with the device's own preset schema and sent to position 1.
			Run(device, AuraCommand.SendPresets, new PresetInstance("Warm", map, device.presetSchema) { Position = 1 });

			ParameterMap got = ((PresetInstance)Run(device, AuraCommand.GetPresets, 1)).Parameters;
			foreach (string name in new[] { "Common.Blend", "Common.RelPhase", "Aura-tone.Treble", "Pickup-tone.Treble", compressor, "AFB.Notch Freq" })
				Assert.Equal(map.Lookup(name).GetUInt(), got.Lookup(name).GetUInt());
			// Common.Level comes back only from board 11; on board 8 its lookup gives null, which
			// is why the loop above leaves it out.
			Assert.Equal(boardId == 11, got.Lookup("Common.Level") != null);
		}

		[Fact]
		public void PresetGroupOfMoreThan127BytesComesBack()
		{
			// Forty 4-byte parameters in group 0 make 160 bytes, more than 127.
			PresetSchema schema = new PresetSchema("FVPR");
			ParameterMap map = new ParameterMap();
			for (int i = 0; i < 40; i++)
			{
				schema.Add(0, new Peldevel.Gallery.Devices.Parameters.ParameterDef("Group.P" + i, 4));
				map.AddParameter(new SimpleParameter("Group.P" + i, 1000 + i, 4));
			}
			// Building the preset instance and reading Parameters back round-trips through the
			// schema without any device, and the last value, 1000 + 39 = 1039, must survive.
			ParameterMap got = new PresetInstance("Long", map, schema).Parameters;
			Assert.Equal(1039u, got.Lookup("Group.P39").GetUInt());
		}

		[Fact]
		public void SelfTestAndQuickTestReportTheUnitsFaults()
		{
			AuraDeviceD device = Plug(1, "SelfTestFaults=0x00010000", "IsWriteable=0x7F");
			Assert.False(((SelfTestResult)Run(device, AuraCommand.GetSelfTestResult)).passed);
			SelfTestResult result = (SelfTestResult)Run(device, AuraCommand.DoSelfTest);
			// The unit's SelfTestFaults value fails the switches but passes audio, so the test as
			// a whole fails, both when run and when read back afterwards.
			Assert.False(result.switchesPassed);
			Assert.True(result.audioPassed);
			Assert.False(((SelfTestResult)Run(device, AuraCommand.GetSelfTestResult)).passed);

			GetQuickTestResults quick = new GetQuickTestResults(device, "nothing");
			// barcode mismatch, motherboard failed (bit 6), self test failed, locked (bit 0)
			Assert.Equal(0x01 | 0x04 | 0x08 | 0x20, quick.getErrorCode());
			// The masked code is the same code with 0x20 left out.
			Assert.Equal(0x01 | 0x04 | 0x08, quick.getErrorCodeMaskLock());
		}

		[Fact]
		public void FirmwareAndProductionFlags()
		{
			AuraDeviceD device = Plug(23, "IsWriteable=0xC0");
			Assert.IsType<AuraVT>(device);
			byte[] firmware = new byte[3000];
			new Random(3).NextBytes(firmware);
			// The version sent with the firmware becomes the version the unit reports.
			Run(device, AuraCommand.SendFirmware, new Firmware(0x08000005, firmware));
			Assert.Equal(0x08000005ul, Run(device, AuraCommand.GetVersion));
			// The unit's firmware CRC matches Common.Crc over the bytes sent.
			Assert.Equal((int)Common.Crc.CrcFromBytes(firmware), Run(device, AuraCommand.GetFirmWareCRC, 0));
			// A 70000-byte firmware image is refused with AuraDeviceException.
			Assert.Throws<AuraDeviceException>(() => Run(device, AuraCommand.SendFirmware, new Firmware(1, new byte[70000])));

			Assert.False((bool)Run(device, AuraCommand.GetSoundEnginePassed));
			Assert.False((bool)Run(device, AuraCommand.GetMotherboardPassed));
			Run(device, AuraCommand.SetSoundEnginePassed, true);
			Run(device, AuraCommand.SetMotherboardPassed, true);
			Run(device, AuraCommand.SetLockBit, true);
			Assert.True((bool)Run(device, AuraCommand.GetSoundEnginePassed));
			Assert.True((bool)Run(device, AuraCommand.GetMotherboardPassed));
			Assert.True((bool)Run(device, AuraCommand.GetLockBit));
			// Starting from 0xC0, after the three sets GetIsWriteable reads 0x01.
			Assert.Equal((byte)0x01, Run(device, AuraCommand.GetIsWriteable));
			Run(device, AuraCommand.SetIsWriteable, 0x3E);
			// Writing 0x3E clears the low bit that read 1 above, and GetLockBit turns false.
			Assert.False((bool)Run(device, AuraCommand.GetLockBit));

			Assert.True((bool)Run(device, AuraCommand.SetWriteTestResult, 0));
			Assert.True((bool)Run(device, AuraCommand.SetWriteTestSignature, 0));
			uint serial = (uint)Run(device, AuraCommand.GetSerialNumber);
			// The expected test signature is the CRC of the serial number's four bytes, highest
			// byte first.
			Assert.Equal((uint)Common.Crc.CrcFromBytes(new[] { (byte)(serial >> 24), (byte)(serial >> 16), (byte)(serial >> 8), (byte)serial }),
				Convert.ToUInt32(Run(device, AuraCommand.GetTestSignature)));
		}

		[Fact]
		public void ImageSentOverMidiLandsInTheUnitsSlot()
		{
			Directory.CreateDirectory(dir);
			// The only MIDI device offered is "Aura MIDI 1".
			Assert.Equal(new[] { "Aura MIDI 1" }, new Midi().getMidiDevices());
			MidiPort port = new MidiPort(new Midi().getMidiDevices()[0]);
			// Forcing the connect adds the MIDI port to the ports AuraPorts enumerates, and
			// makeAura then builds the device on it.
			AuraPorts.ForceMidiConnect(port);
			try
			{
				Assert.Contains(port, AuraPorts.enumPorts().Cast<Port>());
				AuraDeviceD device = AuraFactory.makeAura(port);
				BinaryImageD image = Image(device, "Midi", 5, 700);
				Run(device, AuraCommand.SendImage, image);
				// The bytes stored in slot5.img are the image's FileData.
				Assert.Equal(image.FileData, File.ReadAllBytes(Path.Combine(dir, "slot5.img")));
			}
			finally
			{
				// The disconnect runs in finally, so later tests never see the MIDI port. The
				// temp.fme and temp.fsi files in the working directory are removed too;
				// File.Delete ignores them if absent.
				AuraPorts.ForceMidiDisconnect(port);
				File.Delete("temp.fme");
				File.Delete("temp.fsi");
			}
		}
	}
}
