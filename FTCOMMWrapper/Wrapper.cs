using FTCOMM;
using System;
using System.Collections;
using Common;

namespace FTCOMM_Wrapper
{
    /// <summary>
    /// Wraps one FTCOMM instance and mirrors its state in public fields. Fields ending in Set are
    /// inputs: a Set method copies them into ftComm just before sending, so they must be assigned
    /// first. Fields ending in Got, and the other result fields, are outputs refreshed from ftComm
    /// after the matching Get call. No locking is done, so one instance should be driven from one
    /// thread at a time.
    /// </summary>
    public class Wrapper
    {
        /// <summary>
        /// One packet is 16 bytes larger than a page: 280 = 264 + 16.
        /// </summary>
        public const int packetSize = 280;
        public const int pageSize = 264;
        /// <summary>
        /// An image spans 16 pages: 16 * 264 = 4224 bytes.
        /// </summary>
        public const int maxImageSize = 4224;
        /// <summary>
        /// A program fits in exactly one page of 264 bytes.
        /// </summary>
        public const int maxProgramSize = 264;
        /// <summary>
        /// 0xFFC0 is 65472 bytes, which is 64 bytes short of 64 KiB.
        /// </summary>
        public const int maxFirmwareSize = 0xFFC0;

        //The FTCOMM used to communicate with the device
        private FTCOMM.FTCOMM ftComm;

        public uint m_SerialNoGot;
        public ulong m_SerialNoSet;
        public ulong m_LegacyIDGot;
        public ulong m_LegacyIDSet;
        public uint m_BoardID;
        public ulong m_Version;
        public uint m_ProductTypeGot;
        public ulong m_ProductTypeSet;
        public ulong m_AfFreqGot;
        public ulong m_AfFreqSet;
        public byte m_IsWriteableGot;
        public byte m_IsWriteableSet;
        public bool m_Status;
        public bool m_IsReady;
        public int m_ReadTimeOutConstant;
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
        public AuraVTGlobalParams m_SetGlobalParamsVT;
        public int m_FirwareSize;
        public int m_firmwareCRC;
        public byte[] testResult;
        /// <summary>
        /// Copied from FTCOMM once, when this type is initialised, so callers can compare checksum
        /// results without referencing FTCOMM directly.
        /// </summary>
        public static uint CHECKSUM_ERROR = FTCOMM.FTCOMM.CHECKSUM_ERROR;

        /// <summary>
        /// Wrapper constructor
        /// </summary>
        public Wrapper()
        {
            ftComm = new FTCOMM.FTCOMM();
            m_cAdcTestValues = new byte[8];
        }

        /// <summary>
        /// Method to enumerate serial ports that have been found
        /// </summary>
        /// <returns>
        /// Returns a string[] containing the name of all the ports which
        /// were found to be available
        /// </returns>
        public string[] EnumPort()
        {
            // Stays null if enumeration fails, so callers must tell a null result (failure) from
            // an empty array (no ports found).
            string[] PortNames = null;
            ArrayList Ports = new ArrayList();

            //Store all of the port names in an ArrayList
            if (ftComm.EnumPort(ref Ports)==true)
            {
                //Copy Arraylist contents to the string array for return
                PortNames = new string[Ports.Count];

                // ArrayList holds objects, so each entry is converted with ToString to build the
                // string result.
                for (int i = 0; i < Ports.Count; i++)
                {
                    PortNames[i] = Ports[i].ToString();
                }
            }

            return (PortNames);
        }

        /// <summary>
        /// Method to open a new serial port
        /// </summary>
        /// <param name="portName">
        /// The serial port to be opened in COMx format
        /// </param>
        /// <param name="dwBaudRate">
        /// The baud rate to set up during port opening
        /// </param>
        /// <returns>
        /// Returns true if port was succesfully opened
        /// </returns>
        public bool OpenPort(string portName, int dwBaudRate)
        {
            return(ftComm.OpenPort(portName,dwBaudRate));
        }

