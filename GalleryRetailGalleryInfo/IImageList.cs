/*
 * Contract for a titled, id-bearing list of image metadata addressed by slot number, with set,
 * move, insert, remove and delete operations.
 */
namespace Gallery.Retail.GalleryInfo
{	
	public interface IImageList
	{
		void SetImage(IImageInfo image, int slot);
		void MoveImage(int slotFrom, int slotTo);
		void InsertImage(IImageInfo image, int slot);
		void RemoveImage(int slot);
		void DeleteImage(int slot);
		int[] GetUsedSlots();
		string Title
		{
			get; set;
		}
		
		int Id
		{
			get;
		}
		
		IImageInfo this[int index]
		{
			get; set;
		}
		
		int MaxSlot
		{
			get;
		}
	}
}
