/*
 * Pairs one image's metadata with its raw bytes, both set at construction and exposed through
 * read-only IImage properties.
 */
using Gallery.Retail.GalleryInfo;

namespace Gallery.Retail.GalleryInfo
{
	public class GalleryImage: IImage
	{
		
		IImageInfo info;
		byte[] binary;
		
		public GalleryImage(IImageInfo _info, byte[] _binary)
		{
			info = _info;
			binary = _binary;
		}

		public byte[] Binary
		{
			get { return binary; }
		}
		
		public IImageInfo Info
		{
			get { return info; }
		}
	}
}
