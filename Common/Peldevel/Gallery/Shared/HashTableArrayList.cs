using System;
using System.Collections; 

namespace Peldevel.Gallery.Shared
{
	/// <summary>
	/// Summary description for HashtableArrayList.
	/// </summary>
	public class HashtableArrayList
	{
		Hashtable _value;
		public int size;
		
		/// <summary>
		/// size counts distinct keys, not values.
		/// </summary>
		public HashtableArrayList() 
		{
			this.size = 0;
			_value = new Hashtable();
		}
		public void Add(object key, object o) 
		{
			// A repeated key appends to that key's list instead of replacing it.
			if(_value.Contains(key))
			{
				((ArrayList)_value[key]).Add(o);
				return;
			}
			else
			{
				ArrayList temp = new ArrayList();
				temp.Add(o);
				_value.Add(key, temp);
				this.size = this.size + 1;
				return;
			}
		}
		public ArrayList Lookup(object key) {
			// Returns null for an unknown key.
			return (ArrayList)_value[key];
		}
		public void Remove(object key)
		{
			// Removes a key and all its values; size drops only when the key was there.
			if(_value.Contains(key))
				this.size = this.size - 1;
			_value.Remove(key);
		}
	}
}
