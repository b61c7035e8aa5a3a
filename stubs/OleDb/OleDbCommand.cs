// Stands in for the Jet/Access OleDb engine: runs the program's Jet SQL on SQLite, and its saved
// queries, whose SQL the database file keeps by name in MSysQueries as Access keeps them.
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    internal class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
            Parameters = new OleDbParameterCollection();
            CommandType = CommandType.Text;
        }

        public OleDbCommand(string commandText, OleDbConnection connection) : this()
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public CommandType CommandType { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
            {
                return command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row, DBNull for NULL, null when there is no row.
        /// </summary>
        public object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader.GetValue(0) : null;
            }
        }

        public OleDbDataReader ExecuteReader()
        {
            SqliteCommand command = Prepare();
            return new OleDbDataReader(command, command.ExecuteReader());
        }

        public void Dispose()
        {
        }

        private SqliteCommand Prepare()
        {
            if (Connection == null || Connection.sqlite == null)
            {
                throw new InvalidOperationException("The connection is not open.");
            }
            string sql = CommandText;
            if (CommandType == CommandType.StoredProcedure)
            {
                using (SqliteCommand find = new SqliteCommand("SELECT SQL FROM MSysQueries WHERE Name = ?", Connection.sqlite))
                {
                    find.Parameters.Add(new SqliteParameter(DbType.String, (object)CommandText));
                    sql = find.ExecuteScalar() as string;
                }
                if (sql == null)
                {
                    throw new InvalidOperationException("The Microsoft Jet database engine cannot find the input table or query '" + CommandText + "'.");
                }
            }
            int marks;
            sql = Translate(sql, out marks);
            if (marks != Parameters.Count)
            {
                throw new InvalidOperationException(marks > Parameters.Count
                    ? "No value given for one or more required parameters."
                    : "Too many parameters: the query takes " + marks + ", " + Parameters.Count + " were given.");
            }
            SqliteCommand command = new SqliteCommand(sql, Connection.sqlite);
            foreach (OleDbParameter p in Parameters)
            {
                command.Parameters.Add(new SqliteParameter { Value = p.Value ?? DBNull.Value });
            }
            return command;
        }

        /// <summary>
        /// Jet SQL to SQLite, outside quoted text: "+" joins text ("||", so NULL stays NULL), the
        /// "?" marks are counted, and SELECT [DISTINCT] TOP n becomes LIMIT n. Like Jet, an empty
        /// "IN ()" list is refused (SQLite would take it); a trailing comma in a list SQLite
        /// refuses as Jet does.
        /// </summary>
        internal static string Translate(string sql, out int marks)
        {
            StringBuilder sb = new StringBuilder();
            marks = 0;
            char quote = '\0';
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (quote != '\0')
                {
                    if (c == quote)
                    {
                        quote = '\0';
                    }
                }
                else if (c == '\'' || c == '"')
                {
                    quote = c;
                }
                else if (c == '?')
                {
                    marks++;
                }
                else if (c == '+')
                {
                    sb.Append("||");
                    continue;
                }
                else if (c == ')' && Regex.IsMatch(sb.ToString(), @"\bIN\s*\(\s*$", RegexOptions.IgnoreCase))
                {
                    throw new InvalidOperationException("Syntax error in query expression: an empty IN list.");
                }
                sb.Append(c);
            }
            Match top = Regex.Match(sb.ToString(), @"^\s*SELECT\s+(DISTINCT\s+)?TOP\s+(\d+)\s", RegexOptions.IgnoreCase);
            if (top.Success)
            {
                return "SELECT " + top.Groups[1].Value + sb.ToString(top.Length, sb.Length - top.Length) + " LIMIT " + top.Groups[2].Value;
            }
            return sb.ToString();
        }
    }
}
