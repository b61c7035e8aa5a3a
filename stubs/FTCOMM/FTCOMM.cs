// Stands in for the FTCOMM USB driver and the Aura unit behind it. One unit is simulated; it is
// described by a folder (AURA_UNIT_DIR, default <ApplicationData>/Peldevel/AuraUnit) and is plugged
// in while that folder exists. unit.txt holds its values (Key=Value lines, missing keys take the
// defaults below and the file is written back in full), slot<N>.img the image in slot N (no file:
// empty slot), preset<N>.bin the preset N, firmware.bin the last firmware sent.
// Replies are laid out as the callers read them: a 3-byte header (command, status, length), then
// the payload from byte 3 with big-endian lengths; images and presets are checked with CRC-16.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using Common;

namespace FTCOMM
{
	public class FTCOMM
	{
		public const uint CHECKSUM_ERROR = 0xFFFFFFFF;
		public const string UnitDirVariable = "AURA_UNIT_DIR";

		// Values a new unit starts with: a Viper (board 8), model 'A', flavor 'V', revision "A1".
		static readonly string[,] defaults = {
			{ "Port", "COM3" }, { "BaudRate", "1500000" }, { "BoardId", "8" },
			{ "SerialNo", "0x0101E240" }, { "ProductType", "0x41564131" }, { "Version", "0x08000002" },
			{ "LegacyId", "0" }, { "AfFreq", "0" }, { "IsWriteable", "0x3E" }, { "SelfTestFaults", "0" },
			{ "LastSelfTest", "0xFFFFFFFF" }, { "TestResult", "0xFFFFFFFF" }, { "TestSignature", "0" },
			{ "Oem", "0" }, { "Audio", "1" } };

		public byte[] m_RxBuf = new byte[8192];
		public byte[] m_TxBuf = new byte[8192];
		public int m_BytesToRx;
		public int m_BytesToTx;
		public int m_ReadTimeOutConstant;
		public ulong m_SerialNoGot;
		public ulong m_SerialNoSet;
		public ulong m_LegacyIDGot;
		public ulong m_LegacyIDSet;
		public ulong m_BoardID;
		public ulong m_Version;
		public ulong m_ProductTypeGot;
		public ulong m_ProductTypeSet;
		public ulong m_AfFreqGot;
		public ulong m_AfFreqSet;
		public byte m_IsWriteableGot;
		public byte m_IsWriteableSet;
		public bool m_IsReady = true;
		public ushort m_wTestResult;
		public ushort m_wToneTest30Hz;
		public ushort m_wToneTest1kHz;
		public ushort m_wToneTest10kHz;
		public ushort m_wGpioTestTmr0Hi;
		public ushort m_wGpioTestTmr0Lo;
		public ushort m_wGpioTestTmr1Hi;
		public ushort m_wGpioTestTmr1Lo;
		public ushort m_wGpioTestTmr2Hi;
		public ushort m_wGpioTestTmr2Lo;
		public byte[] m_cAdcTestValues = new byte[8];
		public GlobalParams m_GetGlobalParams;
		public GlobalParams m_SetGlobalParams;
		public AuraVTGlobalParams m_SetVTGlobalParams;
		public int m_firmwareCRC;

		// unit.txt is read and written whole; the lock keeps the poll timer's reads and a
		// command's writes apart.
		private static readonly object unitLock = new object();
		private bool open;
		private int baud;
		private byte[] toHost = new byte[0];
		private int toHostPos;
		private MemoryStream fromHost;
		private string pendingFile;
		private int pendingSize;
		private ushort pendingCrc;
		private ulong pendingVersion;
		private int busyPolls;

		/// <summary>
		/// The folder describing the unit: AURA_UNIT_DIR, else Peldevel/AuraUnit under the user's
		/// application data.
		/// </summary>
		public static string UnitDir
		{
			get
			{
				string dir = Environment.GetEnvironmentVariable(UnitDirVariable);
				if (string.IsNullOrEmpty(dir))
					dir = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Peldevel"), "AuraUnit");
				return dir;
			}
		}

		private static bool Present
		{
			get { return Directory.Exists(UnitDir); }
		}

		/// <summary>
		/// Reads unit.txt, filling in defaults; writes the file when it is missing or incomplete.
		/// </summary>
		private static Dictionary<string, string> Load()
		{
			lock (unitLock)
			{
				return LoadUnlocked();
			}
		}

