/*
 * Reads and writes single settings in the tbl_Config table through OLE DB, with a get and a set
 * method for each setting and an add method for the integer ones. Every method opens a fresh
 * connection from the inherited connection string, runs one statement and closes it in finally, so
 * calls are independent and need no order. The exception is that an add method must have created a
 * column before its get or set can succeed. Getters scan every row, while setters touch only the
 * row with ConfigID 1. Failures are printed to the console and never thrown, and getters report
 * them through a sentinel return value.
 */
using System;
using DataProxy;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;


namespace RetailGalleryIII {
    class ConfigQuery : DBConnection
    {
        /// <summary>
        /// Each method replaces these fields with new objects at its start, so after a call they
        /// hold only the objects of the most recent call.
        /// </summary>
        private OleDbConnection connect;
        private OleDbCommand command;
        private OleDbDataAdapter da;
        private DataSet ds;

        // Different methods are made for each option


        #region imageWriteWarn

        #region set options


        /// <summary>
        /// Gets the value of the write warning for image writes.
        /// </summary>
        /// <returns></returns>
        public int getImageWriteWarn() {
            // 0 is returned when the table has no rows or the first row's cell is null, since the
            // loop then never assigns. -1 means the query failed, for example when the column has
            // not yet been added.
            int value = 0;
            // Close runs in finally even when Open itself fails, and closing a connection that
            // never opened does not throw.
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Config.ImageWriteWarn FROM  tbl_Config ",
                    connect);
                da = new System.Data.OleDb.OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // The SELECT has no WHERE, so every row is visited and the last one wins: rows
                // holding 3 then 5 give 5. A null cell becomes an empty string and stops the loop,
                // so rows 3, null, 5 give 3.
                foreach (System.Data.DataRow row in ds.Tables["MyTable"].Rows) {
                    if (row[0].ToString() == null || row[0].ToString() == "") { break; }
                    value = Convert.ToInt32(row[0]);
                }
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                value = -1;
            } finally { connect.Close(); }
            return value;
        }

        public void setImageWriteWarn(int optValue) {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                // Only the row with ConfigID 1 is changed; if no such row exists the update
                // affects nothing and reports no error.
                command = new OleDbCommand("UPDATE tbl_Config SET ImageWriteWarn = " + optValue.ToString() +
                    " WHERE  tbl_Config.ConfigID = 1",
                       connect);
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                return;
            } finally { connect.Close(); }
        }

        public void addImageWriteWarn() {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                // The new column is nullable and starts null in existing rows, so
                // getImageWriteWarn returns 0 until a set call stores a value. Running this a
                // second time fails because the column already exists, and that error is printed
                // and swallowed.
                command = new OleDbCommand("ALTER TABLE tbl_Config ADD ImageWriteWarn int null",
                    connect);
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                return;
            } finally { connect.Close(); }
        }

        #endregion
        #endregion

        #region MinBayesDisplay
        /// <summary>
        /// returns minBayesDisplay value, -1 if an error occured
        /// </summary>
        /// <returns></returns>
        public int getMinBayesDisplay() {
            // Follows the same read path as getImageWriteWarn: 0 for no rows or a leading null,
            // the last row's value otherwise, and -1 on any failure.
            int value = 0;
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Config.MinBayesDisplay FROM  tbl_Config ",
                    connect);
                da = new System.Data.OleDb.OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (System.Data.DataRow row in ds.Tables["MyTable"].Rows) {
                    if (row[0].ToString() == null || row[0].ToString() == "") { break; }
                    value = Convert.ToInt32(row[0]);
                }
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                value = -1;
            } finally { connect.Close(); }
            return value;
        }

        public void setMinBayesDisplay(int optValue) {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                // Like the other setters, this writes only to ConfigID 1 while the getter reads
                // all rows, so with one row in tbl_Config both see the same value.
                command = new OleDbCommand("UPDATE tbl_Config SET MinBayesDisplay = " + optValue.ToString() +
                    " WHERE  tbl_Config.ConfigID = 1",
                       connect);
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                return;
            } finally { connect.Close(); }
        }

        public void addMinBayesDisplay() {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                // Same step as addImageWriteWarn, for MinBayesDisplay; a repeat run fails on the
                // existing column and is only logged.
                command = new OleDbCommand("ALTER TABLE tbl_Config ADD MinBayesDisplay int null",
                    connect);
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                return;
            } finally { connect.Close(); }
        }
        #endregion

        #region PasswordSave

        /// <summary>
        /// Returns the current value of the SavePassword Config Setting
        /// </summary>
        /// <returns></returns>
        public bool getSavePassword() {
            // Starting at -1 means that no rows, a null first cell and an error all end up as
            // false below.
            int value = -1;
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("SELECT SavePassword FROM tbl_Config",
                    connect);
                da = new System.Data.OleDb.OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (System.Data.DataRow row in ds.Tables["MyTable"].Rows) {
                    if (row[0].ToString() == null || row[0].ToString() == "") { break; }
                    value = Convert.ToInt32(row[0]);
                }
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                value = -1;
            } finally { connect.Close(); }
            // Only a stored 1 counts as true; 0, any other number, null and the -1 from an error
            // all return false.
            if (value == 1) return true;
            else return false;
        }

        /// <summary>
        /// Set the value of the Save Password configuration setting
        /// </summary>
        /// <param name="optValue"></param>
        public void setSavePassword(int optValue) {
            // Values outside 0..1 are forced to 0, so setSavePassword(2) stores 0 and turns the
            // setting off rather than on.
            if (optValue > 1 || optValue < 0) optValue = 0;
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("UPDATE tbl_Config SET SavePassword = " + optValue.ToString() +
                    " WHERE  tbl_Config.ConfigID = 1",
                       connect);
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                return;
            } finally { connect.Close(); }
        }

        /// <summary>
        /// Function for updating tables to include the SavePassword configuration value.
        /// Adds a column of type Integer to tbl_Config titled "SavePassword", with no
        /// checking to see whether the column already exists.
        /// </summary>
        public void addSavePassword() {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("ALTER TABLE tbl_Config ADD SavePassword int null",
                    connect);
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                return;
            } finally { connect.Close(); }
        }
        #endregion

        #region userName

        /// <summary>
        /// Gets the username from config database
        /// </summary>
        /// <returns></returns>
        public String getUserName() {
            // Null is the result for no rows, an empty or null first cell, or a failed query, and
            // callers cannot tell these cases apart.
            String userName = null;
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Config.UserName FROM  tbl_Config ",
                    connect);
                da = new System.Data.OleDb.OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (System.Data.DataRow row in ds.Tables["MyTable"].Rows) {
                    if (row[0].ToString() == null || row[0].ToString() == "") { break; }
                    userName = row[0].ToString();
                }
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                userName = null;
            } finally { connect.Close(); }
            return userName;
        }

        public void setUserName(String userName) {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("UPDATE tbl_Config SET UserName = ? WHERE  tbl_Config.ConfigID = 1",
                       connect);
                // OLE DB binds ? placeholders by position, so the empty parameter name does not
                // matter. A null name is stored as an empty string, which getUserName then reports
                // as null: setUserName(null) followed by getUserName() gives null.
                command.Parameters.AddWithValue("", userName ?? "");
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                // There is no return here, but the effect matches the integer setters: the error
                // is logged and the method ends.
                System.Console.WriteLine("Error: " + ex.Message);
            } finally { connect.Close(); }
        }
        #endregion

        #region password

        public String getPassword() {


            // Reads userPassword the same way getUserName reads UserName: the last non-empty
            // value, or null when the first cell is empty, there are no rows, or the query fails.
            String password = null;
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Config.userPassword FROM  tbl_Config ",
                    connect);
                da = new System.Data.OleDb.OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (System.Data.DataRow row in ds.Tables["MyTable"].Rows) {
                    if (row[0].ToString() == null || row[0].ToString() == "") { break; }
                    password = row[0].ToString();
                }
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
                password = null;
            } finally { connect.Close(); }
            return password;
        }

        public void setPassword(String password) {
            connect = new OleDbConnection(DBConnection._DBconnectionString);
            try {
                connect.Open();
                command = new OleDbCommand("UPDATE tbl_Config SET userPassword = ? WHERE  tbl_Config.ConfigID = 1",
                       connect);
                // As in setUserName, null becomes an empty string, so after setPassword(null)
                // getPassword returns null.
                command.Parameters.AddWithValue("", password ?? "");
                command.ExecuteNonQuery();
            } catch (Exception ex) {
                System.Console.WriteLine("Error: " + ex.Message);
            } finally { connect.Close(); }
        }
        #endregion
    }
}
