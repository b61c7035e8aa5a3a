/*
 * Downloads one image slot from the device. It accepts the slot as either a uint or an int, starts
 * the transfer, and reads the announced byte count page by page. It ends the exchange by sending
 * back the CRC16 of the bytes it received.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;
using Peldevel.Gallery.Devices.BinaryImage;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetImageCommand : DataTransferCommandD //FTCOMM: Get_Captain_Image_RX & RX_CRC_From_Device_Chk
	{
		public GetImageCommand(AuraDeviceD _device) : base(_device)
        {
		}
		protected override object FTCOMMWork()
		{
			int position;
			if (data.GetType() == typeof(uint))
			{
				position = (int)((uint)data);
			}
			else
			{
				position = (int) data;
			}
			deviceWrapper.GetChunk(position, "NAME");
			deviceWrapper.ImageGetInit(position);
			int dataSize = 0;
			//firmware error fix, 65535 is invalid image

			byte[] outputBuffer;

			//Get downloading data size(except header and crc):
			dataSize = (deviceWrapper.getRxByte(5) << 8) | deviceWrapper.getRxByte(6);
			if (dataSize == ushort.MaxValue)
			    return null;
			outputBuffer = getData(dataSize);

			//Sending CRC16 checksum:
			deviceWrapper.ImageGetTerm(getChecksum(outputBuffer));		
			return new CaperBinaryImage(outputBuffer){Position = position};
		}
    }
}
