/*
 * Runs a set of checks against an AuraDeviceD when constructed and caches each pass/fail result in
 * a field. Each check creates a device command and executes it. getErrorCode folds the cached
 * flags into a bit field: barcode 0x01, sound engine 0x02, motherboard 0x04, self test 0x08,
 * writeable 0x10 and lock 0x20. A mask filters which bits are reported, and getErrorMessage turns
 * such a code into text. checkBarcode reruns only the barcode check, using the stored device.
 * Device exceptions not caught inside a check propagate out of the constructor.
 */
using System;

namespace Peldevel.Gallery.Devices
{
	public class GetQuickTestResults
	{
		bool barcodeTestPass;
		bool soundEngineTestPass;
		bool motherBoardTestPass;
		bool selfTestPass;
		bool isWriteableTestPass;
		bool isLocked;
		string strBarcode;
		/// <summary>
		/// Kept so checkBarcode can query the same device after construction.
		/// </summary>
		AuraDeviceD _device;
		public GetQuickTestResults(AuraDeviceD device, string barcode)
		{
			barcodeTestPass = DoBarcodeTest(device, barcode);
			soundEngineTestPass = DoSoundEngineTest(device);
			motherBoardTestPass = DoMotherBoardTest(device);
			selfTestPass = DoSelfTest(device);
            isWriteableTestPass = DoIsWriteableTest(device);
			isLocked = DoGetLockBit(device);
			_device = device;
		}

		/// <summary>
		/// Skips the barcode query and records the barcode as failed until checkBarcode is called,
		/// so an unmasked 0x01 bit is reported until then.
		/// </summary>
		public GetQuickTestResults(AuraDeviceD device)
		{
			soundEngineTestPass = DoSoundEngineTest(device);
			motherBoardTestPass = DoMotherBoardTest(device);
			selfTestPass = DoSelfTest(device);
			isWriteableTestPass = DoIsWriteableTest(device);
			isLocked = DoGetLockBit(device);
			barcodeTestPass = false;
			_device = device;
        }
		
		public void checkBarcode(string barcode)
		{
			barcodeTestPass = DoBarcodeTest(_device, barcode);
		}

		/// <summary>
		/// Bits 0x04 and 0x08 are read as a pair to choose one of three messages; bit 0x20 has no
		/// text. For example, 0x0C gives "Error Code: 12:  Motherboard Failed the self test". A
		/// code of 0x20 returns only the prefix, because only a code of zero adds the passed text.
		/// </summary>
		public string getErrorMessage(int code)
		{
			string returnString = "Error Code: " + code.ToString() + ":  ";

            if ((code & 0x04) == 4 && (code & 0x08) == 8)
			{
                returnString += "Motherboard Failed the self test\r\n";
			}
            if ((code & 0x04) == 4 && (code & 0x08) != 8)
			{
                returnString += "Test result is not stored correctly in the device via USB.  Please re-do the self-test\r\n";
			}
            if ((code & 0x04) != 4 && (code & 0x08) == 8)
			{
                returnString += "The unit failed the latest test or the latest test was not complete.  Please re-do and complete the test or reject the unit.\r\n";
			}
            if ((code & 0x01) == 1)
			{
                returnString += "The barcode entered does not match the barcode the device was set to.\r\n";
			}
            if ((code & 0x02) == 2)
			{
                returnString += "The SoundEngine test has not been passed\r\n";
			}
            if ((code & 0x10) == 16)
			{
                returnString += "The device has not been initialized properly.  Please re-do the self test.\r\n";
			}

            if (code == 0x00)
			{
				returnString += "No error code, device passed";
			}

			return returnString;
		}

