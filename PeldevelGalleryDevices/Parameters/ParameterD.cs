/*
 * Defines the parameter types used for preset serialization. ParameterD is an abstract named
 * value, and its subclasses supply raw bytes and an unsigned value. ParameterDef describes one
 * schema slot by name, byte size and optional encoder. ParameterGroup bundles parameters under a
 * group id and serializes them for FAPdChunk.
 */
using System;
using System.Text;

namespace Peldevel.Gallery.Devices.Parameters
{
    public abstract class ParameterD
    {
        private string name;
        private object val;
        public int numBytes;


        //Constructor
        private ParameterD()	//Just in case this gets called without default Name and Val
        {
        }
        protected ParameterD(string name, object val)
        {

            this.name = name;
            this.val = val;
        }

        public abstract byte[] GetBytes();
        public abstract UInt32 GetUInt();

        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// The value can be replaced after construction, while the name is fixed by the
        /// constructor.
        /// </summary>
        public object Val
        {
            get { return val; }
            set { val = value; }
        }



    }

    public class ParameterDef
    {
        public int size;
        public string name;
        public Peldevel.Gallery.Devices.Parameters.ParamEncoder.iParamEncoder coder;
        /// <summary>
        /// Leaves coder null, which FAPdChunk treats as a plain value read or written by its size.
        /// </summary>
        public ParameterDef(string name, int size)
        {
            this.size = size;
            this.name = name;
            this.coder = null;
        }
        public ParameterDef(
            string name,
            int size,
             Peldevel.Gallery.Devices.Parameters.ParamEncoder.iParamEncoder coder)
        {
            this.size = size;
            this.name = name;
            this.coder = coder;
        }
    }

    public class ParameterGroup
    {
        public ParameterD[] parameters;
        public int groupId;
        public ParameterGroup(int groupId, ParameterD[] parameters)
        {
            this.groupId = groupId;
            this.parameters = parameters;
        }


        /// <summary>
        /// Calls each parameter's GetBytes twice, first to size the array and then to copy. For
        /// example, group 2 with three 1-byte values gives 02 03 v1 v2 v3. The id and length keep
        /// only their low eight bits.
        /// </summary>
        public byte[] getBytes()
        {
            int total = 2;
            for (int i = 0; i < parameters.Length; i++)
                total += parameters[i].GetBytes().Length;
            byte[] returnBytes = new byte[total];
            returnBytes[0] = (byte)groupId;
            returnBytes[1] = (byte)(total - 2);
            int j = 2;
            for (int i = 0; i < parameters.Length; i++)
            {
                byte[] temp = parameters[i].GetBytes();
                Array.Copy(temp, 0, returnBytes, j, temp.Length);
                j += temp.Length;
            }
            return returnBytes;
        }

    }

}
