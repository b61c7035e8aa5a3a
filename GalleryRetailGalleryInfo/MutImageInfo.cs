/*
 * Editable counterpart to the image record: the same fields as IImageInfo, but Id, the instrument,
 * wood, make and model text, microphone and notes have setters. MicMake, MicModel, MicDistance,
 * PickupMake, PickupModel and ImageData have only getters, so they keep whatever the constructor
 * gave them. The parameterless constructor starts everything at 0 or null; the copying constructor
 * reads each field from an existing IImageInfo.
 */
namespace Gallery.Retail.GalleryInfo
{
	public class MutImageInfo: IImageInfo
	{
		public MutImageInfo()
		{
			id = 0;
			bodyStyle = null;
			topWood = null;
			backWood = null;
			make = null;
			model = null;
			instrumentType = null;
			instrumentName = null;
			microphone = null;
			notes = null;
			micMake = null;
			micModel = null;
			micDistance = null;
			pickupMake = null;
			pickupModel = null;
			imageData = null;
		}
		
		public MutImageInfo(IImageInfo info)
		{
			// Copies field by field; ImageData is shared by reference, not cloned, and a null info
			// throws when its Id is read.
			id = info.Id;
			bodyStyle = info.BodyStyle;
			topWood = info.TopWood;
			backWood = info.BackWood;
			make = info.Make;
			model = info.Model;
			instrumentType = info.InstrumentType;
			instrumentName = info.InstrumentName;
			microphone = info.Microphone;
			notes = info.Notes;
			micMake = info.MicMake;
			micModel = info.MicModel;
			micDistance = info.MicDistance;
			pickupMake = info.PickupMake;
			pickupModel = info.PickupModel;
			imageData = info.ImageData;
		}
		
		public int Id
		{
			get { return id; }
			set { id = value; }
		}

		public string BodyStyle
		{
			get { return bodyStyle; }
			set { bodyStyle = value; }
		}

		public string TopWood
		{
			get { return topWood; }
			set { topWood = value; }
		}

		public string BackWood
		{
			get { return backWood; }
			set { backWood = value; }
		}

		public string Make
		{
			get { return make; }
			set { make = value; }
		}

		public string Model
		{
			get { return model; }
			set { model = value; }
		}

		public string InstrumentType
		{
			get { return instrumentType; }
			set { instrumentType = value; }
		}
		public string InstrumentName
		{
			get { return instrumentName; }
			set { instrumentName = value; }
		}

		public string Microphone
		{
			get { return microphone; }
			set { microphone = value; }
		}

		public string Notes
		{
			get { return notes; }
			set { notes = value; }
		}

		/// <summary>
		/// From here on the properties are read-only; their values come from a constructor.
		/// </summary>
		public string MicMake
		{
			get { return micMake; }
		}

		public string MicModel
		{
			get { return micModel; }
		}

		public string MicDistance
		{
			get { return micDistance; }
		}

		public string PickupMake
		{
			get { return pickupMake; }
		}

		public string PickupModel
		{
			get { return pickupModel; }
		}

		public object ImageData
		{
			get { return imageData; }
		}
		/// <summary>
		/// All sixteen IImageInfo properties have a field here, so any record, such as
		/// ImageInfoC.GetBlank(), copies in without loss.
		/// </summary>
		private int id;
		private string bodyStyle;
		private string topWood;
		private string backWood;
		private string make;
		private string model;
		private string instrumentType;
		private string instrumentName;
		private string microphone;
		private string notes;
		private string micMake;
		private string micModel;
		private string micDistance;
		private string pickupMake;
		private string pickupModel;
		private object imageData;
	}
}
