/*
 * Read-only contract for an image's descriptive record: an id, instrument, wood, make and model
 * text, microphone and pickup details, notes, and an untyped ImageData object.
 */
namespace Gallery.Retail.GalleryInfo
{
	public interface IImageInfo
	{
		int Id
	    {
	        get;
	    }
		string BodyStyle
		{
			get;
		}
		
		string TopWood
		{
			get;
		}
			
		string BackWood
		{
			get;
		}
		
		string Make
		{
			get;
		}
		
		string Model
		{
			get;
		}
		
		string InstrumentType
		{
			get;
		}

		string InstrumentName
		{
			get;
		}
		
		string Microphone
		{
			get;
		}
		
		string Notes
		{
			get;
		}
		
		string MicMake
		{
			get;
		}
		
		string MicModel
		{
			get;
		}
		
		string MicDistance
		{
			get;
		}
		
		string PickupMake
		{
			get;
		}
		
		string PickupModel
		{
			get;
		}
		
		object ImageData
		{
			get;
		}
	}
}
