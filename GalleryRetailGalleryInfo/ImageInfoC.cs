/*
 * Holds one image's descriptive record in private fields set once by the public constructor and
 * read through the IImageInfo getters. GetBlank lazily builds and caches a single shared instance
 * with id 0 and every other field null, so repeated calls return the same object. The protected
 * parameterless constructor leaves all fields at their defaults and is reachable only from derived
 * classes.
 */
namespace Gallery.Retail.GalleryInfo
{
	public class ImageInfoC: IImageInfo
	{
		/// <summary>
		/// Leaves every field at its default, 0 or null; only subclasses can call it.
		/// </summary>
		protected ImageInfoC()
		{
		}
		
		public ImageInfoC(int _id, string _bodyStyle, string _topWood,
			string _backWood, string _make, string _model, string _instrumentType,
			string _instrumentName, string _microphone, string _notes, string _micMake,
			string _micModel, string _micDistance, string _pickupMake, string _pickupModel,
			object _imageData)
		{
			id = _id;
			bodyStyle = _bodyStyle;
			topWood = _topWood;
			backWood = _backWood;
			make = _make;
			model = _model;
			instrumentType = _instrumentType;
			instrumentName = _instrumentName;
			microphone = _microphone;
			notes = _notes;
			micMake = _micMake;
			micModel = _micModel;
			micDistance = _micDistance;
			pickupMake = _pickupMake;
			pickupModel = _pickupModel;
			imageData = _imageData;
		}
		
		public static IImageInfo GetBlank()
		{
			// Built on the first call only; later calls return the cached instance, which all
			// callers share.
			if (blank == null) {
				blank = new ImageInfoC(0, null, null,
					null, null, null, null, null, null,
					null, null, null, null, null, null, null);
			}
			return blank;
		}

			
		public int Id
		{
			get { return id; }
		}

		public string BodyStyle
		{
			get { return bodyStyle; }
		}

		public string TopWood
		{
			get { return topWood; }
		}

		public string BackWood
		{
			get { return backWood; }
		}

		public string Make
		{
			get { return make; }
		}

		public string Model
		{
			get { return model; }
		}

		public string InstrumentType
		{
			get { return instrumentType; }
		}
		public string InstrumentName
		{
			get { return instrumentName; }
		}

		public string Microphone
		{
			get { return microphone; }
		}

		public string Notes
		{
			get { return notes; }
		}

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
		/// Cache behind GetBlank; stays null until GetBlank is first called.
		/// </summary>
		private static ImageInfoC blank;
		
		/// <summary>
		/// These fields are assigned only in the public constructor and have no setters, so an
		/// instance keeps its values after construction.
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
