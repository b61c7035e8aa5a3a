/*
 * Keeps a titled, ordered list of image metadata addressed by slot, where an empty slot holds
 * null. Writes past the end first pad with nulls through extendList, and reads past the end return
 * null. DeleteImage blanks a slot in place, while RemoveImage and MoveImage shift later items.
 */
using System;
using System.Collections;

namespace Gallery.Retail.GalleryInfo
{	
	public class GalleryImageList: IImageList
	{
		private ArrayList images;
		private string title;
		private int id;

		public GalleryImageList(int _id, string _title)
		{
			images = new ArrayList();
			title = _title;
			id = _id;
		}
		
		
		public IImageInfo GetImage(int slot)
		{
			if (images.Count > slot) {
				return (IImageInfo)images[slot];
			} else {
				return null;
			}
		}
		
		/// <summary>
		/// Pads first so slotTo is a valid index, then takes the item out of slotFrom and inserts it
		/// at slotTo.
		/// </summary>
		public void MoveImage(int slotFrom, int slotTo)
		{
			// Example: moving slot 0 to 5 in [a, b] pads to six items, removes a, then inserts it
			// at 5, giving [b, null, null, null, null, a].
			extendList(slotTo);
			IImageInfo copyObject = (IImageInfo)images[slotFrom];
			images.RemoveAt(slotFrom);
			images.Insert(slotTo, copyObject);
		}
		
		public void SetImage(IImageInfo image, int slot)
		{
			extendList(slot);
			images[slot] = image;	
		}
		
		public void DeleteImage(int slot)
		{
			if (slot < images.Count) {
				images[slot] = null;
			}
		}
		
		public int[] GetUsedSlots()
		{
			ArrayList temp = new ArrayList();
			for (int i = 0; i < images.Count; i++) {
				if (images[i] != null) {
					temp.Add(i);
				}
			}
			temp.Sort();
			return (int[])temp.ToArray(typeof(int));
		}
			
		
		public int Id
		{
			get { return id; }
		}
		
		public string Title
		{
			get { return title; }
			set { title = value; }
		}	
		
		public IImageInfo this[int slot]
		{
			get { return GetImage(slot); }
			set { SetImage(value, slot); }
		}
		
		public int MaxSlot
		{
			get {
				int[] indices = this.GetUsedSlots();
				if (indices.Length == 0) {
					// No non-null slot gives -1.
					return -1;
				}
				return indices[indices.Length -1];
			}
		}
		
		public void InsertImage(IImageInfo image, int slot)
		{
			// Inserting at 3 in an empty list pads to four nulls, then inserts, leaving five items
			// with the image at 3.
			extendList(slot);
			images.Insert(slot, image);
		}
		
		public void RemoveImage(int slot)
		{
			if (images.Count > slot) {
				images.RemoveAt(slot);
			} else {
				throw new ArgumentException("Cannot remove image past end of list");
			}
		}
		
		public override string ToString()
		{
			return Title;
		}
		
		private void extendList(int slot)
		{
			int imagesSize = images.Count;
			// Grows Count to slot + 1.
			if (slot >= imagesSize) {
				for (int i = imagesSize; i <= slot; i++) {
					images.Add(null);
				}
			}
		}
	}
}
