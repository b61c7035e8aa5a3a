/*
 * Holds images as byte arrays and converts them to and from the chunked layout sent to a device.
 * BinaryImageD gives every image a Position and two views: Value, the bytes that are transferred
 * and checksummed, and FileData, the payload alone. The Caper and Sugarpack images hold three
 * chunks (id, display name and filter data). Their byte-array constructors peel these chunks off
 * the front of a buffer one by one, and their Value joins the three chunk encodings; Caper also
 * wraps the result in an outer struct chunk. GenericImage and MidiBinaryImage hold raw bytes that
 * serve as both views.
 */
using System;

namespace Peldevel.Gallery.Devices.BinaryImage
{
	/// <summary>
	/// Position is a plain field that subclasses set directly. The base constructors that take data
	/// ignore their arguments, so each subclass fills its own state.
	/// </summary>
	public abstract class BinaryImageD
	{
		protected int position;
		public int Position
		{
			get {return position;}
			set {position = value;}
		}
		//abstract property accesor for binary representation of image without position. Used for checksum calculation.
		public abstract byte[] Value
		{
			get;
		}
		public abstract byte[] FileData
		{
			get;
		}
		public BinaryImageD()
		{}
		public BinaryImageD(byte[] _data)
		{}
		public BinaryImageD(UInt16 _imageId, byte[] _data)
		{}
	}

	
	public class CaperBinaryImage : BinaryImageD
	{
		 ImageIdChunk idChunk;
		 DisplayNameChunk displayChunk;
		 FilterDataChunk dataChunk;
		
		public CaperBinaryImage(string name, byte[] _imageId, byte[] _data)
		{
		
			// The name goes from UTF-16 to ASCII, and any character outside ASCII becomes the
			// encoder's replacement character '?'.
			byte[] _displayName = System.Text.Encoding.Convert(
				System.Text.Encoding.Unicode, 
				System.Text.Encoding.ASCII, 
				System.Text.Encoding.Unicode.GetBytes(name));
			setupBinaryImage(_imageId, _displayName, _data);
		}
		
		/// <summary>
		/// Reads the outer FAIM wrapper first, then the id, display-name and data chunks in that
		/// order. remainingData is sized to the whole input, so it is longer than the unwrapped
		/// data it holds.
		/// </summary>
		public CaperBinaryImage(byte[] data)
		{
			ImageStructChunk imgWrapper = new ImageStructChunk();
			imgWrapper.fill(data);
			
			byte[] wrappedData = imgWrapper.Data;    
			byte[] remainingData = new byte[data.Length];
			
			idChunk = new ImageIdChunk();
			idChunk.fill(wrappedData);
			// Each chunk is parsed from the front of the buffer, and the remaining bytes are then
			// shifted to the start so the next chunk can be read from offset 0. The tail of
			// remainingData keeps stale bytes after each shift.
			Array.Copy(wrappedData, idChunk.BinaryValue.Length, remainingData, 0, wrappedData.Length - idChunk.BinaryValue.Length);
					
			displayChunk = new DisplayNameChunk();
			displayChunk.fill(remainingData);
			Array.Copy(remainingData, displayChunk.BinaryValue.Length, remainingData, 0, remainingData.Length - displayChunk.BinaryValue.Length);
			
			dataChunk = new FilterDataChunk();
			dataChunk.fill(remainingData);
		}
		
		public CaperBinaryImage(UInt16 _imageId, byte[] _data)
		{
			try
			{
					byte[] _displayName = new byte[24];					
					// The display name is the first 21 bytes of the data followed by three zero
					// bytes, so it is always 24 bytes long. Data shorter than 21 bytes throws, and
					// the exception is passed on as a device exception.
					Array.Copy(_data, 0, _displayName, 0, 21);
					
					_displayName[21] = _displayName[22] = _displayName[23] = 0;

					// BitConverter gives the two id bytes in the platform's byte order. On a
					// little-endian machine, id 0x0102 becomes {0x02, 0x01}.
					byte[] _imgId = BitConverter.GetBytes(_imageId);
					setupBinaryImage(_imgId, _displayName, _data);
			}
			catch (Exception ex)
			{
				System.Console.WriteLine("Error = " + ex.Message);
				// Any failure, including a null _data, reaches the caller as an
				// AuraDeviceException that wraps the cause.
				throw new AuraDeviceException(ex);
			}
			
		}
		
		public override byte[] FileData
		{
				get{return dataChunk.Data;}
		}
		
		public void setupBinaryImage(byte[] _imageId, byte[] _displayName, byte[] _data)
		{
			idChunk = new ImageIdChunk(_imageId);
			displayChunk = new DisplayNameChunk(_displayName);
			dataChunk = new FilterDataChunk(_data);
			
		}
		
		public override byte[] Value
		{
			get
				{
					// Nesting from outside in: a FAIM chunk holding an IDNO chunk, then a NAME
					// chunk, then a .FME chunk, each encoded by its BinaryValue. The array is
					// rebuilt on every read.
					ImageStructChunk imgWrapper = new ImageStructChunk(byteCons(idChunk.BinaryValue, byteCons(displayChunk.BinaryValue, dataChunk.BinaryValue)));
							return imgWrapper.BinaryValue;
				}
		}
		
