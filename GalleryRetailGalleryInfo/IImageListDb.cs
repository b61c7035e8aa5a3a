/*
 * Contract for creating, updating, deleting and listing image lists, and fetching a list's
 * binaries.
 */
using System.Collections;

namespace Gallery.Retail.GalleryInfo
{
	public interface IImageListDb
	{
		IImageList NewList();
		IImageList UpdateList(IImageList list);
		void DeleteList(IImageList list);
		IImageList[] Lists();
		ArrayList GetBinaries(IImageList list);
	}
}
