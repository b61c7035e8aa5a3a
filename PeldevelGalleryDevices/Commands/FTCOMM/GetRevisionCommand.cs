/*
 * Reads the packed product type and returns its low 16 bits as a two-character ASCII revision
 * string, ignoring model and flavor.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetRevisionCommand : FTCOMMCommandD
	{
		public GetRevisionCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetProductType();
			uint dwModelType = deviceWrapper.m_ProductTypeGot;

			byte[] rev = new byte[2];
			// The low 16 bits hold two ASCII characters. For example, 0x4132 gives "A2".
			rev[0] = (byte)((dwModelType & 0x0000FF00) >> 8);
			// The higher byte becomes the first character, so the string keeps the packed order.
			rev[1] = (byte)(dwModelType & 0x000000FF);
			// ASCII decoding turns any byte above 0x7F into a question mark.
			System.Text.Decoder decoder = System.Text.Encoding.ASCII.GetDecoder();

			char[] chars = new char[2];
			decoder.GetChars(rev, 0, 2, chars, 0);

			return new string(chars);
		}
	}
}
