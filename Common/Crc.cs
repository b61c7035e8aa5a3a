/*
 * Computes a 16-bit CRC four bits at a time, high nibble first, in two static register bytes that
 * Crc16Init resets to 0xFFFF. CrcFromBytes runs the whole init, update and read sequence itself.
 * Separate calls must follow that same order, since every call shares one register.
 */
namespace Common {
	public class Crc {
		public Crc() {
		}
		#region NonStatic
		#endregion
		#region Static
		static byte[] cCrc16LookupHigh={0x00,0x10,0x20,0x30,0x40,0x50,0x60,0x70,
																		0x81,0x91,0xa1,0xb1,0xc1,0xd1,0xe1,0xf1 };
		static byte[] cCrc16LookupLow={0x00,0x21,0x42,0x63,0x84,0xa5,0xc6,0xe7,
																	 0x08,0x29,0x4a,0x6b,0x8c,0xad,0xce,0xef};
		static byte giCrc16High;
		static byte giCrc16Low;
		static public void Crc16Init() {
			//return the modbus default
			giCrc16High=0xff;
			giCrc16Low=0xff;

		}
		// update a nibble into CRC

		static public void Crc16Update4Bits(byte val) {
			byte temp;
			// temp is the register's top nibble XOR the input. val must be 0 to 15 or the table
			// index goes out of range, and Crc16Update always passes nibbles.
			temp=(byte)(giCrc16High>>4);
			temp=(byte)(temp^val);

			giCrc16High=(byte)((giCrc16High<<4)|(giCrc16Low>>4));
			giCrc16Low=(byte)(giCrc16Low<<4);
			giCrc16High=(byte)(giCrc16High^cCrc16LookupHigh[temp]);
			giCrc16Low=(byte)(giCrc16Low^cCrc16LookupLow[temp]);

		}


		static public void Crc16Update(byte val) {
			Crc16Update4Bits((byte)(val>>4));
			Crc16Update4Bits((byte)(val&0xF));
		}


		static public ushort Crc16GetValue() {
			return (ushort)((giCrc16High*256)+giCrc16Low);
		}

		static public ushort CrcFromBytes(byte[] val) {
			Crc16Init();

			// An empty array returns 0xFFFF, and a null array throws.
			for(int i=0;i<val.Length;i++) {
				Crc16Update(val[i]);
			}

			return Crc16GetValue();
		}


		#endregion

	}
}
