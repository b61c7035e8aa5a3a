using Peldevel.Gallery.Devices.Parameters;


namespace Peldevel.Gallery.Devices.Parameters
{
	public abstract class PresetD
	{
		protected int position;

		public PresetD() { }

		public PresetD(byte[] _data) { }

		public int Position
		{
			get { return position; }
			set { position = value; }
		}


		/// <value>
		///  This method wraps the data in the preset with data compliant for the file format it is being wrapped in
		/// </value>
		public abstract byte[] FileData
		{
			get;
		}

		/// <value>
		/// Returns the actual byte array value of the current preset
		/// </value>
		public abstract byte[] Value
		{
			get;
		}
	}
}
