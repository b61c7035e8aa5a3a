/*
 * Downloads every image slot, from 0 to the device's MaxImages minus one, in a single port
 * session, and returns them as an array indexed by slot. Each slot is started with ImageGetInit,
 * and its size is read big-endian from received bytes 5 and 6. Its pages are then read, and the
 * CRC16 is sent back.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;
using Peldevel.Gallery.Devices.BinaryImage;
namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetImagesCommand : DataTransferCommandD //FTCOMM: Get_Captain_Image_RX & RX_CRC_From_Device_Chk
	{
		public GetImagesCommand(AuraDeviceD _device) : base(_device)
        {
		}
		protected override object FTCOMMWork()
		{
			try
			{

				//Get available max size:
				BinaryImage.BinaryImageD[] outputBuffers = new BinaryImage.CaperBinaryImage[device.MaxImages];

        log("getting "+outputBuffers.Length+" images");

				for (int i = 0; i < outputBuffers.Length; i++)
				{
					deviceWrapper.ImageGetInit(i);
					deviceWrapper.getRxByte(5);
					deviceWrapper.getRxByte(6);
					//Get downloading data size(except header and crc):
					int dataSize = (deviceWrapper.getRxByte(5) << 8) | deviceWrapper.getRxByte(6);
					
					// 65535 marks an empty slot, which stays null, as GetImageCommand returns.
					if (dataSize == ushort.MaxValue)
						continue;
					byte[] outputBuffer = getData(dataSize);

					//Sending CRC16 checksum:
					deviceWrapper.ImageGetTerm(getChecksum(outputBuffer));
					outputBuffers[i] = new BinaryImage.CaperBinaryImage(outputBuffer);

					outputBuffers[i].Position = i;

          log("Got image "+i);
        
					// A 50 ms pause follows each downloaded slot before the next one starts.
					// Skipped empty slots get no pause.
					System.Threading.Thread.Sleep(50);

				}
				return outputBuffers;

			}
			catch (Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				// Errors are printed and then wrapped, so one failed slot discards every slot read
				// so far.
				throw new AuraDeviceException(e);
			}
		}
	}
}
