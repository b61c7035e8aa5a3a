/*
 * Reads the NAME chunk of the slot given as data and turns it into a string. The chunk length
 * comes big-endian from received bytes 3 to 6, and the board ID then decides how the bytes are
 * read. Board 1 parses them as a DisplayNameChunk, board 0 uses them raw, and any other board
 * yields an empty string.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;
using Peldevel.Gallery.Devices.BinaryImage;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetImageNameCommand : DataTransferCommandD
	{
		public GetImageNameCommand(AuraDeviceD _device)
			: base(_device) { }
		protected override object FTCOMMWork()
		{
			deviceWrapper.GetChunk((int)data, "NAME");

			int dataSize = (deviceWrapper.getRxByte(3) << 24) | deviceWrapper.getRxByte(4) << 16 |
								deviceWrapper.getRxByte(5) << 8 | deviceWrapper.getRxByte(6);
			byte[] outputBuffer = getData(dataSize);

			deviceWrapper.GetBoardID(); //NEW Smoked LINE ONLY COMMAND
			uint boardType = deviceWrapper.m_BoardID;
			byte[] rdata = null;
			if (boardType == 0x01)
			{
				DisplayNameChunk imageName = new DisplayNameChunk();
				imageName.fill(outputBuffer);
				rdata = imageName.Data;
			}
			else if (boardType == 0x00)
			{
				rdata = outputBuffer;
			}
			else
			{
				rdata = new byte[0];
			}
			if (data == null)
			{
				return "";
			}
			if (rdata.Length == 0)
			{
				return "";
			}

			// The bytes are decoded as code page 1252 and converted to a .NET string.
			return new string(System.Text.Encoding.Unicode.GetChars(System.Text.Encoding.Convert(System.Text.Encoding.GetEncoding(1252), System.Text.Encoding.Unicode, rdata)));
		}
	}
}
