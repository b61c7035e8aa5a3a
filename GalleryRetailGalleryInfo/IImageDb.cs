/*
 * Contract for an image store: lookup by id or bytes, saving, deleting, listing and Synch.
 */
namespace Gallery.Retail.GalleryInfo
{
public interface IImageDb
	{
        IImage FindImage(int id);
		
		void Synch();
		
		IImageInfo FindInfo(int id);
		
		IImageInfo FindInfo(byte[] binary);
		
		int SetImage(IImageInfo image);
				
		void DeleteImage(int id);
		
		IImageInfo[] Images();
	}
}
