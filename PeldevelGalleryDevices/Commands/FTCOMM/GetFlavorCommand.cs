/*
 * Reads the packed product type and returns only its flavor byte as a Flavors value.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetFlavorCommand : FTCOMMCommandD
	{
		public GetFlavorCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			// For example, a product type of 0x12345678 gives flavor 0x34.
			deviceWrapper.GetProductType();
			// The flavor is byte 2 of the product type.
			return (Flavors)(byte)(deviceWrapper.m_ProductTypeGot >> 16);
		}
	}
}
