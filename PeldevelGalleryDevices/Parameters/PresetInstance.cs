/*
 * Holds a preset as three chunks: an ID, a display name and a FAPd parameter block read through a
 * PresetSchema. It can be built empty, from a name and a parameter map, from raw device bytes, or
 * from a name and file bytes. It serialises back by wrapping the name and data chunks in a
 * PresetChunk under the schema's header. PresetSchema stores parameter definitions and looks up
 * their byte sizes.
 */
using System;
using System.Text;
using log4net;

using Peldevel.Gallery.Devices.BinaryImage;
using Common;

namespace Peldevel.Gallery.Devices.Parameters
{
    public class PresetInstance : PresetD
    {
        ImageIdChunk idChunk;
        DisplayNameChunk nameChunk;
        FAPdChunk dataChunk;
        PresetSchema schema;

        public PresetInstance(PresetSchema schema)
        {
            idChunk = new ImageIdChunk();
            nameChunk = new DisplayNameChunk();
            dataChunk = new FAPdChunk(schema);
            this.schema = schema;
        }

        public PresetInstance(string name, ParameterMap parameters, PresetSchema schema)
        {

            idChunk = new ImageIdChunk();
            // The name is padded or cut to 32 characters and converted to ASCII before it becomes
            // the name chunk.
            byte[] arr = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(getAlignedName(name)));
            nameChunk = new DisplayNameChunk(arr);
            dataChunk = new FAPdChunk(parameters, schema);

            // The ID is a checksum of the encoded parameter block, stored as the four bytes
            // BitConverter gives for an int.
            idChunk = new ImageIdChunk(System.BitConverter.GetBytes((int)Checksum.getBytesId(dataChunk.BinaryValue)));

            this.schema = schema;
        }

        /// <param name="data">A byte[] image from the device.</param>
        public PresetInstance(byte[] data, PresetSchema schema)
        {
            this.schema = schema;
            PresetChunk pdc = new PresetChunk();
            // Parsing walks the PresetChunk payload one chunk at a time. Each 4-byte tag picks the
            // chunk type, the chunk fills itself from the remaining bytes, and its full binary
            // length is then cut from the front. An unknown tag throws, and a chunk type seen
            // twice keeps only the last one.
            pdc.fill(data);
            byte[] fullData = pdc.Data;
            byte[] leftoverBytes = new byte[fullData.Length];
            Array.Copy(fullData, 0, leftoverBytes, 0, fullData.Length);
            BinaryChunkD tempChunk = null;
            byte[] curHdr = new byte[4];

            while (leftoverBytes.Length != 0)
            {
                Array.Copy(leftoverBytes, 0, curHdr, 0, 4);
                switch (bytesToString(curHdr))
                {
                    case "IDNO":
                        idChunk = new ImageIdChunk();
                        idChunk.fill(leftoverBytes);
                        tempChunk = idChunk;
                        break;
                    case "NAME":
                        nameChunk = new DisplayNameChunk();
                        nameChunk.fill(leftoverBytes);
                        tempChunk = nameChunk;
                        break;
                    case "FAPd":
                        dataChunk = new FAPdChunk(schema);
                        dataChunk.fill(leftoverBytes);
                        tempChunk = dataChunk;
                        break;
                    default:
                        throw new AuraDeviceException();
                }
                leftoverBytes = new byte[leftoverBytes.Length - tempChunk.BinaryValue.Length];
                // The leftover is recopied from the tail of fullData. For example, 100 bytes with
                // a 40-byte first chunk leave bytes 40 to 99.
                Array.Copy(fullData, fullData.Length - leftoverBytes.Length, leftoverBytes, 0, leftoverBytes.Length);
            }

        }
        /// <summary>
        /// Constructs a new PresetInstance object representing the supplied settings.
        /// </summary>
        public PresetInstance(string name, int id, byte[] fileData, PresetSchema schema)
        {
            byte[] arr = Encoding.Convert(Encoding.Unicode, Encoding.ASCII, Encoding.Unicode.GetBytes(getAlignedName(name)));
            // idChunk stays null for presets built this way.
            idChunk = null;
            nameChunk = new DisplayNameChunk(arr);
            this.schema = schema;
            dataChunk = new FAPdChunk(this.schema, fileData);
        }



        /// <summary>
        /// Provides a byte[] representation of all of the settings contained in Preset.
        /// </summary>
        public override byte[] FileData
        {
            get
            {
                return dataChunk.BinaryValue;
            }
        }
        public override byte[] Value
        {
            get
            {
                // Value leaves out the ID chunk; only the name and data chunks go inside the
                // PresetChunk.
                return new PresetChunk(schema.header, byteCons(nameChunk.BinaryValue, dataChunk.BinaryValue)).BinaryValue;
            }
        }
        public ParameterMap Parameters
        {
            get
            {
                return dataChunk.ToParameterMap();
            }
        }

        private byte[] byteCons(byte[] a, byte[] b)
        {
            byte[] retVal = new byte[a.Length + b.Length];
            Array.Copy(a, 0, retVal, 0, a.Length);
            Array.Copy(b, 0, retVal, a.Length, b.Length);
            return retVal;
        }
        private string bytesToString(byte[] bArr)
        {
            return new string(Encoding.Unicode.GetChars(Encoding.Convert(Encoding.GetEncoding(1252), Encoding.Unicode, bArr)));
        }

        /// <summary>
        /// creates an aligned version of the name exactly 32 characters long.
        /// </summary>
        private string getAlignedName(string name)
        {
            string retVal = name;
            // For example, "Lead" gets 28 trailing spaces, and a 40-character name keeps only its
            // first 32.
            while (retVal.Length < 32)
            {
                retVal += " ";
            }
            if (retVal.Length > 32)
            {
                retVal = retVal.Substring(0, 32);
            }
            return retVal;
        }
    }
	/// <summary>
	/// Keeps parameter definitions grouped under keys in a HashtableArrayList, together with the
	/// header string used when a preset is serialised.
	/// </summary>
	public class PresetSchema
	{
		public string header;
		protected Shared.HashtableArrayList schema;
		public PresetSchema(string header)
		{
			this.header = header;
			schema = new Shared.HashtableArrayList();
		}
		public void Add(Object k, Object o)
		{
			schema.Add(k, o);
		}
		public Shared.HashtableArrayList Get()
		{
			return schema;
		}
		public void setHeader(string header)
		{
			this.header = header;
		}
		public int getNumBytes(string parameterName)
		{
			int key = 0;
			key = 0;
			// Scans keys from 0 up to schema.size in order and returns the size of the first
			// ParameterDef with the given name. It returns 0 when nothing matches.
			while (key < schema.size)
			{
				System.Collections.ArrayList al = schema.Lookup(key++);
				for (int k = 0; k < al.Count; k++)
				{
					if (((ParameterDef)al[k]).name.Equals(parameterName))
						return ((ParameterDef)al[k]).size;
				}
			}
			return 0;
		}
	}
}
