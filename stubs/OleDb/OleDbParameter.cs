// Stands in for the Jet/Access OleDb engine: command parameters, bound by position as Jet binds
// them, whatever their names.
using System.Collections;
using System.Collections.Generic;

namespace System.Data.OleDb
{
    internal enum OleDbType
    {
        Integer,
        VarChar,
        Date
    }

    internal class OleDbParameter
    {
        public OleDbParameter(string name, OleDbType type, int size)
        {
            ParameterName = name;
            OleDbType = type;
            Size = size;
        }

        public string ParameterName { get; set; }
        public OleDbType OleDbType { get; set; }
        public int Size { get; set; }
        /// <summary>
        /// Direction starts at 0 in this stub, which is no ParameterDirection member; the public
        /// class starts at Input.
        /// </summary>
        public ParameterDirection Direction { get; set; }
        public object Value { get; set; }
    }

    internal class OleDbParameterCollection : IEnumerable
    {
        private readonly List<OleDbParameter> items = new List<OleDbParameter>();

        public int Count
        {
            get { return items.Count; }
        }

        public OleDbParameter Add(string name, OleDbType type)
        {
            return Add(name, type, 0);
        }

        public OleDbParameter Add(string name, OleDbType type, int size)
        {
            OleDbParameter p = new OleDbParameter(name, type, size);
            items.Add(p);
            return p;
        }

        public OleDbParameter AddWithValue(string name, object value)
        {
            // This stub always types the parameter VarChar, whereas the public AddWithValue infers
            // the type from the value.
            OleDbParameter p = Add(name, OleDbType.VarChar);
            p.Value = value;
            return p;
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
