/*
 * Reads and writes a gallery database through OleDb: devices, named image sets per device, image
 * records with their descriptions, tags and binary data, a default slot library, and one stored
 * user. Each method builds its own OleDbConnection from the inherited _DBconnectionString, opens
 * it, and runs one SQL text or stored procedure. It copies the result into plain values or an
 * ArrayList and closes the connection in a finally block, so no connection is left open between
 * calls. The image-set methods chain by key: a device name gives a DeviceID, a DeviceID plus a set
 * name gives set row Ids and image ids, and a set row Id drives rename, delete and image updates.
 * Apart from GetImageInfo, which rethrows, failures are written to the console and the caller gets
 * the method's starting value, such as 0, false, null, Int32.MaxValue, or an empty or partly
 * filled list.
 */
namespace RetailGalleryIII
{
    using System;
    using System.Collections;
    using System.Text;
    using System.Data.OleDb;
    using System.Data;
    using System.Drawing;

    using DataProxy;

    #region Image Query Class

    /// <summary>
    /// Takes its connection string from the base class DBConnection through the _DBconnectionString
    /// member, and holds no open connection beyond a single method call.
    /// </summary>
    internal class ImageQuery : DBConnection
    {
        #region Private members
        /// <summary>
        /// Connection, command and adapter are static, so every instance and the static
        /// GetImageInfo share them. Each call overwrites them with new objects, so after a call
        /// they hold only that call's closed connection and its last command.
        /// </summary>
        private static OleDbConnection connect;
        private static OleDbCommand command;
        private static OleDbDataAdapter da;
        /// <summary>
        /// Instance DataSet that each list query refills under the table name MyTable. It is read
        /// only inside the method that just filled it.
        /// </summary>
        private DataSet ds;
        #endregion Private members

        #region Methods
        /// <summary>
        /// Runs the GetImageInfo stored procedure for one instrument and one microphone. It returns
        /// the first three string columns of the first row joined by two spaces, so columns "X",
        /// "Y" and "Z" give "X  Y  Z". Unlike the other methods, errors reach the caller: the catch
        /// rethrows them, and the finally still closes the connection.
        /// </summary>
        public static string GetImageInfo(int InstrumentID, int MicrophoneID)
        {
            // The connection is created before the try, so an exception from its constructor goes
            // straight to the caller without reaching the catch or the finally. Every method in
            // the class follows this order.
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();
                command = new OleDbCommand();
                // OleDb binds parameters by position, not by name, so the order of these two Add
                // calls is the order in which the procedure receives the values. The @ names serve
                // only as labels.
                OleDbParameter instrumentParam = command.Parameters.Add("@InstrumentID", OleDbType.Integer);
                instrumentParam.Direction = ParameterDirection.Input;
                instrumentParam.Value = InstrumentID;
                OleDbParameter microphoneParam = command.Parameters.Add("@MicrophoneID", OleDbType.Integer);
                microphoneParam.Direction = ParameterDirection.Input;
                microphoneParam.Value = MicrophoneID;
                command.Connection = connect;
                command.CommandType = CommandType.StoredProcedure;
                command.CommandText = "GetImageInfo";
                OleDbDataReader ret = command.ExecuteReader();

                // The return value of Read is not checked. With no row, GetString throws, and that
                // exception reaches the caller through the rethrow. GetString also throws for a
                // NULL or non-string column.
                ret.Read();
                return ret.GetString(0) + "  " + ret.GetString(1) + "  " + ret.GetString(2);

            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Close runs on both success and error, including when Open itself failed. Closing
                // a connection that never opened does nothing.
                connect.Close();
            }
        }

        #region Image Sets

