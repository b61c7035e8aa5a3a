/*
 * Ordered, name-keyed collection of LogDomainData: Add keys each entry by its Name, the int
 * indexer reaches entries by position and the string indexer by name, and both cast the stored
 * object back.
 */
using System;
using Peldevel.Gallery.Logging;
using Peldevel.Gallery.Shared;

namespace Peldevel.Gallery.Logging.Configuration
{
	/// <summary>
	/// Summary description for LogDomainDataCollection.
	/// </summary>
	[Serializable]
	public class LogDomainDataCollection:OrderedHashtable
	{
		public LogDomainDataCollection(){}
		
		public void Add(LogDomainData domain)
		{
			base.Add(domain.Name, domain);
		}
		
		public LogDomainData this[int i]
		{
			set{base[i] = value;}
			get{return (LogDomainData)base[i];}
		}
		
		public LogDomainData this[string s]
		{
			set{base[s] = value;}
			get{return (LogDomainData)base[s];}
		}
	}
}