		/// <summary>
		/// Joins a and then b into a new array. For example, lengths 3 and 5 give 8 bytes, with b
		/// starting at index 3.
		/// </summary>
		private byte[] byteCons(byte[] a, byte[] b)
		{
			byte[] c = new byte[a.Length + b.Length];
			Array.Copy(a,0,c,0,a.Length);
			Array.Copy(b,0,c,a.Length, b.Length);
			return c;
		}	
	}

	public class DisplayNameChunk : BinaryChunkD
	{
		public DisplayNameChunk()
		{
		}
		
		public DisplayNameChunk(byte[] _data)
		{
			data = _data;
			header = "NAME";
		}
	}
	
	public class FilterDataChunk : BinaryChunkD
	{
		public FilterDataChunk()
		{
		}
		
		public FilterDataChunk(byte[] _data)
		{
			data = _data;
			header = ".FME";
		}
	}

	public class ImageIdChunk : BinaryChunkD
	{
		
		/// <summary>
		/// Unlike the other parameterless chunk constructors, this one sets its header before fill
		/// is called.
		/// </summary>
		public ImageIdChunk()
		{
			header = "IDNO";
		}
		
		public ImageIdChunk(byte[] _data)
		{
			data = _data;
			header = "IDNO";
		}
	}

	public class ImageStructChunk : BinaryChunkD
	{
		public ImageStructChunk()
		{}

		public ImageStructChunk(byte[] _data)
		{
			data = _data;
			header = "FAIM";
		}
	}

	/// <summary>
	/// Name and Id are kept only for callers. Value and FileData return the same array, so the
	/// bytes sent carry no chunk framing.
	/// </summary>
	public class GenericImage : BinaryImageD
	{
		byte[] data;
		string name;
		uint id;
		
		public GenericImage(byte []data, string name, uint id, int position)
		{
			this.data = data;
			this.name = name;
			this.id = id;
			this.position = position;	
		}
		
		public override byte[] Value
		{
				get{return data;}
		}
		
		public override byte[] FileData
		{
				get{return data;}
		}
		
		public string Name
		{
			get { return name;}
		}
		
		public uint Id
		{
			get { return id;}
		}
	}
	
	/// <summary>
	/// Uses the same three chunks as CaperBinaryImage but without the outer FAIM wrapper, so its
	/// byte-array constructor reads the id chunk straight from the input.
	/// </summary>
	public class SugarpackBinaryImage : BinaryImageD
	{
		 ImageIdChunk idChunk;
		 DisplayNameChunk displayChunk;
		 FilterDataChunk dataChunk;
		
		public SugarpackBinaryImage(byte[] data)
		{
			byte[] tempData = new byte[data.Length];

			idChunk = new ImageIdChunk();
			idChunk.fill(data);
			Array.Copy(data, idChunk.BinaryValue.Length, tempData, 0, data.Length - idChunk.BinaryValue.Length);

			displayChunk = new DisplayNameChunk();
			displayChunk.fill(tempData);
			Array.Copy(tempData, displayChunk.BinaryValue.Length, tempData, 0, tempData.Length - displayChunk.BinaryValue.Length);

			dataChunk = new FilterDataChunk();
			dataChunk.fill(tempData);
		}
		
		/// <summary>
		/// Unlike the Caper version, this does not wrap errors: a null or short _data reaches the
		/// caller as the plain Array.Copy exception.
		/// </summary>
		public SugarpackBinaryImage(UInt16 _imageId, byte[] _data)
		{
			byte[] _displayName = new byte[24];

			Array.Copy(_data, 0, _displayName, 0, 21);
			
			_displayName[21] = _displayName[22] = _displayName[23] = 0;
			
			byte[] _imgId = BitConverter.GetBytes(_imageId);
			setupBinaryImage(_imgId, _displayName, _data);
		}
		
		public override byte[] FileData
		{
				get{return dataChunk.Data;}
		}
		
		public void setupBinaryImage(byte[] _imageId, byte[] _displayName, byte[] _data)
		{
			idChunk = new ImageIdChunk(_imageId);
			displayChunk = new DisplayNameChunk(_displayName);
			dataChunk = new FilterDataChunk(_data);	
		}

		public override byte[] Value
		{
			get{return byteCons(idChunk.BinaryValue, byteCons(displayChunk.BinaryValue, dataChunk.BinaryValue));}
		}
		
		private byte[] byteCons(byte[] a, byte[] b)
		{
			byte[] c = new byte[a.Length + b.Length];
			Array.Copy(a,0,c,0,a.Length);
			Array.Copy(b,0,c,a.Length, b.Length);
			return c;
		}	
	}
	
	/// <summary>
	/// The raw file bytes serve as both views. Position is set here because the base constructor
	/// does not set it.
	/// </summary>
	public class MidiBinaryImage : BinaryImageD
	{
			byte[] fileData;
			
			public override byte[] FileData
			{
				get {return fileData;}
			}
			
			public override byte[] Value
			{
				get {return fileData;}
			}
			
			public MidiBinaryImage(int _position, byte[] _fileData)
			{
				fileData = _fileData;
				position = _position;
			}
	}
}  //end of namespace