		/// <summary>
		/// Each failed check adds its bit only if the mask also has that bit; the bits are
		/// distinct, so the sum acts as OR. For example, a failed sound engine on a locked device
		/// gives 0x22 with mask 0x3F but 0x02 with lockBit 0x1F.
		/// </summary>
		public int getErrorCode(int mask)
		{
			int returnCode = 0x00;

			if (!barcodeTestPass)
			{
                returnCode += (mask & 0x01);
			}
			if (!soundEngineTestPass)
			{
                returnCode += (mask & 0x02);
			}
			if (!motherBoardTestPass)
			{
                returnCode += (mask & 0x04);
			}
			if (!selfTestPass)
			{
                returnCode += (mask & 0x08);
			}
			if (!isWriteableTestPass)
			{
                returnCode += (mask & 0x10);
			}
			if (isLocked)
			{
                returnCode += (mask & 0x20);
			}

			return returnCode;
		}

		public int getErrorCode()
		{
			return getErrorCode((int)GetQuickTestResults.maskCodes.all);
		}

		public int getErrorCodeMaskLock()
		{
			return getErrorCode((int)GetQuickTestResults.maskCodes.lockBit);
		}
		
		/// <summary>
		/// Apart from all, each mask is 0x3F with one check's bit cleared: barcode clears 0x01,
		/// lockBit 0x20, isWriteable 0x10, selfTest 0x08, motherBoard 0x04, soundEngine 0x02.
		/// </summary>
		public enum maskCodes {all=0x3F, barcode=0x3E, lockBit=0x1F, isWriteable= 0x2F, selfTest = 0x37, motherBoard = 0x3B, soundEngine = 0x3D};



		/// <summary>
		/// Stores the barcode read from the device in strBarcode and compares it with string
		/// equality; an AuraDeviceException counts as a failure.
		/// </summary>
		bool DoBarcodeTest(AuraDeviceD device, string barcode)
		{
			bool testState = false;

			try
			{
				strBarcode = device.createCommand(AuraCommand.GetBarcode).execute().ToString();
				testState = (strBarcode == barcode);
			}
			catch (AuraDeviceException)
			{
				testState = false;
			}

			return testState;
		}



		/// <summary>
		/// The execute result is cast to bool, and any exception is rethrown to the constructor's
		/// caller; the motherboard and lock-bit checks work the same way.
		/// </summary>
		bool DoSoundEngineTest(AuraDeviceD device)
		{
			try
			{
				return (bool)(device.createCommand(AuraCommand.GetSoundEnginePassed).execute());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		protected bool DoMotherBoardTest(AuraDeviceD device)
		{
			try
			{
				return (bool)(device.createCommand(AuraCommand.GetMotherboardPassed).execute());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// A device that lacks GetSelfTestResult, such as ViperAura, which removes it, counts as
		/// passing; an AuraDeviceException counts as failing.
		/// </summary>
		protected bool DoSelfTest(AuraDeviceD device)
		{
            try
            {
                if (!device.hasCommand(AuraCommand.GetSelfTestResult))
                {
                    return true;
                }
                else
                {
                    return ((SelfTestResult)device.createCommand(AuraCommand.GetSelfTestResult).execute()).passed;
                }
            }
            catch (AuraDeviceException)
            {
                return false;
            }
		}

		/// <summary>
		/// Passes only when bits 0x3E are all set in the returned byte, and bit 0 is ignored: 0x3E
		/// and 0x3F pass, 0x3C fails.
		/// </summary>
		protected bool DoIsWriteableTest(AuraDeviceD device)
		{
            return ((((byte)(device.createCommand(AuraCommand.GetIsWriteable).execute())) & 0x3E) == 0x3E);
		}

		protected bool DoGetLockBit(AuraDeviceD device)
		{
			try
			{
				return (bool)(device.createCommand(AuraCommand.GetLockBit).execute());
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		public bool getMotherBoardTestResult()
		{
			return motherBoardTestPass;
		}

		public bool getBarcodeTestResult()
		{
			return barcodeTestPass;
		}

		public bool getSoundEngineTestResult()
		{
			return soundEngineTestPass;
		}

		public bool getSelfTestResult()
		{
			return selfTestPass;
		}

		public bool getIsWriteableTestResult()
		{
			return isWriteableTestPass;
		}

		public bool getLockBit()
		{
			return isLocked;
		}




	}
}
