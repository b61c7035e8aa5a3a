/*
 * Reads the product type word and returns its top byte as a Models value. For example, 0x05xxxxxx
 * gives model 5.
 */
using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class GetModelCommand : FTCOMMCommandD
	{
		public GetModelCommand(AuraDeviceD _device) : base(
			_device) {
		}
		protected override object FTCOMMWork() {
			deviceWrapper.GetProductType();
			return (Models)(byte)(deviceWrapper.m_ProductTypeGot >> 24);
		}
	}
}