        /// <summary>
        /// Method to open a new serial port
        /// </summary>
        /// <param name="portName">
        /// the serial port to be opened in COMx format
        /// </param>
        /// <param name="dwBaudRate">
        /// The baud rate to set up during port opening
        /// </param>
        /// <returns>
        /// Returns true if port was successfully opened
        /// </returns>
        public bool OpenPort(string portName, uint dwBaudRate)
        {
            // The unchecked cast turns a value above int.MaxValue into a negative baud rate, so
            // only values within the int range are passed through unchanged.
            return (ftComm.OpenPort(portName, (int)dwBaudRate));
        }
        /// <summary>
        /// Method to close an open serial port
        /// </summary>
        /// <returns>
        /// Returns true if port was successfully closed
        /// </returns>
        public bool ClosePort()
        {
            return(ftComm.ClosePort());
        }

        /// <summary>
        /// Method to issue COMP_CMD_PING to a device
        /// </summary>
        /// <returns>
        /// Returns true if the ping command was successful
        /// </returns>
        public bool Ping()
        {
            return(ftComm.Ping());
        }

        /// <summary>
        /// Method to issue COMP_CMD_RESET to a device
        /// </summary>
        /// <returns>
        /// Returns true if the reset command was successful
        /// </returns>
        public bool Reset()
        {
            return (ftComm.Reset());
        }

