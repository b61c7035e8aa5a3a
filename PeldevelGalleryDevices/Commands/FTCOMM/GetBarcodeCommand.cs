/*
 * Builds an AuraBarcode from two device reads. The serial number supplies the two product number
 * fields, and the product type word supplies the model, flavor and revision.
 */
using FTCOMM_Wrapper;
using Peldevel.Gallery.Devices.Barcodes;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetBarcodeCommand : FTCOMMCommandD
	{
		public GetBarcodeCommand(AuraDeviceD _device) : 
			base(_device)
		{
		}
		protected override object FTCOMMWork() {
			//All fields from protocol: see Firmware Command protocol 5.6.8
			deviceWrapper.GetSerialNo();
			// Only the low 24 bits of the serial number are kept. For example, 0x12345678 gives
			// fields 0x0034 and 0x5678. A product type of 0x0102ABCD gives model 1, flavor 2 and
			// rev {0xAB, 0xCD}.
			uint productNumber = deviceWrapper.m_SerialNoGot & 0x00FFFFFF;

			deviceWrapper.GetProductType();      //Get Model/Flavor/Rev
			uint dwModelType = deviceWrapper.m_ProductTypeGot;
			short revision = (short)(dwModelType & 0x0000FFFF);
			byte[] rev = new byte[2];
			rev[0] = (byte)((revision & 0xFF00) >> 8);
			rev[1] = (byte)(revision & 0x00FF);

			return new AuraBarcode(
				(Models)(byte)(dwModelType >> 24),
				(Flavors)(byte)(dwModelType >> 16),
				rev,
				(ushort)((productNumber & 0xFFFF0000) >> 16),
				(ushort)(productNumber & 0x0000FFFF));
		}
	}
}
