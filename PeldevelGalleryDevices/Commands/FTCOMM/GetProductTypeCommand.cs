/*
 * Reads the device's product type and returns the whole packed word, with model, flavor and
 * revision left unsplit.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetProductTypeCommand : FTCOMMCommandD
	{
		public GetProductTypeCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetProductType();
			return deviceWrapper.m_ProductTypeGot;
		}
	}
}
