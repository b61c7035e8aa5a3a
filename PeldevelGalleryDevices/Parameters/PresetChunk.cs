/*
 * A BinaryChunkD holding whatever header and data it is given.
 */
namespace Peldevel.Gallery.Devices.Parameters
{
	public class PresetChunk:BinaryChunkD
	{
		public PresetChunk()
		{

		}

		public PresetChunk(string header, byte[] _data)
		{
			data = _data;
			this.header = header;
		}
	}
}
