/*
 * Converts between a ParameterMap and the "FAPd" chunk bytes laid out by a PresetSchema. The bytes
 * are a run of groups, each an id byte, a length byte and the group's parameter bytes. Building
 * goes from the map to one ParameterGroup per schema index, then to concatenated bytes.
 * ToParameterMap walks the bytes back group by group, turning each field into a parameter by its
 * schema definition.
 */
using System;
using System.Collections;
using Peldevel.Gallery.Devices.Parameters.ParamEncoder;

namespace Peldevel.Gallery.Devices.Parameters
{
	public class FAPdChunk : BinaryChunkD
	{
		private PresetSchema _schema;
		/// <summary>
		/// Sets only the schema and leaves header and data unset.
		/// </summary>
		public FAPdChunk(PresetSchema schema)
		{
			_schema = schema;
		}
		public FAPdChunk(PresetSchema ps, byte[] _data)
		{
			data = _data;
			header = "FAPd";
			_schema = ps;
		}

		/// <summary>
		/// For a definition with a coder, the coder's Encode(pMap) gives the parameter whose name
		/// is looked up. A name missing from the map leaves a null entry.
		/// </summary>
		private ParameterGroup lookupGroup(
			ParameterMap pMap,
			ArrayList paramNames, int groupID)
		{
			ParameterD[] returnParams = new ParameterD[paramNames.Count];
			for (int i = 0; i < paramNames.Count; i++)
				if (((ParameterDef)paramNames[i]).coder == null)
					returnParams[i] = pMap.Lookup(((ParameterDef)paramNames[i]).name);
				else returnParams[i] = pMap.Lookup(((ParameterDef)paramNames[i]).coder.Encode(pMap).name);
			return new ParameterGroup(groupID, returnParams);
		}

		/// <summary>
		/// Builds one group for each schema index from 0 to size-1, and the index becomes the group
		/// id.
		/// </summary>
		private ParameterGroup[] getParamGroupArray(ParameterMap pm)
		{
			ParameterGroup[] returnPga = new ParameterGroup[_schema.Get().size];
			for (int i = 0; i < returnPga.Length; i++)
				returnPga[i] = lookupGroup(pm, _schema.Get().Lookup(i), i);
			return returnPga;
		}


		/// <summary>
		/// If a group's first definition has a coder, that coder writes the whole group; otherwise
		/// ParameterGroup.getBytes writes the id, the length and the values.
		/// </summary>
		private byte[] getBytes(ParameterGroup[] pga)
		{
			byte[] returnBytes = new byte[0];
			for (int i = 0; i < pga.Length; i++)
				if (((ParameterDef)_schema.Get().Lookup(i)[0]).coder == null)
					returnBytes = byteCons(returnBytes, pga[i].getBytes());
				else
					returnBytes = byteCons(returnBytes, ((ParameterDef)_schema.Get().Lookup(i)[0]).coder.getByte(pga[i]));
			return returnBytes;
		}


		public FAPdChunk(ParameterMap parameters, PresetSchema schema)
		{
			_schema = schema;
			header = "FAPd";
			ParameterGroup[] pga = getParamGroupArray(parameters);
			data = getBytes(pga);
		}

		public ParameterMap ToParameterMap()
		{
			ParameterMap retMap = new ParameterMap();

			// Example: bytes 01 03 0A 0B 0C against group 1 with three 1-byte definitions give the
			// values 10, 11 and 12, and pos then advances by 5.
			int pos = 0;
			while (pos < data.Length)
			{
				// The group id is sign-extended, so an id byte above 0x7F becomes negative; the
				// length byte is read unsigned.
				int sid = readByte(pos, data);
				int glen = data[pos + 1];
				ArrayList paramGroup = _schema.Get().Lookup(sid);
				int paramLenLeft = glen;
				int numParams = 0;
				// Consumes the schema's sizes in order until glen bytes are used; each size must
				// be at most 4 to fit temparr.
				while (paramLenLeft > 0)
				{
					//How much should we read?
					byte[] temparr = new byte[4];
					// Each parameter starts after the bytes already read in this group; its bytes are
					// read big-endian into the low end of the value.
					Array.Copy(data, pos + 2 + (glen - paramLenLeft), temparr, 4 - ((ParameterDef)paramGroup[numParams]).size, ((ParameterDef)paramGroup[numParams]).size);
					Array.Reverse(temparr);
					int tempint = BitConverter.ToInt32(temparr, 0);
					if (((ParameterDef)paramGroup[numParams]).coder == null)
						retMap.AddParameter(new SimpleParameter(
								((ParameterDef)paramGroup[numParams]).name,
								tempint,
								((ParameterDef)paramGroup[numParams]).size));
					else
						retMap.AddParameter(
							((ParameterDef)paramGroup[numParams]).coder.Decode(tempint).Name,
							((ParameterDef)paramGroup[numParams]).coder.Decode(tempint));
					paramLenLeft -= ((ParameterDef)paramGroup[numParams]).size;
					numParams++;
				}
				pos += (glen + 2);
			}
			return retMap;
		}




		/// <summary>
		/// Sign-extends one byte to an int: 0xFF gives -1 and 0x05 gives 5.
		/// </summary>
		private int readByte(int offset, byte[] bytes)
		{
			byte signCheck = (byte)((bytes[offset] > 0x7F) ? 0xFF : 0x00);
			return (BitConverter.ToInt16(new byte[] { bytes[offset], signCheck }, 0));
		}

		/// <summary>
		/// Returns a new array holding a followed by b; both inputs stay unchanged.
		/// </summary>
		private byte[] byteCons(byte[] a, byte[] b)
		{
			byte[] returnBytes = new byte[a.Length + b.Length];
			Array.Copy(a, returnBytes, a.Length);
			Array.Copy(b, 0, returnBytes, a.Length, b.Length);
			return returnBytes;
		}
        
	}
}
