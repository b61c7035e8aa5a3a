/*
 * Downloads one preset slot, given as a uint or an int, and parses it with the device's preset
 * schema into a PresetInstance tagged with that position.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;
using Peldevel.Gallery.Devices.BinaryImage;
using Peldevel.Gallery.Devices.Parameters;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetPresetsCommand : DataTransferCommandD
	{	
		public GetPresetsCommand(AuraDeviceD _device) : base(
			_device) {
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
			deviceWrapper.ProgramGetInit(position);
			int dataSize = 0;

			byte[] outputBuffer;

			//Get downloading data size(except header and crc):
			dataSize = (deviceWrapper.getRxByte(5) << 8) | deviceWrapper.getRxByte(6);
			outputBuffer = getData(dataSize);

			//Sending CRC16 checksum:
			deviceWrapper.ProgramGetTerm(getChecksum(outputBuffer));

			return new PresetInstance(outputBuffer, device.presetSchema){Position = position};
		}
    }
}
