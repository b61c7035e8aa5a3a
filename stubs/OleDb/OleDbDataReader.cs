// Stands in for the Jet/Access OleDb engine: rows as Jet gives them, whole numbers as Int32
// (Jet's Long, COUNT) and dates as DateTime.
using System.Collections.Generic;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Wraps an SQLite reader as an OleDb one, narrowing 64-bit integers that fit to Int32; Fill
    /// buffers every row before adding any.
    /// </summary>
    internal class OleDbDataReader : IDisposable
    {
        private readonly SqliteCommand command;
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteCommand command, SqliteDataReader reader)
        {
            this.command = command;
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public bool Read()
        {
            return reader.Read();
        }

        public string GetName(int i)
        {
            return reader.GetName(i);
        }

        public object GetValue(int i)
        {
            object value = reader.GetValue(i);
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
            {
                return (int)(long)value;
            }
            return value;
        }

        /// <summary>
        /// Like OleDb, a NULL or a value of another type throws.
        /// </summary>
        public string GetString(int i)
        {
            return (string)GetValue(i);
        }

        public void Close()
        {
            reader.Close();
            command.Dispose();
        }

        public void Dispose()
        {
            Close();
        }
    }

    internal class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        /// <summary>
        /// Adds the rows to the named table, created with the result's columns (a repeated name
        /// gets a number, as "ImageID1"), each typed by its first non-NULL value.
        /// </summary>
        public int Fill(DataSet dataSet, string srcTable)
        {
            List<object[]> rows = new List<object[]>();
            DataTable table = dataSet.Tables[srcTable] ?? dataSet.Tables.Add(srcTable);
            using (OleDbDataReader reader = selectCommand.ExecuteReader())
            {
                while (reader.Read())
                {
                    object[] row = new object[reader.FieldCount];
                    for (int i = 0; i < row.Length; i++)
                    {
                        row[i] = reader.GetValue(i);
                    }
                    rows.Add(row);
                }
                // Columns are made only for a table without any; the real adapter also adds result
                // columns the table lacks.
                if (table.Columns.Count == 0)
                {
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // An all-NULL column becomes string here; the real adapter types columns
                        // from the result schema.
                        Type type = typeof(string);
                        foreach (object[] row in rows)
                        {
                            if (row[i] != DBNull.Value)
                            {
                                type = row[i].GetType();
                                break;
                            }
                        }
                        string name = reader.GetName(i);
                        for (int n = 1; table.Columns.Contains(name); n++)
                        {
                            name = reader.GetName(i) + n;
                        }
                        table.Columns.Add(name, type);
                    }
                }
            }
            foreach (object[] row in rows)
            {
                table.Rows.Add(row);
            }
            return rows.Count;
        }
    }
}
