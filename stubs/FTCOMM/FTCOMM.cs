// Stands in for the FTCOMM USB driver and the Aura unit behind it.
using System;
using System.Collections;
using Common;

namespace FTCOMM
{
	public class FTCOMM
	{
		public const uint CHECKSUM_ERROR = 0xFFFFFFFF;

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
		public bool m_IsReady;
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

		public bool EnumPort(ref ArrayList ports) { return true; }
		public bool OpenPort(string portName, int baudRate) { return true; }
		public bool ClosePort() { return true; }
		public bool Ping() { return true; }
		public bool Reset() { return true; }
		public bool Blink() { return true; }
		public bool Version() { return true; }
		public bool AudioOn() { return true; }
		public bool AudioOff() { return true; }
		public bool Echo(ref byte[] data, int count) { return true; }
		public bool Echo(byte[] data, int count) { return true; }
		public bool SendByte(byte[] data, int count) { return true; }
		public bool SendByte(ref byte[] data, int count) { return true; }
		public bool GetByte(ref byte[] data, int count) { return true; }
		public bool GetBoardID() { return true; }
		public bool GetTestSignature() { return true; }
		public uint ImageChecksum(ushort start, ushort end) { return 0; }
		public bool FirmwareInit(ulong version, int size, short checksum) { return true; }
		public bool FirmwareTerm() { return true; }
		public bool FirmwareCRC(int size) { return true; }
		public bool ImageSendInit(int index, int size, short checksum) { return true; }
		public bool ImageSendTerm() { return true; }
		public bool ImageGetInit(int index) { return true; }
		public bool ImageGetTerm(int checksum) { return true; }
		public bool ProgramSendInit(int index, int size, short checksum) { return true; }
		public bool ProgramSendTerm() { return true; }
		public bool ProgramGetInit(int index) { return true; }
		public bool ProgramGetTerm(int checksum) { return true; }
		public bool SetSerialNo() { return true; }
		public bool SetSerialNoEx() { return true; }
		public bool GetSerialNo() { return true; }
		public bool SetProductType() { return true; }
		public bool SetProductTypeEx() { return true; }
		public bool GetProductType() { return true; }
		public bool SetLegacyID() { return true; }
		public bool SetLegacyIDEx() { return true; }
		public bool GetLegacyID() { return true; }
		public bool SetAfFreq() { return true; }
		public bool GetAfFreq() { return true; }
		public bool SetIsWriteable() { return true; }
		public bool SetIsWriteableEx() { return true; }
		public bool GetIsWriteable() { return true; }
		public bool GetStatus() { return true; }
		public bool SetFactory() { return true; }
		public bool SetFactoryEx() { return true; }
		public bool SetWriteTestResult() { return true; }
		public bool SetWriteTestSignature() { return true; }
		public bool GetGlobalParameters() { return true; }
		public bool SetGlobalParameters() { return true; }
		public bool FtCommSetGlobalParametersVT() { return true; }
		public bool SetOEM() { return true; }
		public bool SetOEMEx() { return true; }
		public bool UserReset() { return true; }
		public bool DoSelfTest() { return true; }
		public bool GetSelfTestResult() { return true; }
		public bool GetChunk(int index, string header) { return true; }
		public bool GetParam(ushort unit, ushort id, ref ulong value) { return true; }
		public bool SetParam(ushort unit, ushort id, ulong value) { return true; }
		public void SendAndReceive() { }
	}
}
