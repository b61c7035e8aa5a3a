// Stands in for the Jet/Access OleDb engine (System.Data.OleDb over Microsoft.Jet.OLEDB.4.0):
// the library database file is an SQLite file, opened through Mono.Data.Sqlite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        internal SqliteConnection sqlite;

        public OleDbConnection(string connectionString)
        {
            ConnectionString = connectionString;
        }

        public string ConnectionString { get; set; }

        /// <summary>
        /// Opens the file named by Data Source. Like Jet, a missing file is an error: the
        /// installer creates it, not the program.
        /// </summary>
        public void Open()
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = ConnectionString;
            string path = builder["Data Source"].ToString();
            if (!File.Exists(path))
            {
                throw new InvalidOperationException("Could not find file '" + path + "'.");
            }
            sqlite = new SqliteConnection("Data Source=" + path + ";Version=3;FailIfMissing=True");
            sqlite.Open();
        }

        public void Close()
        {
            if (sqlite != null)
            {
                sqlite.Close();
                sqlite = null;
            }
        }

        public void Dispose()
        {
            Close();
        }
    }
}
