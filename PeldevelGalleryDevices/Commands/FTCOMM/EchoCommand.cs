/*
 * Sends the command's byte array to the device in page-sized packets through the wrapper's echo
 * call. It gathers each reply into a buffer of the same length and returns that buffer. Any
 * failure during the exchange is rethrown as an AuraDeviceException.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class EchoCommand : FTCOMMCommandD
	{
		public EchoCommand(
			AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			byte[] bdata = (byte[]) data;
			
			#region Calculate packet:

			//Each maximum length:
			int dataSizeCount = Wrapper.pageSize;
			int dataLength = bdata.Length;

			//Packet count: (divides 264 bytes each maximum)
			int packetCount;
			// The packet count rounds up. For example, with a page of 256, 600 bytes give 2 full
			// packets plus 1 partial one.
			if (dataLength % dataSizeCount == 0)
			{
				packetCount = dataLength / dataSizeCount;
			}
			else
			{
				packetCount = dataLength / dataSizeCount + 1;
			}

			#endregion

			//Divoide and echo:
			byte[] readData = new byte[dataLength];
			int k=0;			
			try
			{
				for (int i = 0; i < packetCount; i++)
				{
					int size = Math.Min(dataSizeCount, dataLength - i * dataSizeCount);
					byte[] buffer = new byte[size];
					int offset = 0;
					for (int j = k; j < k + size; j++)
					{
						buffer[offset] = bdata[j];
						offset++;
					}

					k += size;

					deviceWrapper.Echo(ref buffer, size);

					#region Reading data

					for (int j = 0; j < size; j++)
					{
						// Each reply's payload is read from received byte 3 onward and placed at
						// that packet's offset in readData.
						readData[(j)+(i * dataSizeCount)] = deviceWrapper.getRxByte(j+3);
					}

					#endregion
				}
			}
			catch(Exception e)
			{
				throw new AuraDeviceException(e);
			}
			return readData;
		}
	}
}
