/*
 * Provides two parameter value types. SimpleParameter keeps a numeric value and emits it as a
 * fixed number of big-endian bytes. StringParameter only keeps a name and text and supports
 * neither conversion.
 */
using System;

namespace Peldevel.Gallery.Devices.Parameters
{
	public class SimpleParameter : ParameterD
	{
		public UInt32 numericVal;
    public SimpleParameter(string name, object val, int numBytes)
      : base(name, val)
		{
      try
      {
			  // Convert.ToInt32 accepts numbers and numeric strings. Negative values wrap when
			  // cast to uint, so -1 becomes 0xFFFFFFFF.
			  numericVal = (uint)Convert.ToInt32(val);
      }
      catch (InvalidCastException)
      {
        throw new ArgumentException("Type "+val.GetType()+"is not valid for parameter values", "val");
      }
			this.numBytes = numBytes;
		}
    public SimpleParameter(string name, object val)
      : base(name, val)
		{
      try
      {
        numericVal = (uint)Convert.ToInt32(val);
      }
      catch (InvalidCastException)
      {
        throw new ArgumentException("Type " + val.GetType() + "is not valid for parameter values", "val");
      }
		}

		public override byte[] GetBytes()
		{
			// On little-endian machines, BitConverter puts the low byte first, and the loop
			// reverses the low numBytes bytes. For example, 0x1234 with numBytes 2 gives {0x12,
			// 0x34}.
			byte[] arr = System.BitConverter.GetBytes(numericVal);
			byte[] retVal = new byte[numBytes];
			for (int i = 0; i < numBytes; i++)
			{
				retVal[i] = arr[numBytes - i - 1];
			}
			return retVal;
		}
		public override uint GetUInt()
		{
			return numericVal;
		}
	}
	public class StringParameter : ParameterD
	{
		public string val;
		public string name;
		public StringParameter(string name, string val)
			: base(name, val)
		{
			this.val = val;
			this.name = name;
		}
		public override byte[] GetBytes()
		{
			throw new Exception("This function is not implemented");
		}
		public override uint GetUInt()
		{
			throw new Exception("This function is not implemented yet either");
		}
	}
}