		private static Dictionary<string, string> LoadUnlocked()
		{
			var values = new Dictionary<string, string>();
			string file = Path.Combine(UnitDir, "unit.txt");
			if (File.Exists(file))
			{
				foreach (string line in File.ReadAllLines(file))
				{
					int eq = line.IndexOf('=');
					if (eq > 0)
						values[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
				}
			}
			bool missing = false;
			for (int i = 0; i < defaults.GetLength(0); i++)
			{
				if (!values.ContainsKey(defaults[i, 0]))
				{
					values[defaults[i, 0]] = defaults[i, 1];
					missing = true;
				}
			}
			if (missing)
				Save(values);
			return values;
		}

		private static void Save(Dictionary<string, string> values)
		{
			var lines = new List<string>();
			foreach (KeyValuePair<string, string> kv in values)
				lines.Add(kv.Key + "=" + kv.Value);
			File.WriteAllLines(Path.Combine(UnitDir, "unit.txt"), lines.ToArray());
		}

		private static ulong Number(string text)
		{
			if (text.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
				return ulong.Parse(text.Substring(2), NumberStyles.HexNumber);
			return ulong.Parse(text);
		}

		private static ulong Get(string key)
		{
			return Number(Load()[key]);
		}

		private static void Set(string key, ulong value)
		{
			lock (unitLock)
			{
				var values = LoadUnlocked();
				values[key] = "0x" + value.ToString("X");
				Save(values);
			}
		}

		/// <summary>
		/// True when the port is open at the unit's baud rate and the unit is still plugged in;
		/// clears the reply header so a failed command leaves no stale answer.
		/// </summary>
		private bool Begin(byte command)
		{
			Array.Clear(m_RxBuf, 0, 7);
			m_BytesToRx = 0;
			if (!open || !Present || (ulong)baud != Get("BaudRate"))
				return false;
			m_RxBuf[0] = command;
			m_BytesToRx = 3;
			return true;
		}

		/// <summary>
		/// Puts a payload into the reply from byte 3 on.
		/// </summary>
		private void Reply(byte[] payload)
		{
			Array.Copy(payload, 0, m_RxBuf, 3, payload.Length);
			m_RxBuf[2] = (byte)payload.Length;
			m_BytesToRx = 3 + payload.Length;
		}

		private static byte[] BigEndian(ulong value, int size)
		{
			byte[] b = new byte[size];
			for (int i = 0; i < size; i++)
				b[i] = (byte)(value >> (8 * (size - 1 - i)));
			return b;
		}

		private static string FilePath(string name)
		{
			return Path.Combine(UnitDir, name);
		}

		private static byte[] ReadFile(string name)
		{
			string path = FilePath(name);
			return File.Exists(path) ? File.ReadAllBytes(path) : null;
		}

		private bool SetValue(byte command, string key, ulong value)
		{
			if (!Begin(command))
				return false;
			Set(key, value);
			return true;
		}

		private bool GetValue(byte command, string key, ref ulong value)
		{
			if (!Begin(command))
				return false;
			value = Get(key);
			Reply(BigEndian(value, 4));
			return true;
		}

		public bool EnumPort(ref ArrayList ports)
		{
			ports.Clear();
			if (Present)
				ports.Add(Load()["Port"]);
			return true;
		}

		public bool OpenPort(string portName, int baudRate)
		{
			open = Present && portName == Load()["Port"];
			baud = baudRate;
			return open;
		}

		public bool ClosePort()
		{
			bool was = open;
			open = false;
			return was;
		}

		public bool Ping() { return Begin(0x01); }

		public bool Reset()
		{
			busyPolls = 0;
			return Begin(0x02);
		}

		public bool Blink() { return Begin(0x03); }

		public bool Version() { return GetValue(0x04, "Version", ref m_Version); }

		public bool AudioOn() { return SetValue(0x05, "Audio", 1); }

		public bool AudioOff() { return SetValue(0x06, "Audio", 0); }

		public bool Echo(ref byte[] data, int count)
		{
			if (!Begin(0x07))
				return false;
			byte[] payload = new byte[count];
			Array.Copy(data, payload, count);
			Reply(payload);
			return true;
		}

		public bool Echo(byte[] data, int count)
		{
			return Echo(ref data, count);
		}

		/// <summary>
		/// Bytes of an image, preset or firmware transfer opened by one of the SendInit calls.
		/// </summary>
		public bool SendByte(byte[] data, int count)
		{
			if (!Begin(0x08) || fromHost == null)
				return false;
			fromHost.Write(data, 0, count);
			return true;
		}

		public bool SendByte(ref byte[] data, int count)
		{
			return SendByte(data, count);
		}

		/// <summary>
		/// Next bytes of the transfer opened by one of the GetInit calls or by GetChunk.
		/// </summary>
		public bool GetByte(ref byte[] data, int count)
		{
			if (!Begin(0x09) || toHostPos + count > toHost.Length)
				return false;
			Array.Copy(toHost, toHostPos, data, 0, count);
			toHostPos += count;
			return true;
		}

		public bool GetBoardID() { return GetValue(0x0A, "BoardId", ref m_BoardID); }

		public bool GetTestSignature() { return GetValue(0x0B, "TestSignature", ref m_BoardID); }

		/// <summary>
		/// Simple checksum over slots start to end: the sum of all bytes they hold.
		/// </summary>
		public uint ImageChecksum(ushort start, ushort end)
		{
			if (!Begin(0x0C) || start > end)
				return CHECKSUM_ERROR;
			uint sum = 0;
			for (int i = start; i <= end; i++)
			{
				byte[] image = ReadFile("slot" + i + ".img");
				if (image != null)
					foreach (byte b in image)
						sum += b;
			}
			Reply(BigEndian(sum, 4));
			return sum;
		}

		private bool SendInit(byte command, string file, int size, short checksum)
		{
			if (!Begin(command))
				return false;
			pendingFile = file;
			pendingSize = size;
			pendingCrc = (ushort)checksum;
			fromHost = new MemoryStream();
			return true;
		}

		/// <summary>
		/// Ends a transfer: the data is kept only when its size and CRC match what the init
		/// announced.
		/// </summary>
		private bool SendTerm(byte command)
		{
			MemoryStream received = fromHost;
			fromHost = null;
			if (!Begin(command) || received == null)
				return false;
			byte[] data = received.ToArray();
			if (data.Length != pendingSize || Crc.CrcFromBytes(data) != pendingCrc)
				return false;
			File.WriteAllBytes(FilePath(pendingFile), data);
			return true;
		}

		/// <summary>
		/// Starts sending a stored file to the host: bytes 3 to 6 of the reply give its size,
		/// 0x0000FFFF when there is none.
		/// </summary>
		private bool GetInit(byte command, string file)
		{
			if (!Begin(command))
				return false;
			toHost = ReadFile(file) ?? new byte[0];
			toHostPos = 0;
			Reply(BigEndian(File.Exists(FilePath(file)) ? (ulong)toHost.Length : 0xFFFF, 4));
			return true;
		}

		private bool GetTerm(byte command, int checksum)
		{
			if (!Begin(command))
				return false;
			return (ushort)checksum == Crc.CrcFromBytes(toHost);
		}

		public bool FirmwareInit(ulong version, int size, short checksum)
		{
			pendingVersion = version;
			return SendInit(0x10, "firmware.bin", size, checksum);
		}

		/// <summary>
		/// A firmware that arrived whole becomes the unit's version.
		/// </summary>
		public bool FirmwareTerm()
		{
			if (!SendTerm(0x11))
				return false;
			Set("Version", pendingVersion);
			return true;
		}

		/// <summary>
		/// CRC-16 of the firmware held for the given processor (the unit has one image for all).
		/// </summary>
		public bool FirmwareCRC(int dsp)
		{
			byte[] firmware = ReadFile("firmware.bin");
			if (!Begin(0x12) || firmware == null)
				return false;
			m_firmwareCRC = Crc.CrcFromBytes(firmware);
			Reply(BigEndian((ulong)m_firmwareCRC, 2));
			return true;
		}

		public bool ImageSendInit(int index, int size, short checksum) { return SendInit(0x13, "slot" + index + ".img", size, checksum); }

		public bool ImageSendTerm() { return SendTerm(0x14); }

		public bool ImageGetInit(int index) { return GetInit(0x15, "slot" + index + ".img"); }

		public bool ImageGetTerm(int checksum) { return GetTerm(0x16, checksum); }

		public bool ProgramSendInit(int index, int size, short checksum) { return SendInit(0x17, "preset" + index + ".bin", size, checksum); }

		public bool ProgramSendTerm() { return SendTerm(0x18); }

		public bool ProgramGetInit(int index) { return GetInit(0x19, "preset" + index + ".bin"); }

		public bool ProgramGetTerm(int checksum) { return GetTerm(0x1A, checksum); }

		public bool SetSerialNo() { return SetValue(0x1B, "SerialNo", m_SerialNoSet); }

		public bool SetSerialNoEx() { return SetValue(0x1C, "SerialNo", m_SerialNoSet); }

		public bool GetSerialNo() { return GetValue(0x1D, "SerialNo", ref m_SerialNoGot); }

		public bool SetProductType() { return SetValue(0x1E, "ProductType", m_ProductTypeSet); }

		public bool SetProductTypeEx() { return SetValue(0x1F, "ProductType", m_ProductTypeSet); }

		public bool GetProductType() { return GetValue(0x20, "ProductType", ref m_ProductTypeGot); }

		public bool SetLegacyID() { return SetValue(0x21, "LegacyId", m_LegacyIDSet); }

		public bool SetLegacyIDEx() { return SetValue(0x22, "LegacyId", m_LegacyIDSet); }

		public bool GetLegacyID() { return GetValue(0x23, "LegacyId", ref m_LegacyIDGot); }

		public bool SetAfFreq() { return SetValue(0x24, "AfFreq", m_AfFreqSet); }

		public bool GetAfFreq() { return GetValue(0x25, "AfFreq", ref m_AfFreqGot); }

		public bool SetIsWriteable() { return SetValue(0x26, "IsWriteable", m_IsWriteableSet); }

		public bool SetIsWriteableEx() { return SetValue(0x27, "IsWriteable", m_IsWriteableSet); }

		public bool GetIsWriteable()
		{
			ulong value = m_IsWriteableGot;
			bool ok = GetValue(0x28, "IsWriteable", ref value);
			m_IsWriteableGot = (byte)value;
			return ok;
		}

		/// <summary>
		/// The unit is busy for one poll after a self test starts.
		/// </summary>
		public bool GetStatus()
		{
			if (!Begin(0x29))
				return false;
			m_IsReady = busyPolls == 0;
			if (busyPolls > 0)
				busyPolls--;
			Reply(new byte[] { (byte)(m_IsReady ? 1 : 0) });
			return true;
		}

		/// <summary>
		/// Factory defaults: every slot takes its factory<N>.img, or is emptied when there is none,
		/// and the presets are cleared.
		/// </summary>
		private bool Factory(byte command)
		{
			if (!Begin(command))
				return false;
			foreach (string slot in Directory.GetFiles(UnitDir, "slot*.img"))
				File.Delete(slot);
			foreach (string preset in Directory.GetFiles(UnitDir, "preset*.bin"))
				File.Delete(preset);
			foreach (string factory in Directory.GetFiles(UnitDir, "factory*.img"))
				File.Copy(factory, Path.Combine(UnitDir, "slot" + Path.GetFileName(factory).Substring(7)));
			return true;
		}

		public bool SetFactory() { return Factory(0x2A); }

		public bool SetFactoryEx() { return Factory(0x2B); }

		/// <summary>
		/// Stores the latest self-test result as the unit's test result.
		/// </summary>
		public bool SetWriteTestResult()
		{
			return Begin(0x2C) && SetValue(0x2C, "TestResult", Get("LastSelfTest"));
		}

		/// <summary>
		/// The unit signs itself with the CRC-16 of its serial number.
		/// </summary>
		public bool SetWriteTestSignature()
		{
			return Begin(0x2D) && SetValue(0x2D, "TestSignature", Crc.CrcFromBytes(BigEndian(Get("SerialNo"), 4)));
		}

		private static int Size<T>()
		{
			return Marshal.SizeOf(typeof(T));
		}

		private static byte[] ToBytes<T>(T value)
		{
			byte[] bytes = new byte[Size<T>()];
			GCHandle h = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			Marshal.StructureToPtr(value, h.AddrOfPinnedObject(), false);
			h.Free();
			return bytes;
		}

		private static T FromBytes<T>(byte[] bytes)
		{
			GCHandle h = GCHandle.Alloc(bytes, GCHandleType.Pinned);
			T value = (T)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(T));
			h.Free();
			return value;
		}

		private static GlobalParams Globals()
		{
			byte[] stored = ReadFile("globals.bin");
			return stored != null && stored.Length == Size<GlobalParams>() ? FromBytes<GlobalParams>(stored) : new GlobalParams();
		}

		public bool GetGlobalParameters()
		{
			if (!Begin(0x2E))
				return false;
			m_GetGlobalParams = Globals();
			Reply(ToBytes(m_GetGlobalParams));
			return true;
		}

		public bool SetGlobalParameters()
		{
			if (!Begin(0x2F))
				return false;
			File.WriteAllBytes(FilePath("globals.bin"), ToBytes(m_SetGlobalParams));
			return true;
		}

		/// <summary>
		/// The VT set carries the notch, notch state, blend and compressor of the global set.
		/// </summary>
		public bool FtCommSetGlobalParametersVT()
		{
			if (!Begin(0x30))
				return false;
			GlobalParams g = Globals();
			g.wAfbFreq1 = m_SetVTGlobalParams.wAfbFreq;
			g.bAfbState = m_SetVTGlobalParams.bAfbState;
			g.bBlend = m_SetVTGlobalParams.bBlend;
			g.bCompEx = m_SetVTGlobalParams.bCompEx;
			File.WriteAllBytes(FilePath("globals.bin"), ToBytes(g));
			return true;
		}

		public bool SetOEM() { return SetValue(0x31, "Oem", 1); }

		public bool SetOEMEx() { return SetValue(0x32, "Oem", 1); }

		/// <summary>
		/// Drops the user's global settings.
		/// </summary>
		public bool UserReset()
		{
			if (!Begin(0x33))
				return false;
			File.Delete(FilePath("globals.bin"));
			return true;
		}

		/// <summary>
		/// Runs the self test: its result is the unit's SelfTestFaults (switch faults in the high
		/// 16 bits, audio faults in the low 16 bits).
		/// </summary>
		public bool DoSelfTest()
		{
			if (!Begin(0x34))
				return false;
			Set("LastSelfTest", Get("SelfTestFaults"));
			busyPolls = 1;
			return true;
		}

		public bool GetSelfTestResult()
		{
			if (!Begin(0x35))
				return false;
			uint result = (uint)Get("LastSelfTest");
			m_wTestResult = (ushort)(result | result >> 16);
			m_wToneTest30Hz = m_wToneTest1kHz = m_wToneTest10kHz = (ushort)(result & 0xFFFF);
			m_wGpioTestTmr0Hi = m_wGpioTestTmr1Hi = m_wGpioTestTmr2Hi = (ushort)(result >> 16);
			m_wGpioTestTmr0Lo = m_wGpioTestTmr1Lo = m_wGpioTestTmr2Lo = 0;
			byte[] payload = new byte[12];
			Array.Copy(BigEndian(result, 4), payload, 4);
			Array.Copy(m_cAdcTestValues, 0, payload, 4, 8);
			Reply(payload);
			return true;
		}

		/// <summary>
		/// Finds the chunk with the given FOURCC header in the image of the given slot and queues
		/// it (header, big-endian length and data) for GetByte; bytes 3 to 6 give its size. A slot
		/// without that chunk answers with an empty one.
		/// </summary>
		public bool GetChunk(int index, string header)
		{
			if (!Begin(0x36))
				return false;
			toHost = FindChunk(ReadFile("slot" + index + ".img"), header);
			if (toHost == null)
			{
				toHost = new byte[8];
				System.Text.Encoding.ASCII.GetBytes(header, 0, 4, toHost, 0);
			}
			toHostPos = 0;
			Reply(BigEndian((ulong)toHost.Length, 4));
			return true;
		}

		/// <summary>
		/// Walks chunks (4-byte header, 4-byte big-endian length, data), going into the outer
		/// FAIM chunk that wraps an image.
		/// </summary>
		private static byte[] FindChunk(byte[] data, string header)
		{
			int pos = 0;
			while (data != null && pos + 8 <= data.Length)
			{
				string name = System.Text.Encoding.ASCII.GetString(data, pos, 4);
				int size = (int)((uint)data[pos + 4] << 24 | (uint)data[pos + 5] << 16 | (uint)data[pos + 6] << 8 | data[pos + 7]);
				if (size < 0 || pos + 8 + size > data.Length)
					return null;
				if (name == header)
				{
					byte[] chunk = new byte[8 + size];
					Array.Copy(data, pos, chunk, 0, chunk.Length);
					return chunk;
				}
				if (name == "FAIM")
				{
					pos += 8;
					continue;
				}
				pos += 8 + size;
			}
			return null;
		}

		public bool GetParam(ushort unit, ushort id, ref ulong value)
		{
			if (!Begin(0x37))
				return false;
			var values = Load();
			string key = "Param" + unit + "." + id;
			value = values.ContainsKey(key) ? Number(values[key]) : 0;
			Reply(BigEndian(value, 4));
			return true;
		}

		public bool SetParam(ushort unit, ushort id, ulong value)
		{
			return SetValue(0x38, "Param" + unit + "." + id, value);
		}

		/// <summary>
		/// A raw exchange: the unit answers the first m_BytesToTx bytes of m_TxBuf with them,
		/// after the reply header.
		/// </summary>
		public void SendAndReceive()
		{
			int count = m_BytesToTx;
			if (!Begin(m_TxBuf[0]))
				return;
			byte[] payload = new byte[count];
			Array.Copy(m_TxBuf, payload, count);
			Reply(payload);
		}
	}
}
