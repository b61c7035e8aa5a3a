/*
 * Holds a payload of at most 277 bytes (280 minus the 3-byte header) and can return it with three
 * leading zero bytes.
 */
using System;
using System.Collections.Generic;

namespace Peldevel.Gallery.Devices
{
	public class Packet
	{
		protected byte[] data;
		//packet size 280
		private static int packetSize = 280;
		private static int headerSize = 3;

		/// <summary>
		/// Longer input is truncated: 300 bytes keep the first 277, while a 10-byte input is copied
		/// whole.
		/// </summary>
		public Packet(byte[] _data)
		{
			if (_data.Length >= (packetSize - headerSize))
			{
				data = new byte[packetSize - headerSize];
				for (int i = 0; i < (packetSize - headerSize); i++)
				{
					data[i] = _data[i];
				}
			}
			else
			{
				data = new byte[_data.Length];
				_data.CopyTo(data, 0);
			}
		}

		/// <summary>
		/// A 10-byte payload yields 13 bytes: three zeros, then the payload.
		/// </summary>
		public byte[] padded()
		{
			byte[] returnData = new byte[data.Length + headerSize];
			//Add our 3 leading byte zeros
			for (int i = 0; i < headerSize; i++)
				returnData[i] = 0;
			//Add the rest of the data, which would begin at offset 3
			for (int i = headerSize; i < returnData.Length; i++)
				returnData[i] = data[i - headerSize];

			return returnData;
		}

		public byte[] unPadded()
		{
			return data;
		}

		public int paddedSize()
		{
			return data.Length + headerSize;
		}

		public int unPaddedSize()
		{
			return data.Length;
		}
	}
}
