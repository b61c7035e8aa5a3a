/*
 * Enumerates seven filter categories, stored as int values zero through six.
 */
namespace Gallery.Retail.GalleryInfo
{
	public enum FilterType: int { Instrument, BodyStyle, TopWood, BackWood, Make, Model, Mic };
}
