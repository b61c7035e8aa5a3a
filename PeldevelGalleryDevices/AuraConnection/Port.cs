/*
 * Defines an abstract named port whose subclasses must supply their own equality and hashing.
 */
namespace Peldevel.Gallery.Devices.AuraConnection
{
	public abstract class Port
	{
        protected string name;
        public abstract override bool Equals(object obj);
        public abstract override int GetHashCode();

		public string Name { get { return name; } }

		/// <summary>
		/// The parameterless constructor leaves name null until a subclass assigns it.
		/// </summary>
		protected Port(){}
        public Port(string _name)
		{
            name = _name;
		}
	}
}
