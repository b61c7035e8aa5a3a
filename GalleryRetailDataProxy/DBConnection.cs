using System;
using System.IO;

namespace DataProxy
{
	/// <summary>
	/// Base of the query classes: the connection string of the local library database,
	/// Gallery3Client.fdb in the user's application-data folder under Peldevel.
	/// </summary>
	public class DBConnection
	{
		public static string _DBconnectionString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" +
			Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Peldevel"), "Gallery3Client.fdb");
	}
}
