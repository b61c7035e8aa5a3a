using System.Collections;
using Peldevel.Gallery.Devices.Parameters;

namespace Peldevel.Gallery.Devices
{
	public class ParameterMap
	{
		Hashtable table;
		
		public ParameterMap()
		{
			table = new Hashtable();
		}

		/// <summary>
		/// Add a parameter, using a named name
		/// </summary>
		/// <param name="name"></param>
		/// <param name="val"></param>
		/// <returns></returns>
		public ParameterMap AddParameter(
				string name,
				ParameterD val)
			{
				// Adding a name twice throws because Hashtable.Add rejects duplicate keys.
				table.Add(name, val);
				return this;
			}

		/// <summary>
		/// Add a parameter, by default using the nam in the parameter
		/// </summary>
		/// <param name="val"></param>
		/// <returns></returns>
		public ParameterMap AddParameter(
				ParameterD val)
			{
				table.Add(val.Name, val);
				return this;
			}

		/// <summary>
		/// Returns null for unknown names instead of throwing.
		/// </summary>
		public ParameterD Lookup(string name)
		{
			if(table.ContainsKey(name))
				return (ParameterD)table[name];
			else return null;
		}
	}
}
