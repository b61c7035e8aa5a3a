/*
 * Keeps custom image rows in tbl_UserImage together with a date stored per user name. The dates
 * are read and written through stored procedures, while the image rows are written with inline
 * SQL. UpsertCustomImage first asks ExistsCustomImage whether the UserImage_ID is present, then
 * calls InsertCustomImage or UpdateCustomImage, each on its own connection. Every method opens a
 * fresh connection, closes it in finally and passes any exception on to the caller.
 */
using System;
using DataProxy;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using RetailGalleryIII.PeldevelImageServer;

namespace RetailGalleryIII
{
    class CustomImages : DBConnection
    {
        private OleDbConnection connect;
        private OleDbCommand command;

        public DateTime GetCustomImagesDate(string username)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Set up the command object used to query information from the database.
                command = new OleDbCommand();
                // The parameter's name is not used for binding, because OLE DB passes parameters
                // by position, so this must stay the procedure's first parameter.
                OleDbParameter param1 = command.Parameters.Add("@UserName", OleDbType.VarChar, 255);
                param1.Direction = ParameterDirection.Input;
                param1.Value = username;

                command.Connection = connect;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "GetCustomImagesDate";

                // No stored date counts as the first date of a user who has not fetched yet.
                object date = command.ExecuteScalar();
                // ExecuteScalar gives null when the procedure returns no row and DBNull when the
                // date cell is empty. Neither is a DateTime, so both cases yield 1900-01-01.
                return date is DateTime ? (DateTime)date : new DateTime(1900, 1, 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connect.Close();
            }
        }

        public void UpdateCustomImagesDate(string username, DateTime dateTime)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Set up the command object used to query information from the database.
                command = new OleDbCommand();

                // The user name comes first and the date second, and this must match the
                // procedure's parameter order because binding is positional.
                OleDbParameter param1 = command.Parameters.Add("@UserName", OleDbType.VarChar, 255);
                param1.Direction = ParameterDirection.Input;
                param1.Value = username;

                OleDbParameter param2 = command.Parameters.Add("@DateTime", OleDbType.Date);
                param2.Direction = ParameterDirection.Input;
                param2.Value = dateTime;

                command.Connection = connect;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "UpdateCustomImagesDate";
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connect.Close();
            }
        }

        /// <summary>
        /// Insert or update is chosen by whether UserImage_ID already exists locally, and the check
        /// and the write each run on a separate connection.
        /// </summary>
        public void UpsertCustomImage(CustomImage image, DateTime dateLastModified)
        {
            if (!ExistsCustomImage(image.UserImage_ID))
            {
                InsertCustomImage(image);
            }
            else
            {
                UpdateCustomImage(image);
            }
        }

        private bool ExistsCustomImage(int pUserImageID)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Set up the command object used to query information from the database.
                command = new OleDbCommand();
                OleDbParameter param1 = command.Parameters.Add("@UserImageID", OleDbType.Integer);
                param1.Direction = ParameterDirection.Input;
                param1.Value = pUserImageID;

                command.Connection = connect;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "CountCustomImages";

                // CountCustomImages must return its count as a 32-bit integer for this cast to
                // succeed; any count above zero means the row exists.
                return (int)command.ExecuteScalar() > 0;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connect.Close();
            }
        }

        private void UpdateCustomImage(CustomImage image)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                string query = "UPDATE tbl_UserImage " +
                "SET userID = ?, imageID = ? " +
                "WHERE UserImage_ID = ?";

                // The values are added in placeholder order, with UserImage_ID last because it
                // fills the WHERE clause.
                command = new OleDbCommand(query, connect);
                command.Parameters.AddWithValue("", image.userID);
                command.Parameters.AddWithValue("", image.ImageInfo.ImageID);
                command.Parameters.AddWithValue("", image.UserImage_ID);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connect.Close();
            }
        }
        
        private void InsertCustomImage(CustomImage image)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                string query = "INSERT INTO tbl_UserImage ( " +
                    "UserImage_ID, " +
                    "userID, " +
                    "imageID " +
                    ") " +
                    "VALUES (?, ?, ?)";

                // UserImage_ID is supplied rather than generated, so the local row keeps the key
                // the image already carries, and a later UpsertCustomImage with that key takes the
                // update path.
                command = new OleDbCommand(query, connect);
                command.Parameters.AddWithValue("", image.UserImage_ID);
                command.Parameters.AddWithValue("", image.userID);
                command.Parameters.AddWithValue("", image.ImageInfo.ImageID);
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                connect.Close();
            }
        }
    }
}
