/*
 * Asks the device for a checksum over a span of image slots and returns it. It throws when the
 * wrapper returns its error value.
 */
using System;

using FTCOMM_Wrapper;
using static Peldevel.Gallery.Devices.Barcodes.Codes;

namespace Peldevel.Gallery.Devices.Commands.FTCOMM
{
	public class ImageChecksumCommand : FTCOMMCommandD
	{
		public class ImageSpan
		{
			public ushort _start;
			public ushort _end;
			public ImageSpan(ushort start, ushort end)
			{
				_start = start;
				_end = end;
			}
		}

		public ImageChecksumCommand(AuraDeviceD _device) : base(_device)
		{
		}

		protected override object FTCOMMWork() {
			ImageSpan limits;
			if (data != null && (data.GetType() == typeof(ImageSpan)))
			{
				limits = (ImageSpan)data;
			}
			else
			{
				// With no ImageSpan given, the span covers every slot, so MaxImages 64 gives 0 to
				// 63. Convert throws if MaxImages is 0.
				limits = new ImageSpan(0,Convert.ToUInt16(device.MaxImages - 1));
			}
			log("calculating checksum["+limits._start+","+limits._end+"]");
			uint checksum = deviceWrapper.ImageChecksum(limits._start,limits._end);
			if (checksum == Wrapper.CHECKSUM_ERROR)
			{
				throw new AuraDeviceException(" Checksum failed. ");
			}
			return checksum;
		}
	}
}