        /// <summary>
        /// Method to issue COMP_CMD_BLINK to a device
        /// </summary>
        /// <returns>
        /// Returns true if the blink command was successful
        /// </returns>
        public bool Blink()
        {
            return (ftComm.Blink());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GETSW to a device to get the firmware
        /// version from a device
        /// </summary>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool Version()
        {
            bool retVal=ftComm.Version();
            // Copied whether or not the command succeeded, so check retVal before trusting
            // m_Version.
            m_Version = ftComm.m_Version;
            return retVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_AUDIO_ON to the device
        /// </summary>
        /// <returns>
        /// Returns true if the command is successful
        /// </returns>
        public bool AudioOn()
        {
            return ftComm.AudioOn();
        }

        /// <summary>
        /// Method to issue COMP_CMD_AUIDO_OFF to the device
        /// </summary>
        /// <returns></returns>
        public bool AudioOff()
        {
            return ftComm.AudioOff();
        }

        /// <summary>
        /// Method to issue COMP_CMD_ECHO to a device
        /// </summary>
        /// <param name="pData">
        /// A pointer to the data to be sent
        /// </param>
        /// <param name="nDataBytes">
        /// The number of data bytes to be sent
        /// </param>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool Echo(ref byte[] pData, int nDataBytes)
        {
            return ftComm.Echo(ref pData, nDataBytes);
        }

        /// <summary>
        /// Method to issue COMP_CMD_ECHO to a device
        /// </summary>
        /// <param name="pData">
        /// A pointer to the data to be sent
        /// </param>
        /// <param name="nDataBytes">
        /// The number of data bytes to be sent
        /// </param>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool Echo(byte[] pData, int nDataBytes)
        {
            return ftComm.Echo(pData, nDataBytes);
        }


        /// <summary>
        /// Method to issue COMP_CMD_ECHO to a system
        /// </summary>
        /// <param name="pData">
        /// A pointer to the byte to be sent
        /// </param>
        /// <param name="nDataBytes">
        /// The number of databytes to be sent
        /// </param>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool Echo(ref byte pData, int nDataBytes)
        {
            // FTCOMM's Echo only takes an array, so the single byte is wrapped in a one-element
            // array.
            byte[] data = new byte[1];
            data[0] = pData;
            bool retVal = ftComm.Echo(ref data, nDataBytes);
            // The echoed byte is copied back so the caller's variable reflects what the device
            // returned.
            pData = data[0];
            return retVal;
        }

        /// <summary>
        /// Method to send an array of bytes to a device
        /// </summary>
        /// <param name="pData">
        /// The array of bytes to be sent
        /// </param>
        /// <param name="nDataBytes">
        /// The number of bytes to be sent
        /// </param>
        /// <returns>
        /// Returns true upon successful data transmit
        /// </returns>
        public bool SendByte(byte[] pData, int nDataBytes)
        {
            return ftComm.SendByte(pData, nDataBytes);
        }

        /// <summary>
        /// Method to send an array of bytes to a device
        /// </summary>
        /// <param name="pData">
        /// The array of bytes to be sent
        /// </param>
        /// <param name="nDataBytes">
        /// The number of bytes to be sent
        /// </param>
        /// <returns>
        /// Returns true upon successful data transmit
        /// </returns>
        public bool SendByte(ref byte[] pData, int nDataBytes)
        {
            return ftComm.SendByte(ref pData, nDataBytes);
        }

        /// <summary>
        /// Method to get a determined number of bytes back from a device
        /// </summary>
        /// <param name="pData">
        /// Array of bytes to contain the data
        /// </param>
        /// <param name="nDataBytes">
        /// The number of bytes which should be present in the array
        /// </param>
        /// <returns>
        /// Returns true upon successful data reception
        /// </returns>
        public bool GetByte(ref byte[] pData, int nDataBytes)
        {
            return ftComm.GetByte(ref pData, nDataBytes);
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_BOARDID to a system
        /// </summary>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool GetBoardID()
        {
            // Starts as true but is always overwritten, either by the call result or by the catch
            // block.
            bool retval=true;

            try
            {
                retval = ftComm.GetBoardID();
                if (retval == true)
                {
                    // Updated only on success; 0xFFFF marks a failed read so stale IDs are not
                    // mistaken for real ones.
                    m_BoardID = (uint)ftComm.m_BoardID;
                }
                else
                {
                    m_BoardID = 0xFFFF;
                }
            }
            catch (Exception)
            {
                // When an exception is thrown, m_BoardID keeps whatever value it had before this
                // call; it is neither updated nor set to 0xFFFF.
                retval= false;
            }

            return retval;
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_TEST_SIGNATURE to a system
        /// </summary>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool GetTestSignature()
        {
            bool retval = true;

            try
            {
                // The signature command also reports its result through m_BoardID, so this call
                // overwrites the same field as GetBoardID.
                retval = ftComm.GetTestSignature();
                if (retval == true)
                {
                    m_BoardID = (uint)ftComm.m_BoardID;
                }
                else
                {
                    m_BoardID = 0xFFFF;
                }
            }
            catch (Exception)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Method to calculate the simple checksum for an image
        /// </summary>
        /// <param name="start">
        /// The start of the image for byte calculation
        /// </param>
        /// <param name="end">
        /// The end of the image for byte calculation
        /// </param>
        /// <returns>
        /// The checksum for the given image
        /// </returns>
        public uint ImageChecksum(ushort start, ushort end)
        {
            return (ftComm.ImageChecksum(start,end));
        }

        /// <summary>
        /// Method to issue COMP_CMD_FIRMWARE_INIT to a device
        /// </summary>
        /// <param name="VersionNo">
        /// The firmware update version number being sent
        /// </param>
        /// <param name="FirmwareSize">
        /// The size of the image being transferred
        /// </param>
        /// <param name="FirmwareChecsum">
        /// The checksum of the image being transferred
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_FIRMWARE_INIT command
        /// </returns>
        public bool FirmwareInit(ulong VersionNo, int FirmwareSize, short FirmwareChecsum)
        {
            return (ftComm.FirmwareInit(VersionNo, FirmwareSize,FirmwareChecsum));
        }

        /// <summary>
        /// Method to issue COMP_CMD_FIRMWARE_TERM to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_FIRMWARE_TERM command
        /// </returns>
        public bool FirmwareTerm()
        {
            return (ftComm.FirmwareTerm());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_FIRMWARE_CRC to a device
        /// </summary>
        /// <param name="firmwareSize"></param>
        /// <returns>
        /// Return true upon successful COMP_CMD_GET_FIRMWARE_CRC command
        /// </returns>
        public bool GetFirmwareCRC(int firmwareSize)
        {
            bool retval = true;

            try
            {
                // The same pattern as GetBoardID: 0xFFFF on a false result, and m_firmwareCRC is
                // left as it was if an exception is thrown.
                retval = ftComm.FirmwareCRC(firmwareSize);
                if (retval == true)
                {
                    m_firmwareCRC = ftComm.m_firmwareCRC;
                }
                else
                {
                    m_firmwareCRC = 0xFFFF;
                }
            }
            catch (Exception)
            {
                retval = false;
            }

            return retval;
        }

        /// <summary>
        /// Method to issue COMP_CMD_IMAGE_SEND_INIT to a device
        /// </summary>
        /// <param name="ImageIndex">
        /// The index of the image being transferred to the device
        /// </param>
        /// <param name="ImageSize">
        /// The size of the image being transmitted
        /// </param>
        /// <param name="ImageChecksum">
        /// The simple checksum of the image being sent
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_IMAGE_SEND_INIT command
        /// </returns>
        public bool ImageSendInit(int ImageIndex, int ImageSize, short ImageChecksum)
        {
            return (ftComm.ImageSendInit(ImageIndex, ImageSize, ImageChecksum));
        }

        /// <summary>
        /// Method to issue COMP_CMD_IMAGE_SEND_TERM to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_IMAGE_SEND_TERM command
        /// </returns>
        public bool ImageSendTerm()
        {
            return (ftComm.ImageSendTerm());
        }

        /// <summary>
        /// Method to issue COMP_CMD_IMAGE_GET_INIT to a device
        /// </summary>
        /// <param name="ImageIndex">
        /// The index of the image being requested from the device
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_IMAGE_GET_INIT command
        /// </returns>
        public bool ImageGetInit(int ImageIndex)
        {
            return (ftComm.ImageGetInit(ImageIndex));
        }

        /// <summary>
        /// Method to issue COMP_CMD_IMAGE_GET_TERM to a device
        /// </summary>
        /// <param name="ImageChecksum">
        /// The checksum for the image being copied from the device
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_IMAGE_GET_TERM command
        /// </returns>
        public bool ImageGetTerm(int ImageChecksum)
        {
            return (ftComm.ImageGetTerm(ImageChecksum));
        }

        /// <summary>
        /// Method to issue COMP_CMD_PROGRAM_SEND_INIT to a device
        /// </summary>
        /// <param name="ProgramIndex">
        /// The index of the program being transferred to the device
        /// </param>
        /// <param name="ProgramSize">
        /// The size of the program being transmitted
        /// </param>
        /// <param name="ProgramChecksum">
        /// The simple checksum of the program being sent
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_PROGRAM_SEND_INIT command
        /// </returns>
        public bool ProgramSendInit(int ProgramIndex, int ProgramSize, short ProgramChecksum)
        {
            return (ftComm.ProgramSendInit(ProgramIndex, ProgramSize, ProgramChecksum));
        }

        /// <summary>
        /// Method to issue COMP_CMD_PROGRAM_SEND_TERM to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_PROGRAM_SEND_TERM command
        /// </returns>
        public bool ProgramSendTerm()
        {
            return (ftComm.ProgramSendTerm());
        }

        /// <summary>
        /// Method to issue COMP_CMD_PROGRAM_GET_INIT to a device
        /// </summary>
        /// <param name="ProgramIndex">
        /// The index of the program being requested from the device
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_PROGRAM_GET_INIT command
        /// </returns>
        public bool ProgramGetInit(int ProgramIndex)
        {
            return (ftComm.ProgramGetInit(ProgramIndex));
        }

        /// <summary>
        /// Method to issue COMP_CMD_PROGRAM_GET_TERM to a device
        /// </summary>
        /// <param name="ProgramChecksum">
        /// The checksum for the program being copied from the device
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_PROGRAM_GET_TERM command
        /// </returns>
        public bool ProgramGetTerm(int ProgramChecksum)
        {
            return (ftComm.ProgramGetTerm(ProgramChecksum));
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_SERIALNO to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_SERIALNO 
        /// </returns>
        /// 
        public bool SetSerialNo()
        {
            // The value must be copied into ftComm before the command, because FTCOMM reads it
            // from its own field rather than from a parameter.
            ftComm.m_SerialNoSet = m_SerialNoSet;
            return (ftComm.SetSerialNo());
        }
        
        /// <summary>
        /// Method to issue COMP_CMD_SET_SERIALNO_EX to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_SERIALNO_EX
        /// </returns>
        /// 
        public bool SetSerialNoEx()
        {
            // The Ex variant reads the same m_SerialNoSet value as SetSerialNo.
            ftComm.m_SerialNoSet = m_SerialNoSet;
            return (ftComm.SetSerialNoEx());
        }
        
        /// <summary>
        /// Method to issue COMP_CMD_GET_SERIALNO to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMMP_CMD_GET_SERIALNO
        /// </returns>
        public bool GetSerialNo()
        {
            bool bRetVal = ftComm.GetSerialNo();
            // Copied regardless of bRetVal. If the source is wider than uint, the cast keeps only
            // its low 32 bits.
            m_SerialNoGot = (uint)ftComm.m_SerialNoGot;
            return bRetVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_PRODUCT_TYPE to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_PRODUCT_TYPE
        /// </returns>
        public bool SetProductType()
        {
            // Must be copied before the command, because FTCOMM sends its own m_ProductTypeSet.
            ftComm.m_ProductTypeSet = m_ProductTypeSet;
            return (ftComm.SetProductType());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_PRODUCT_TYPE_EX to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_PRODUCT_TYPE_EX
        /// </returns>
        public bool SetProductTypeEx()
        {
            ftComm.m_ProductTypeSet = m_ProductTypeSet;
            return (ftComm.SetProductTypeEx());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_PRODUCT_TYPE to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_GET_PRODUCT_TYPE
        /// </returns>
        public bool GetProductType()
        {
            bool bRetVal = ftComm.GetProductType();
            // Copied regardless of bRetVal. If the source is wider, the cast keeps only its low 32
            // bits.
            m_ProductTypeGot = (uint)ftComm.m_ProductTypeGot;
            return bRetVal;
        }          

        /// <summary>
        /// Method to issue COMP_CMD_SET_LEGACYID to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_LEGACYID
        /// </returns>
        public bool SetLegacyID()
        {
            // Must be copied before the command, because FTCOMM sends its own m_LegacyIDSet.
            ftComm.m_LegacyIDSet = m_LegacyIDSet;
            return (ftComm.SetLegacyID());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_LEGACYID_EX to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_LEGACYID_EX
        /// </returns>
        public bool SetLegacyIDEx()
        {
            ftComm.m_LegacyIDSet = m_LegacyIDSet;
            return (ftComm.SetLegacyIDEx());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_LEGACYID to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_GET_LEGACYID
        /// </returns>
        public bool GetLegacyID()
        {
            bool bRetVal = ftComm.GetLegacyID();
            // Copied regardless of bRetVal, so check the return value first.
            m_LegacyIDGot = ftComm.m_LegacyIDGot;
            return bRetVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_AF_FREQ to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_AF_FREQ
        /// </returns>
        public bool SetAfFreq()
        {
            // Must be copied before the command, because FTCOMM sends its own m_AfFreqSet.
            ftComm.m_AfFreqSet = m_AfFreqSet;
            return (ftComm.SetAfFreq());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_AF_FREQ to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_GET_AF_FREQ
        /// </returns>
        public bool GetAfFreq()
        {
            bool bRetVal = ftComm.GetAfFreq();
            // Copied regardless of bRetVal.
            m_AfFreqGot = ftComm.m_AfFreqGot;
            return bRetVal;
        }
        
        /// <summary>
        /// Method to issue COMP_CMD_SET_IS_WRITEABLE to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_IS_WRITEABLE
        /// </returns>
        public bool SetIsWriteable()
        {
            // Must be copied before the command, because FTCOMM sends its own m_IsWriteableSet.
            ftComm.m_IsWriteableSet= m_IsWriteableSet;
            return(ftComm.SetIsWriteable());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_IS_WRITEABLE_EX to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_IS_WRITEABLE_EX
        /// </returns>
        public bool SetIsWriteableEx()
        {
            ftComm.m_IsWriteableSet = m_IsWriteableSet;
            return (ftComm.SetIsWriteableEx());
        }
        
        /// <summary>
        /// Method to issue COMP_CMD_GET_IS_WRITEABLE to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_GET_IS_WRITEABLE
        /// </returns>
        public bool GetIsWriteable()
        {
            bool bRetVal = ftComm.GetIsWriteable();
            // Copied regardless of bRetVal.
            m_IsWriteableGot = ftComm.m_IsWriteableGot;
            return bRetVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_STATUS to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successfull COMP_CMD_GET_STATUS
        /// </returns>
        public bool GetStatus()
        {
            bool bRetVal = ftComm.GetStatus();
            // Copied regardless of bRetVal, so a failed status read can still leave m_IsReady set
            // to true.
            m_IsReady = ftComm.m_IsReady;
            return bRetVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_FACTORY to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_FACTORY
        /// </returns>
        public bool SetFactory()
        {
            return(ftComm.SetFactory());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_FACTORY_EX to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_FACTORY_EX
        /// </returns>
        public bool SetFactoryEx()
        {
            return (ftComm.SetFactoryEx());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_TEST_RESULT to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_TEST_RESULT
        /// </returns>
        public bool SetWriteTestResult()
        {
            return (ftComm.SetWriteTestResult());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_TEST_SIGNATURE to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_TEST_SIGNATURE
        /// </returns>
        public bool SetWriteTestSignature()
        {
            return (ftComm.SetWriteTestSignature());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_GLOBAL_PARAMS to a device
        /// </summary>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool GetGlobalParameters()
        {
            bool bRetVal=ftComm.GetGlobalParameters();
            // GlobalParams is a struct, so this copies ftComm's value. It is taken regardless of
            // bRetVal.
            m_GetGlobalParams = ftComm.m_GetGlobalParams;
            return bRetVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_GLOBAL_PARAMS to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_GLOBAL_PARAMS
        /// </returns>
        public bool SetGlobalParameters()
        {
            // Must be assigned before the call, because FTCOMM sends its own m_SetGlobalParams.
            ftComm.m_SetGlobalParams = m_SetGlobalParams;
            return (ftComm.SetGlobalParameters());
        }

        //added for VT
        public bool FtWrapperSetGlobalParametersVT()
        {
            // The VT parameter set goes through its own FTCOMM field and command, separate from
            // m_SetGlobalParams.
            ftComm.m_SetVTGlobalParams = m_SetGlobalParamsVT;
            return ftComm.FtCommSetGlobalParametersVT();
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_OEM to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_OEM
        /// </returns>
        public bool SetOEM()
        {
                return (ftComm.SetOEM());
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_OEM_EX to a device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_OEM_EX
        /// </returns>
        public bool SetOEMEx()
        {
            return (ftComm.SetOEMEx());
        }


        /// <summary>
        /// Method to issue COMP_CMD_USER_RESET to a system
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_USER_RESET command
        /// </returns>
        public bool UserReset()
        {
            return (ftComm.UserReset());
        }

        /// <summary>
        /// Method to issue COMP_CMD_DO_SELF_TEST to the device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_DO_SELF_TEST command
        /// </returns>
        public bool DoSelfTest()
        {
            return (ftComm.DoSelfTest());
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_SELF_TEST_RESULT to the device
        /// </summary>
        /// <returns>
        /// Returns true upon successful COMP_CMD_GET_SELF_TEST_RESULT command
        /// </returns>
        public bool GetSelfTestResult()
        {
            // All result fields below are copied even when retVal is false, so they then hold
            // whatever FTCOMM last stored.
            bool retVal = ftComm.GetSelfTestResult();
            m_wTestResult = ftComm.m_wTestResult;
            m_wToneTest30Hz = ftComm.m_wToneTest30Hz;
            m_wToneTest1kHz = ftComm.m_wToneTest1kHz;
            m_wToneTest10kHz = ftComm.m_wToneTest10kHz;
            m_wGpioTestTmr0Hi = ftComm.m_wGpioTestTmr0Hi;
            m_wGpioTestTmr0Lo = ftComm.m_wGpioTestTmr0Lo;
            m_wGpioTestTmr1Hi = ftComm.m_wGpioTestTmr1Hi;
            m_wGpioTestTmr1Lo = ftComm.m_wGpioTestTmr1Lo;
            m_wGpioTestTmr2Hi = ftComm.m_wGpioTestTmr2Hi;
            m_wGpioTestTmr2Lo = ftComm.m_wGpioTestTmr2Lo;

            // Copies exactly 8 ADC values, which matches the length m_cAdcTestValues is given in
            // this class.
            for (int i=0;i<8;i++)
            {
                m_cAdcTestValues[i] = ftComm.m_cAdcTestValues[i];
            }

            // A new array is made on every call, sized to the byte count of the last receive. It
            // is a snapshot, so later traffic does not change it. Its length equals m_BytesToRx,
            // so 0 gives an empty array.
            testResult = new byte[ftComm.m_BytesToRx];
            for (int j = 0; j < testResult.Length; j++)
            {
                // Throws IndexOutOfRangeException if m_BytesToRx is larger than m_RxBuf.
                testResult[j] = ftComm.m_RxBuf[j];
            }

            return retVal;
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_CHUNK to a device
        /// </summary>
        /// <param name="EntityIndex">
        /// The index of the entity being sought after
        /// </param>
        /// <param name="pChunkHeader">
        /// The chunk header passed to the device
        /// </param>
        /// <returns>
        /// Returns true if successful
        /// </returns>
        public bool GetChunk(int EntityIndex, string pChunkHeader)
        {
            return(ftComm.GetChunk(EntityIndex, pChunkHeader));
        }

        /// <summary>
        /// Method to issue COMP_CMD_GET_PARAM to a device
        /// </summary>
        /// <param name="ParamUnitID">
        /// The unit ID of the parameter
        /// </param>
        /// <param name="ParamID">
        /// Which parameter is being gotten
        /// </param>
        /// <returns>
        /// Returns the data being fetched for the parameter
        /// </returns>
        public ulong GetParam(ushort ParamUnitID, ushort ParamID)
        {
            // Starts at 0, and the success flag from GetParam is not passed on, so a call that
            // does not write the value yields 0.
            ulong value=0;
            ftComm.GetParam(ParamUnitID, ParamID, ref value);
            return value;
        }

        /// <summary>
        /// Method to issue COMP_CMD_SET_PARAM to a device
        /// </summary>
        /// <param name="ParamUnitID">
        /// The unit number of the parameter
        /// </param>
        /// <param name="ParamID">
        /// Which parameter is being set
        /// </param>
        /// <param name="ParamValue">
        /// The parameter value to be sent to the device
        /// </param>
        /// <returns>
        /// Returns true upon successful COMP_CMD_SET_PARAM command
        /// </returns>
        public bool SetParam(ushort ParamUnitID, ushort ParamID, ulong ParamValue)
        {
            return(ftComm.SetParam(ParamUnitID, ParamID, ParamValue));
        }

        /// <summary>
        /// Method to send the transmit buffer and receive the reply
        /// </summary>
        public void sendAndReceive()
        {
            // Sends m_BytesToTx bytes from m_TxBuf and expects m_BytesToRx bytes back. Set both
            // counts and fill the buffer first with setTxByte, setTxSent and setRxSent.
            ftComm.SendAndReceive();
        }

        /// <summary>
        /// Method to return a byte from the transmit buffer
        /// </summary>
        /// <param name="index">
        /// The index of the byte to be returned
        /// </param>
        /// <returns>
        /// The byte at the specified location of the transmit buffer
        /// </returns>
        public byte getTxByte(int index)
        {
            // The index is not range-checked here; an out-of-range index throws
            // IndexOutOfRangeException from the array access.
            return (ftComm.m_TxBuf[index]);
        }
        
        /// <summary>
        /// Method to return a byte from the receive buffer
        /// </summary>
        /// <param name="index">
        /// The index of the byte to be returned
        /// </param>
        /// <returns>
        /// The byte at the specified location of the receive buffer
        /// </returns>
        public byte getRxByte(int index)
        {
            // This is the raw receive buffer. Its contents are only meaningful up to getRxSent()
            // after a transfer.
            return (ftComm.m_RxBuf[index]);
        }
        
        /// <summary>
        /// Method to determine the number of bytes to transmit
        /// </summary>
        /// <returns>
        /// The number of bytes in the transmit buffer
        /// </returns>
        public int getTxSent()
        {
            return (ftComm.m_BytesToTx);
        }

        /// <summary>
        /// Method to determine the number of bytes to receive
        /// </summary>
        /// <returns>
        /// The number of bytes in the receive buffer
        /// </returns>
        public int getRxSent()
        {
            return (ftComm.m_BytesToRx);
        }

        /// <summary>
        /// Method to set the number of bytes to transmit
        /// </summary>
        /// <param name="txs">
        /// The number of bytes to transmit
        /// </param>
        public void setTxSent(int txs)
        {
            // This only changes the count that FTCOMM will use; it does not check it against the
            // transmit buffer size.
            ftComm.m_BytesToTx=txs;
        }

        /// <summary>
        /// Method to set the number of bytes to receive
        /// </summary>
        /// <param name="rxs">
        /// The number of bytes to receive
        /// </param>
        public void setRxSent(int rxs)
        {
            // Setting the expected reply length too high can make a read wait until the read
            // timeout expires.
            ftComm.m_BytesToRx = rxs;
        }
        
        /// <summary>
        /// Method to set the timeout for reading from the com port
        /// </summary>
        /// <param name="t">
        /// The timeout (in milliseconds) to read from the port
        /// </param>
        public void setTimeout(int t)
        {
            // Writes FTCOMM's own timeout field. The Wrapper's m_ReadTimeOutConstant field is not
            // changed by this method.
            ftComm.m_ReadTimeOutConstant = t;
        }

        /// <summary>
        /// Method to set a byte in the tx buffer
        /// </summary>
        /// <param name="index">
        /// The index of the byte to be set
        /// </param>
        /// <param name="b">
        /// The byte to be set
        /// </param>
        public void setTxByte(int index, byte b)
        {
            // Changes the raw transmit buffer directly, so the change affects the next
            // sendAndReceive.
            ftComm.m_TxBuf[index] = b;
        }

        /// <summary>
        /// Method to set a byte in the rx buffer
        /// </summary>
        /// <param name="index">
        /// The index of the byte to be set
        /// </param>
        /// <param name="b">
        /// The byte to be set
        /// </param>
        public void setRxByte(int index, byte b)
        {
            // Changes the raw receive buffer, which the next receive or GetSelfTestResult copy
            // will read.
            ftComm.m_RxBuf[index] = b;
        }
    }
}
