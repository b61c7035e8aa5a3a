/*
 * Maps a single compressor type setting to and from its stored byte. C-Type values are stored as
 * they are, while nonzero L-Type values are stored shifted up by 9, so one byte can hold either
 * kind.
 */
using System;

namespace Peldevel.Gallery.Devices.Parameters.ParamEncoder
{
	public class CompressionEncoder : iParamEncoder
	{
		public CompressionEncoder()
		{
		}
		public ParameterDef Encode(ParameterMap parameters)
		{
			// Chooses L-Type when the map holds an L-Type entry, and C-Type otherwise.
			string paramName = parameters.Lookup("Compressor.L-Type")==null?"Compressor.C-Type":"Compressor.L-Type";
			return new ParameterDef(paramName, 1, this);
		}
		public SimpleParameter Decode(int val)
		{
			// Decoded values above 9 are classed as L-Type, and the 9 that getByte added is taken
			// off again.
			if (val > 9)
			{
				return new SimpleParameter("Compressor.L-Type", val - 9, 1);
			}
			else
			{
				return new SimpleParameter("Compressor.C-Type", val, 1);
			}
		}
		public byte[] getByte(ParameterGroup parameter)
		{
			parameter.parameters[0].numBytes = 1;
			// An L-Type of 0 is stored unshifted, so it decodes back as C-Type 0.
			if ((parameter.parameters[0].Name == "Compressor.C-Type") || ((parameter.parameters[0].Name == "Compressor.L-Type") && ((int)(parameter.parameters[0].Val)) == 0))
			{
				return parameter.getBytes();
			}

			else if (parameter.parameters[0].Name == "Compressor.L-Type")
			{
				((SimpleParameter)parameter.parameters[0]).numericVal = Convert.ToUInt32((int)(parameter.parameters[0].Val) + 9);
				// numericVal is raised by 9 only while the bytes are taken, and it is restored
				// afterwards. For example, L-Type 3 is written as 12, which Decode turns back into
				// L-Type 3.
				byte[] retVal = parameter.getBytes();
				((SimpleParameter)parameter.parameters[0]).numericVal = Convert.ToUInt32((int)(parameter.parameters[0].Val));
				return retVal;
			}
			else
			{
				throw new Exception("This encoder is only usable on Compressor.L-Type && Compressor.C-Type parameters");
			}
		}
	}
}
