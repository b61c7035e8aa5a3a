using System.IO;
using Peldevel.Gallery.Devices;

namespace Peldevel.Gallery.Devices
{
	/// <summary>
	/// Computes a 28-bit identifier for a file or buffer. The modulus and the failure value are
	/// held in static fields.
	/// </summary>
	public class Checksum
	{
        #region Members
        private static ulong crc=0x0FFFFFFF;
        private static ulong fail = 0;
        #endregion Members

		#region Non-Accessors
		/// <summary>
		/// Feeds the bits of the buffer, most significant first, into a value
		/// that is kept reduced modulo 0x0FFFFFFF, and returns that value.
		/// </summary>
		/// <returns></returns>
		static public ulong getBytesId(byte[] buffer)
		{
			byte byteLocal=0;
			int shiftLocal=(sizeof(byte)*8);

			bool eof=false;
			byte byteSeed=0;
			bool bBreak=false;

			int i=0, xor;
			ulong buf=0;

			// An empty buffer throws at this line; getId guards against that case, but direct
			// callers of getBytesId must not pass an empty array.
			byteSeed = buffer[i++];
			do {
				if ( shiftLocal < (sizeof(byte)*8-1) ) // check for first bit
				{
					if ( shiftLocal == (sizeof(byte)*8-2) && eof )
						bBreak=true;
					shiftLocal++;
					xor = ((byteLocal <<= 1) & 0x80) != 0? 1: 0;
				}
				else if (!eof)
				{
					shiftLocal=0;
					byteLocal=byteSeed;
					if ( i == buffer.Length )
						eof=true;
					else
						byteSeed = buffer[i++];
					xor = ((byteLocal & 0x80) != 0) ? 1 : 0;
				}
				else
					xor = 0;

				buf = (buf << 1) + (ulong)xor;

				// Keeps buf below 0x0FFFFFFF after every shifted-in bit, so the ulong never
				// overflows.
				while ( buf >= crc )
					buf -= crc;

				// The loop ends a few zero bits after the last input byte.
				if (bBreak)
					break;

			} while( true );

			return buf;
		}

		/// <summary>
		///  generates a 28 bit binary CRC of the file.
		///	 when an error occurs, a value of zero is returned.
		/// </summary>
		/// <param name="path"></param>
		/// <returns></returns>
		static public ulong getId(string path)
		{
			byte[] buf;

			try
			{
				using (var fs = new FileStream(path, FileMode.Open, FileAccess.Read))
				{
					using ( BinaryReader reader = new BinaryReader(fs) )
					{
						// The cast to int limits the file size to what fits in an int.
						buf = reader.ReadBytes((int)fs.Length);
					}
				}
			}
            catch (IOException)
            {
                return fail;
            }
            
            if ( buf.Length < 1 )
			{
				return fail;
			}

			return getBytesId(buf);
		}
		#endregion Non-Accessors
	}
}
