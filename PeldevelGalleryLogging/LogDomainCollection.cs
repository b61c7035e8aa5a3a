/*
 * Ordered, name-keyed set of LogDomain objects; LogManager looks domains up through the string
 * indexer and uses its default domain when the lookup yields null.
 */
using Peldevel.Gallery.Shared;

namespace Peldevel.Gallery.Logging
{
	/// <summary>
	/// Summary description for LogDomainCollection.
	/// </summary>
	public class LogDomainCollection:OrderedHashtable
	{
		public LogDomainCollection(){}
		
		public void Add(LogDomain domain)
		{
			base.Add(domain.Name, domain);
		}
		
		public LogDomain this[int i]
		{
			set{base[i] = value;}
			get{return (LogDomain)base[i];}
		}
		
		public LogDomain this[string s]
		{
			set{base[s] = value;}
			get{return (LogDomain)base[s];}
		}
	}
}
