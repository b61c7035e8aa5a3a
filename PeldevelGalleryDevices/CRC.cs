/*
 * Computes a 16-bit CRC four bits at a time from two 16-entry tables, holding the running value in
 * static fields: call Crc16Init, then Crc16Update for each byte, then Crc16GetValue; because the
 * state is shared, two computations must not be interleaved.
 */
#region Using Directives

#endregion Using Directives

namespace Peldevel.Gallery.Devices
{
	public class Crc
	{
		#region Crc
		private static byte[] cCrc16LookupHigh ={0x0, 0x10, 0x20, 0x30, 0x40, 0x50, 0x60, 0x70,
				 								 0x81,0x91,0xA1,0xB1,0xC1,0xD1,0xE1,0xF1 } ;
		private static byte[] cCrc16LookupLow ={0x0, 0x21, 0x42, 0x63, 0x84, 0xA5, 0xC6, 0xE7,
				                                0x8, 0x29, 0x4A, 0x6B, 0x8C, 0xAD, 0xCE, 0xEF};
		private static byte giCrc16High;
		private static byte giCrc16Low;
		#endregion Crc

		#region Public Methods
		static public void Crc16Init() 
		{
			giCrc16High = 0xFF;
			giCrc16Low = 0xFF;
		}

		static public void Crc16Update4Bits(byte val)
		{
			// The CRC's top nibble XOR the input nibble selects the table entry, so val must be
			// below 16; from Init, Crc16Update(0x00) gives 0x0E1F after its first nibble, then
			// 0xE1F0.
			byte uc = (byte)(giCrc16High >> 4);
			uc ^= val;
			giCrc16High = (byte)((giCrc16High << 4) | (giCrc16Low >> 4));
			giCrc16Low <<= 4;
			giCrc16High ^= cCrc16LookupHigh[uc];
			giCrc16Low ^= cCrc16LookupLow[uc];
		}

		static public void Crc16Update(byte val)
		{
			Crc16Update4Bits((byte)(val >> 4));
			Crc16Update4Bits((byte)(val & 0x0F));
		}

		static public ushort Crc16GetValue()
		{
			return (ushort)((giCrc16High << 8) + giCrc16Low );
		}
		#endregion Public Methods
	}
}
