/*
 * Stores public image records, including their binary image data, in the local tbl_Image table,
 * and keeps a date per user name through stored procedures. UpsertPublicImage compares a record's
 * DateLastModified with its Rec_Date to decide whether an existing row may be overwritten. It then
 * uses ExistsPublicImage to choose between InsertPublicImage and UpdatePublicImage. Each method
 * opens its own connection, closes it in finally and rethrows any error to the caller.
 */
using System;
using DataProxy;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;
using RetailGalleryIII.PeldevelImageServer;

namespace RetailGalleryIII
{
    class PublicImages : DBConnection
    {
        private OleDbConnection connect;
        private OleDbCommand command;

        public DateTime GetPublicImagesDate(string username)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Set up the command object used to query information from the database.
                command = new OleDbCommand();
                // As in the other stored-procedure calls, this parameter binds by position, not by
                // its name.
                OleDbParameter param1 = command.Parameters.Add("@UserName", OleDbType.VarChar, 255);
                param1.Direction = ParameterDirection.Input;
                param1.Value = username;

                command.Connection = connect;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "GetPublicImagesDate";

                // The result is cast directly, so the procedure must return a DateTime for this
                // user. No row or an empty date makes the cast throw, and that exception reaches
                // the caller.
                return (DateTime)command.ExecuteScalar();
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

        public void UpdatePublicImagesDate(string username, DateTime dateTime)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Set up the command object used to query information from the database.
                command = new OleDbCommand();

                // The user name must come before the date to match the procedure's parameter
                // order.
                OleDbParameter param1 = command.Parameters.Add("@UserName", OleDbType.VarChar, 255);
                param1.Direction = ParameterDirection.Input;
                param1.Value = username;

                OleDbParameter param2 = command.Parameters.Add("@DateTime", OleDbType.Date);
                param2.Direction = ParameterDirection.Input;
                param2.Value = dateTime;

                command.Connection = connect;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "UpdatePublicImagesDate";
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

        public void UpsertPublicImage(ImageInfo_G3 image)
        {
            // A record modified after its Rec_Date replaces any existing row; otherwise an
            // existing row is left alone and only a missing one is inserted. For example, a
            // DateLastModified one day after Rec_Date updates row 42 if present, while equal dates
            // leave row 42 unchanged.
            if (image.DateLastModified > image.Rec_Date)
            {
                // If exists, update... else, insert
                if (ExistsPublicImage(image.ImageID))
                {
                    UpdatePublicImage(image);
                }
                else
                {
                    InsertPublicImage(image);
                }
            }
            else
            {
                // If doesn't exist, insert it.
                if (!ExistsPublicImage(image.ImageID))
                {
                    InsertPublicImage(image);
                }
            }
        }

        private bool ExistsPublicImage(int pImageID)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Set up the command object used to query information from the database.
                command = new OleDbCommand();
                OleDbParameter param1 = command.Parameters.Add("@ImageID", OleDbType.Integer);
                param1.Direction = ParameterDirection.Input;
                param1.Value = pImageID;

                command.Connection = connect;
                command.CommandType = System.Data.CommandType.StoredProcedure;
                command.CommandText = "CountPublicImages";
                

                // The count must come back as a 32-bit integer for the cast to succeed; any value
                // above zero means the ImageID is already stored.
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

        private void UpdatePublicImage(ImageInfo_G3 image)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // Thirteen SET columns plus the ImageID in the WHERE clause make fourteen
                // placeholders, filled by position from the parameters below.
                string query = "UPDATE tbl_Image   SET Instrument_ID = ?,       " +
                "Pickup_ID = ?,       " +
                "Mic_ID = ?,       " +
                "MicDistance = ?,       " +
                "Rec_Date = ?,       " +
                "ImageTypeID = ?,       " +
                "Notes = ?,       " +
                "SecurityLevelID = ?,       " +
                "DateLastModified = ?,       " +
                "ImageData = ?,       " +
                "ImageName = ?,       " +
                "TagId = ?,       " +
                "Preamp = ? " +
                "WHERE ImageID = ?";

                command = new OleDbCommand(query, connect);
                command.Parameters.AddWithValue("", image.Instrument_ID);
                command.Parameters.AddWithValue("", image.Pickup_ID);
                command.Parameters.AddWithValue("", image.Mic_ID);
                command.Parameters.AddWithValue("", image.MicDistance);
                command.Parameters.AddWithValue("", image.Rec_Date);
                command.Parameters.AddWithValue("", image.ImageTypeID);
                command.Parameters.AddWithValue("", image.Notes);
                command.Parameters.AddWithValue("", image.SecurityLevelID);
                command.Parameters.AddWithValue("", image.DateLastModified);
                // ImageData64 is Base64 text and is decoded to bytes before it is stored. Text
                // that is not valid Base64 throws FormatException here, before any write, and the
                // finally block still closes the connection.
                command.Parameters.AddWithValue("", Convert.FromBase64String(image.ImageData64));
                command.Parameters.AddWithValue("", image.ImageName);
                command.Parameters.AddWithValue("", image.TagId);
                command.Parameters.AddWithValue("", image.Preamp);
                // ImageID goes last because it fills the WHERE placeholder; moving it would bind
                // values to the wrong columns.
                command.Parameters.AddWithValue("", image.ImageID);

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

        
        private void InsertPublicImage(ImageInfo_G3 image)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // ImageID is written explicitly, so the local row keeps the same ID that
                // ExistsPublicImage checks on the next upsert.
                string query = "INSERT INTO tbl_Image (" +
                    " ImageID, " +                    
                    "Instrument_ID, " +
                    "Pickup_ID, " +
                    "Mic_ID, " +
                    "MicDistance, " +
                    "Rec_Date, " +
                    "ImageTypeID, " +
                    "Notes, " +
                    "SecurityLevelID, " +
                    "DateLastModified, " +
                    "ImageData, " +
                    "ImageName, " +
                    "TagId, " +
                    "Preamp" +
                    " ) " +
                    "VALUES (?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?, ?)";

                command = new OleDbCommand(query, connect);
                // Fourteen values in column order, with ImageID first, match the fourteen
                // placeholders one to one.
                command.Parameters.AddWithValue("", image.ImageID);
                command.Parameters.AddWithValue("", image.Instrument_ID);
                command.Parameters.AddWithValue("", image.Pickup_ID);
                command.Parameters.AddWithValue("", image.Mic_ID);
                command.Parameters.AddWithValue("", image.MicDistance);
                command.Parameters.AddWithValue("", image.Rec_Date);
                command.Parameters.AddWithValue("", image.ImageTypeID);
                command.Parameters.AddWithValue("", image.Notes);
                command.Parameters.AddWithValue("", image.SecurityLevelID);
                command.Parameters.AddWithValue("", image.DateLastModified);
                // The image data is decoded the same way as in UpdatePublicImage; a null
                // ImageData64 makes Convert.FromBase64String throw ArgumentNullException.
                command.Parameters.AddWithValue("", Convert.FromBase64String(image.ImageData64));
                command.Parameters.AddWithValue("", image.ImageName);
                command.Parameters.AddWithValue("", image.TagId);
                command.Parameters.AddWithValue("", image.Preamp);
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
