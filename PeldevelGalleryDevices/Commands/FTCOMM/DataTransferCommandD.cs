/*
 * Serves as the base for commands that move bulk data over the wrapper in page-sized pieces.
 * getData reads a given byte count in chunks of at most Wrapper.pageSize, and sendData writes a
 * buffer the same way. getChecksum runs a CRC16 over a buffer, so subclasses can close a transfer
 * with it. logTxRx writes the wrapper's last sent and received bytes to the console as hex.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public abstract class DataTransferCommandD : FTCOMMCommandD
	{
		public DataTransferCommandD(
			AuraDeviceD _device) : base(
			_device) {
		}

		protected virtual byte[] getData(int dataSize) {
			byte[] outputBuffer = new byte[dataSize];

			// Each pass reads the smaller of the remaining count and pageSize. For example, if
			// pageSize were 256, 600 bytes would be read as 256, 256 and 88. A dataSize of 0
			// returns an empty array without reading anything.
			for (int i = 0; i < dataSize; )
			{
				//Get available length of transferring data:
				int length = (dataSize - i) < Wrapper.pageSize ? (dataSize - i) : Wrapper.pageSize;
				byte[] imageBuffer = new byte[length];
				deviceWrapper.GetByte(ref imageBuffer, length);

				//Copy Data into outputBuffer:
				for (int j = 0; j < length; j++)
				{
					outputBuffer[i + j] = imageBuffer[j];
				}

				i += length;//Increasing processed bytes of downloading data
			}

			return outputBuffer;
		}
		protected virtual void sendData(byte[] bdata) {
			//Transfer length:
			int transferLength = bdata.Length;
			int i = 0;
			// Uses the same chunking as getData, copying each slice out of bdata before it is
			// sent. An empty array sends nothing.
			while (i < transferLength)
			{
				//Get available length of transferring data:
				int length = (transferLength - i) < Wrapper.pageSize ? (transferLength - i) : Wrapper.pageSize;
				byte[] buffers = new byte[length];
				int n = 0;
				for (int j = i; j < i + length; j++)
				{
					buffers[n] = bdata[j];
					n++;
				}

				deviceWrapper.SendByte(ref buffers, length);
				i += length;
			}
		}
		protected virtual ushort getChecksum(byte[] data)
		{
			int dataLenth = data.Length;
			// The CRC is reset before the bytes are fed in, so the returned value covers only this
			// buffer.
			Crc.Crc16Init();

			for (int i = 0; i < dataLenth; i++)
			{
				Crc.Crc16Update(data[i]);
			}
			return Crc.Crc16GetValue();
		}
		protected void logTxRx()
		{
			for (int i = 0; i < deviceWrapper.getTxSent(); i++)
			{
				System.Console.Write(deviceWrapper.getTxByte(i).ToString("X2")+" ");
			}
			for (int i = 0; i < deviceWrapper.getRxSent(); i++)
			{
				System.Console.Write(deviceWrapper.getRxByte(i).ToString("X2")+" ");
			}
		}
	}
}