        /// <summary>
        /// Returns true when at least one tbl_ImageSet row for the device has this trimmed name. A
        /// null name makes Trim throw inside the try, so the catch logs it and false is returned,
        /// the same result as for a database error.
        /// </summary>
        public bool isImageSetNameExists(string imageSetName, int deviceID)
        {
            bool exists = false;
            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_ImageSet.ImageSetName " +
                                           "FROM  tbl_ImageSet " +
                                           "WHERE  tbl_ImageSet.ImageSetName = ? " +

                                           "AND  tbl_ImageSet.DeviceID = " + deviceID.ToString(), connect);
                // The name is the only bound parameter and fills the single ? in the WHERE clause.
                // The device id is already written into the SQL text.
                command.Parameters.AddWithValue("@ImageSetName", imageSetName.Trim());

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                // The names are collected only to be counted. Any returned row means the set
                // exists.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(row[0].ToString());
                }
                if (result.Count > 0)
                {
                    exists = true;
                }

            }
            catch (Exception ex)
            {
                // The error is only logged, and the method then returns false, so a caller cannot
                // tell a failure from a name that is not in use.
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return exists;
        }

        /// <summary>
        /// Looks up a DeviceID by exact, trimmed name. It returns 0 when no row matches or on any
        /// error, including a null name, which fails at Trim.
        /// </summary>
        public int getDeviceID(string deviceName)
        {
            int devID = 0;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();
                // One specific device name is swapped for another before the lookup, so both names
                // resolve to the ID stored under the second name.
                if (deviceName == "Chili")
                {
                    deviceName = "Aura Sixteen";
                }
                command = new OleDbCommand("SELECT DISTINCT tbl_Device.DeviceID " +
                                           "FROM tbl_Device " +
                                           "WHERE tbl_Device.DeviceName = ?", connect);
                command.Parameters.AddWithValue("@DeviceName", deviceName.Trim());

                object o = command.ExecuteScalar();

                // ExecuteScalar returns null when no row matches. A NULL DeviceID comes back as
                // DBNull instead, which fails the int unboxing and ends in the catch, leaving 0.
                if (o != null)
                {
                    devID = (int)o;
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return devID;
        }

        /// <summary>
        /// Returns every DeviceID in tbl_Device, once each because of DISTINCT, as boxed ints. If a
        /// value cannot be converted, the ids added before it stay in the list, so the result can
        /// be partial. A failure before Fill gives an empty list.
        /// </summary>
        public ArrayList getAllDevIDsInDeviceTable()
        {

            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_Device.DeviceID " +
                                           "FROM  tbl_Device ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(Convert.ToInt32(row[0]));
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Works like getAllDevIDsInDeviceTable but reads tbl_ImageSet, so it lists only devices
        /// that have at least one image-set row.
        /// </summary>
        public ArrayList getAllDevIDsInImageSet()
        {

            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_ImageSet.DeviceID " +
                                           "FROM  tbl_ImageSet ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(Convert.ToInt32(row[0]));
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;

        }

        /// <summary>
        /// Returns the name for a DeviceID, or null when no row matches or on error. A NULL name
        /// arrives as DBNull, which the string cast rejects, so that case also ends as null.
        /// </summary>
        public string getDeviceName(int deviceID)
        {
            string deviceName = null;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_Device.DeviceName " +
                                           "FROM  tbl_Device " +
                                           "WHERE  tbl_Device.DeviceID = " + deviceID.ToString(), connect);
                deviceName = (string)command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return deviceName;
        }

        /// <summary>
        /// Returns all distinct device names as strings. A NULL name becomes an empty string
        /// through DBNull.ToString.
        /// </summary>
        public ArrayList getAllDeviceNames()
        {
            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_Device.DeviceName " +
                                           "FROM  tbl_Device ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(row[0].ToString());
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the distinct set names for one device. A set is stored as several tbl_ImageSet
        /// rows sharing DeviceID and ImageSetName, one per image as getSetImages reads them, so
        /// DISTINCT collapses these rows to one entry per set.
        /// </summary>
        public ArrayList getSetsName(int deviceID)
        {
            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT  DISTINCT tbl_ImageSet.ImageSetName " +
                                           "FROM  tbl_ImageSet " +
                                           "WHERE  tbl_ImageSet.DeviceID = " + deviceID.ToString(), connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(row[0].ToString());
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the smallest tbl_ImageSet.Id among the rows of the named set for the device.
        /// This Id is the key that getImageId, renameImageSet, deleteImageSet and updateImageID
        /// take.
        /// </summary>
        public int getSetId(int deviceID, string setName)
        {
            ArrayList idArr = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT  DISTINCT tbl_ImageSet.Id " +
                                           "FROM  tbl_ImageSet " +
                                           "WHERE  tbl_ImageSet.DeviceID = " + deviceID.ToString() +
                                            " AND tbl_ImageSet.ImageSetName = ?", connect);
                // The set name is the only parameter. The device id is already written into the
                // SQL text.
                command.Parameters.AddWithValue("@ImageSetName", setName.Trim());

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    idArr.Add(row[0].ToString());
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            // Int32.MaxValue is the not-found result: with no rows, or after a database error, the
            // loop does nothing. For example, Ids 12, 7 and 30 give 7. The conversion runs after
            // the finally, outside the try, so a failure here reaches the caller.
            int id = Int32.MaxValue;
            foreach (string s in idArr)
            {
                if (Convert.ToInt32(s) < id)
                {
                    id = Convert.ToInt32(s);
                }
            }
            return id;
        }

        /// <summary>
        /// Returns every ImageID row of the named set as boxed ints, without DISTINCT, so an image
        /// listed twice appears twice. With no ORDER BY, the order is whatever the database
        /// returns. A null name fails at Trim and gives an empty list.
        /// </summary>
        public ArrayList getSetImages(int deviceID, string setName)
        {
            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT  tbl_ImageSet.ImageID " +
                                           "FROM  tbl_ImageSet " +
                                           "WHERE  tbl_ImageSet.DeviceID = " + deviceID.ToString() +
                                            " AND tbl_ImageSet.ImageSetName = ?", connect);
                command.Parameters.AddWithValue("@ImageSetName", setName.Trim());

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(Convert.ToInt32(row[0]));
                }

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }


        /// <summary>
        /// For one image, returns six strings in this order: instrument make and model, instrument
        /// type, style, top/back wood, microphone make and model, and mic distance. Callers read
        /// the list by position, and no match gives an empty list.
        /// </summary>
        public ArrayList getDetailImageDesc(int imageID)
        {
            ArrayList result = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // The LEFT OUTER JOINs keep the image row even when its instrument, microphone or
                // lookup rows are missing. Fields from missing rows are then NULL and later become
                // empty strings. tbl_Manufacturer is joined twice, as InstrManuf and MicManuf, and
                // tbl_Wood twice, as woodTop and woodBack, so each maker and each wood gets its
                // own row.
                command = new OleDbCommand("SELECT InstrManuf.Name + ' ' +  tbl_Instrument.Model AS MakeModel, " +
                                               "tbl_InstrumentType.Name AS Type, tbl_InstrumentStyle.style AS Style, " +
                                               "woodTop.wood + ' / ' + woodBack.wood AS Wood, " +
                                            "MicManuf.Name + ' ' +  tbl_Microphone.Model AS MicMakeModel, " +
                                            "tbl_Image.MicDistance AS MicDistance " +

                                            "FROM (((((((tbl_Image LEFT OUTER JOIN " +
                                                    "tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) " +
                                                    "LEFT OUTER JOIN tbl_Manufacturer AS InstrManuf ON " +
                                                    "tbl_Instrument.ManufacturerID =  InstrManuf.ManufacturerID) " +
                                                    "LEFT OUTER JOIN tbl_InstrumentType ON " +
                                                    "tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) " +
                                                    "LEFT OUTER JOIN tbl_InstrumentStyle ON " +
                                                    "tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) " +
                                                    "LEFT OUTER JOIN tbl_Wood AS woodTop ON " +
                                                "tbl_Instrument.TopWoodID = woodTop.woodID) " +
                                                    "LEFT OUTER JOIN tbl_Wood AS woodBack ON " +
                                                    "tbl_Instrument.BackWoodID = woodBack.woodID) " +
                                                    "LEFT OUTER JOIN tbl_Microphone ON " +
                                                    "tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) " +
                                                    "LEFT OUTER JOIN tbl_Manufacturer AS MicManuf ON " +
                                                    "tbl_Microphone.ManufacturerID =  MicManuf.ManufacturerID " +
                                                    "WHERE  tbl_Image.ImageID = " + imageID.ToString(), connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");

                // Each matching row adds six entries, so a count above six means more than one row
                // carried this ImageID.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    result.Add(row[0].ToString());
                    result.Add(row[1].ToString());
                    result.Add(row[2].ToString());
                    result.Add(row[3].ToString());
                    result.Add(row[4].ToString());
                    result.Add(row[5].ToString());
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns one line: the instrument name, a dash, then the microphone maker's name and the
        /// microphone model. tbl_Manufacturer is reached through tbl_Microphone here, so the maker
        /// named is the microphone's. No match gives null, and a DBNull result fails the string
        /// cast and also ends as null.
        /// </summary>
        public string getImageDesc(int imageID)
        {
            string imageDesc = null;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentName + ' - ' +  tbl_Manufacturer.Name " +
                                                " + ' ' + tbl_Microphone.Model AS ImageDesc " +
                                            "FROM  ((tbl_Image LEFT OUTER JOIN tbl_Instrument ON " +
                                            "tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) " +
                                            "LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) " +
                                            "LEFT OUTER JOIN tbl_Manufacturer ON " +
                                            "tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID " +
                                            "WHERE  tbl_Image.ImageID = " + imageID.ToString(), connect);

                imageDesc = (string)command.ExecuteScalar();


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return imageDesc;
        }



        /// <summary>
        /// Adds one tbl_ImageSet row for the device with the trimmed name and image id 559, the
        /// same id that populate_tbl_DefaultLib writes into every default slot. There is no
        /// duplicate check here; isImageSetNameExists reports whether the name is already in use
        /// for the device. A null name throws at Trim, which the catch logs, and nothing is
        /// inserted.
        /// </summary>
        public void createNewImageSet(int deviceID, string imageSetName)
        {
            int defaultImageID = 559;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("INSERT INTO tbl_ImageSet " +
                                               "(DeviceID , ImageSetName , ImageID) " +
                                               " VALUES ( " + deviceID.ToString() + " , " +
                                               "?, " + defaultImageID.ToString() + " )", connect);
                command.Parameters.AddWithValue("@ImageSetName", imageSetName.Trim());
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
        }

        /// <summary>
        /// Reads tbl_Device.Slots for the device. It returns 0 for an unknown device, for a NULL
        /// value (which fails the unboxing) or on error.
        /// </summary>
        public int getDeviceSlotsNum(int deviceID)
        {
            int retVal = 0;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_Device.Slots " +
                                           "FROM  tbl_Device " +
                                           "WHERE  tbl_Device.DeviceID = " + deviceID.ToString(), connect);

                object o = command.ExecuteScalar();
                if (o != null)
                {
                    retVal = (int)o;
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return retVal;
        }

        /// <summary>
        /// Returns the ImageID of the tbl_ImageSet row with this Id. With no row, ExecuteScalar
        /// returns null and the unboxing throws, so the catch logs it and 0 is returned, the same
        /// value as for any other failure.
        /// </summary>
        public int getImageId(int setID)
        {
            int result = 0;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_ImageSet.ImageID " +
                                           "FROM  tbl_ImageSet " +
                                           "WHERE tbl_ImageSet.Id = " + setID.ToString(), connect);
                result = (int)command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Changes the name only on the one row whose Id is setID. Other rows of the same set keep
        /// the old name unless they are renamed through their own Ids.
        /// </summary>
        public void renameImageSet(int setID, string newImageSetName)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("UPDATE tbl_ImageSet " +
                                           "SET ImageSetName = ? " +
                                           "WHERE  tbl_ImageSet.Id = " + setID.ToString(), connect);
                // A null name is stored as an empty string rather than passed as a null parameter
                // value. The name is trimmed, as in the other set queries.
                command.Parameters.AddWithValue("@ImageSetName", (newImageSetName ?? string.Empty).Trim());
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }

        }

        /// <summary>
        /// Deletes only the row with this Id. Other rows sharing its set name and device stay in
        /// the table.
        /// </summary>
        public void deleteImageSet(int setID)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("DELETE FROM tbl_ImageSet " +
                                           "WHERE  tbl_ImageSet.Id = " + setID.ToString(), connect);
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }

        }

        /// <summary>
        /// Replaces the ImageID on one set row, keyed by Id, such as the row that createNewImageSet
        /// inserts with image 559.
        /// </summary>
        public void updateImageID(int setID, int newImageID)
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("UPDATE tbl_ImageSet " +
                                           "SET ImageID = " + newImageID.ToString() + " " +
                                           "WHERE  tbl_ImageSet.Id = " + setID.ToString(), connect);
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
        }

        #endregion

        /// <summary>
        /// Returns the ImageID for a tag, or 0 when no image has it. The ulong tag is written into
        /// the SQL as decimal text. A NULL ImageID comes back as DBNull, fails the unboxing and
        /// also gives 0.
        /// </summary>
        public int getImageIDByTag(ulong tag)
        {
            int result = 0;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT tbl_Image.ImageID " +
                                               "FROM  tbl_Image " +
                                              "WHERE  tbl_Image.TagId = " + tag.ToString(), connect);
                object o = command.ExecuteScalar();
                result = (o != null) ? (int)o : 0;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }


        /// <summary>
        /// The image's TagId, the id the unit keeps for it. No match, a NULL tag, or an error,
        /// gives 0.
        /// </summary>
        public uint getImageTag(int imageID)
        {
            uint result = 0;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Image.TagId FROM  tbl_Image " +
                                            "WHERE  tbl_Image.ImageID = ?", connect);
                command.Parameters.AddWithValue("@ImageID", imageID);
                object o = command.ExecuteScalar();
                // Convert.ToUInt32 throws OverflowException for a negative value or one above
                // 4,294,967,295, and the catch then leaves 0. So a stored tag such as
                // 5,000,000,000, which getImageIDByTag can look up as a ulong, is returned here as
                // 0.
                result = (o != null && o != DBNull.Value) ? Convert.ToUInt32(o) : 0;

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the raw ImageData bytes, or null when no row matches or on error. A NULL
        /// ImageData is DBNull, which the byte[] cast rejects, so that case also gives null.
        /// </summary>
        public byte[] getImageBinaryData(int imageID)
        {
            byte[] result = null;

            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Image.ImageData FROM  tbl_Image " +
                                            "WHERE  tbl_Image.ImageID = " + imageID.ToString(), connect);

                result = (byte[])command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }

            return result;
        }

        /// <summary>
        /// Returns the number of rows in tbl_Image. The int unboxing needs COUNT to come back as a
        /// 32-bit integer; any other type makes the cast throw, and 0 is returned.
        /// </summary>
        public int getTotalImagesCount()
        {
            int count = 0;

            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT COUNT (*) FROM  tbl_Image ", connect);

                count = (int)command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }

            return count;
        }

        /// <summary>
        /// Writes the fixed default library: Ids 1 to 20, with device 1 on slots 0 to 3 and device
        /// 2 on slots 0 to 15, each pointing at image 559. The inserts share one try with no
        /// transaction, so the first insert that fails stops the remaining ones, and the rows
        /// already written stay.
        /// </summary>
        public void populate_tbl_DefaultLib()
        {
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('1','1','0','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('2','1','1','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('3','1','2','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('4','1','3','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('5','2','0','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('6','2','1','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('7','2','2','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('8','2','3','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('9','2','4','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('10','2','5','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('11','2','6','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('12','2','7','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('13','2','8','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('14','2','9','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('15','2','10','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('16','2','11','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('17','2','12','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('18','2','13','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('19','2','14','559')", connect);
                command.ExecuteNonQuery();
                command = new OleDbCommand("INSERT INTO " +
                                           "tbl_DefaultLib ( Id,DeviceID,SlotNum,ImageID ) " +
                                           "VALUES ('20','2','15','559')", connect);
                command.ExecuteNonQuery();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }

        }

        /// <summary>
        /// revisionNumber is not used in the query. Only the device and slot pick the row, and 0 is
        /// returned when nothing matches.
        /// </summary>
        public int getDefaultLibImageID(int devID, int slotNum, string revisionNumber)
        {
            int result = 0;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                // If several rows share the device and slot, ExecuteScalar uses the first row
                // returned. With the rows that populate_tbl_DefaultLib writes, device 2 slot 5
                // gives 559, while device 1 slot 5 has no row and gives 0.
                command = new OleDbCommand("SELECT ImageID " +
                                           "FROM tbl_DefaultLib " +
                                           "WHERE DeviceID = " + devID.ToString() + " " +
                                           "AND SlotNum = " + slotNum.ToString(),
                                            connect);
                object o = command.ExecuteScalar();
                // A NULL ImageID arrives as DBNull, not null, so it fails the unboxing and ends in
                // the catch, still returning 0.
                if (o != null)
                {
                    result = (int)o;
                }


            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return result;
        }

        /// <summary>
        /// Returns the name from the first tbl_User row the query returns. With no ORDER BY, TOP 1
        /// picks no particular row when there are several. No row, a NULL value (rejected by the
        /// string cast) or an error leaves null, which is replaced by a fixed fallback name.
        /// </summary>
        public string getUserName()
        {
            string result = null;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT TOP 1 tbl_User.UserName " +
                                           "FROM  tbl_User ", connect);
                result = (string)command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            // The fallback also covers the error path, because the catch leaves result null.
            if (result == null)
            {
                result = "DefaultUser";
            }
            return result;
        }

        /// <summary>
        /// Follows the same pattern as getUserName for the password column, including a fixed
        /// fallback value whenever the read yields null.
        /// </summary>
        public string getUserPassword()
        {
            string result = null;
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT TOP 1 tbl_User.password " +
                                           "FROM  tbl_User ", connect);
                result = (string)command.ExecuteScalar();

            }
            catch (Exception ex)
            {
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            if (result == null)
            {
                result = "user";
            }
            return result;
        }
        #endregion Methods


    }
    #endregion
}
