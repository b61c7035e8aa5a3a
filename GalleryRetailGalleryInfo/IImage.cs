/*
 * Contract for an image exposing its raw bytes alongside its metadata.
 */
namespace Gallery.Retail.GalleryInfo
{
	public interface IImage
	{
		byte[] Binary
		{
			get;
		}
		
		IImageInfo Info
		{
			get;
		}
	}
}
