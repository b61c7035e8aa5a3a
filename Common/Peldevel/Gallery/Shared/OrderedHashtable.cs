using System;
using System.Collections;

namespace Peldevel.Gallery.Shared
{
	/// <summary>
	/// A hashtable that keeps its values in the order they were added, read by key or by position.
	/// It is an ICollection but not an IDictionary, so XmlSerializer reads a subclass with a typed
	/// int indexer and Add as a list.
	/// </summary>
	[Serializable]
	public class OrderedHashtable:ICollection
	{
		Hashtable _indexes;
		ArrayList _values;

		public OrderedHashtable()
		{
			_indexes = new Hashtable();
			_values = new ArrayList();
		}

		/// <summary>
		/// Like Hashtable.Add, a repeated or null key throws.
		/// </summary>
		public void Add(object key, object value)
		{
			_indexes.Add(key, _values.Count);
			_values.Add(value);
		}

		public object this[int index]
		{
			get{return _values[index];}
			set{_values[index] = value;}
		}

		/// <summary>
		/// Returns null for an unknown key; setting an unknown key adds it at the end.
		/// </summary>
		public object this[object key]
		{
			get
			{
				object index = _indexes[key];
				return index == null ? null : _values[(int)index];
			}
			set
			{
				object index = _indexes[key];
				if(index == null)
				{
					Add(key, value);
				}
				else
				{
					_values[(int)index] = value;
				}
			}
		}

		public int Count
		{
			get{return _values.Count;}
		}

		public IEnumerator GetEnumerator()
		{
			return _values.GetEnumerator();
		}

		public void CopyTo(Array array, int index)
		{
			_values.CopyTo(array, index);
		}

		public bool IsSynchronized
		{
			get{return false;}
		}

		public object SyncRoot
		{
			get{return _values.SyncRoot;}
		}
	}
}
