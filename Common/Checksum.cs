/*
 * Derives a numeric id from a byte buffer or from a whole file's contents. getId reads the file
 * and passes its bytes to getBytesId. getBytesId feeds every bit, most significant first, into a
 * running value that it keeps below crc.
 */
using System.IO;
using System.Windows;

namespace Common {
	/// <summary>
	/// Class Checksum
	/// </summary>
	public class Checksum {
		public Checksum() {
		}
		#region NonStatic
		#endregion
		#region Static
		private const ulong crc=0xfffffff;
		internal static ulong fail=0;
		public static ulong getBytesId(byte[] buffer) {
			//
			// See if our buffer has any bytes
			//
			if (buffer==null||buffer.Length==0) {
				return 0;
			}
			//
			// Define our variables
			//
			byte hold=0;
			int shift=8;
			bool endOfBuff=false;
			byte data=0;
			bool doXor=false;
			int position=0;
			ulong checksum=0;
			data=buffer[position++];
			// Each pass shifts in one bit. Loading a byte takes its top bit, and the next seven
			// passes shift hold left to take the rest. On the last byte, the pass with shift 6
			// sets doXor, so exactly eight bits are read per byte. For example, {0x01} gives 1.
			while (true) {
				byte dataBit;
				if (shift<7) {
					if (shift==6&&endOfBuff)
						doXor=true;
					dataBit=((hold=(byte)(hold<<1))&0x80)!=0 ? (byte)1 : (byte)0;
					shift++;
				}
				else {
					if (!endOfBuff) {
						shift=0;
						hold=data;
						if (position==buffer.Length) {
							endOfBuff=true;
						}
						else {
							data=buffer[position++];
						}
						dataBit=((hold&0x80)==0 ? (byte)0 : (byte)1);
					}
					else {
						dataBit=0;
					}
				}
				checksum=(checksum<<1)+dataBit;
				// checksum was below crc before this step, so doubling it and adding one stays
				// under twice crc, and one subtraction keeps it in range.
				if (checksum>=crc)
					checksum-=crc;
				if (doXor)
					break;
			}
			return checksum;
		}
		public static ulong getId(string path) {
			byte[] buf;
			try {
				using (FileStream strm=new FileStream(path,FileMode.Open,FileAccess.Read)) {
					using (BinaryReader rdr=new BinaryReader(strm)) {
						buf=rdr.ReadBytes((int)(strm.Length));
					}
				}
			}
			catch (IOException) {
				// Read failures and empty files both return fail, which starts at 0, the same
				// result an empty buffer gives.
				return Checksum.fail;
			}
			if (buf.Length<1)
				return Checksum.fail;
			return getBytesId(buf);
		}
		#endregion
	}
}
