/*
 * Supplies string lists for combo boxes. Each local query opens its own OleDb connection from the
 * inherited connection string, fills a DataSet table named "MyTable" and copies the first column
 * of every row as text. Four lists are taken unchanged from a new BayesianQuery, and the rest
 * filter images on ImageTypeID = 1. The two make lists chain three queries over one open
 * connection, passing each result to the next as a comma-separated ID list. On any exception the
 * message goes to the console and the method returns whatever it had collected, and the connection
 * is closed in finally.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Data;

namespace RetailGalleryIII
{
    class CustomImageDetailsQuery :DataProxy.DBConnection
    {
  

        #region Private Variables

        /// <summary>
        /// Every query method overwrites these four fields, so they hold only the connection,
        /// command, adapter and DataSet of the most recent call; no method reads a value left by an
        /// earlier call.
        /// </summary>
        private OleDbConnection connect;
        private OleDbCommand command;
        private OleDbDataAdapter da;
        private DataSet ds;
        
        #endregion

        public ArrayList getAllTypesComboInfo()
        {
            // A new BayesianQuery is built per call and its list is returned as is; the next three
            // methods follow the same pattern.
            BayesianQuery bq = new BayesianQuery();
            return bq.getAllTypesComboInfo();
        }

        public ArrayList getAllMakesComboInfo()
        {
            BayesianQuery bq = new BayesianQuery();
            return bq.getAllMakesComboInfo();
        }

        public ArrayList getAllStylesComboInfo()
        {
            BayesianQuery bq = new BayesianQuery();
            return bq.getAllStylesComboInfo();
        }

        public ArrayList getAllWoodComboInfo()
        {
            BayesianQuery bq = new BayesianQuery();
            return bq.getAllWoodComboInfo();
        }

        public ArrayList getAllModelsComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            // The filter value is fixed at 1 and concatenated into the SQL text, as in every local
            // query below.
            int type=1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();
                
                // The left join keeps every type-1 image even without a matching instrument; such
                // rows give a null Model, which DBNull's ToString turns into an empty string
                // entry, and DISTINCT leaves one entry per model value.
                command = new OleDbCommand("SELECT DISTINCT tbl_Instrument.Model AS Model FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrTemp.Add(dr[0].ToString());
                }

            }
            catch (Exception ex)
            {
                // The exception is swallowed, so a caller sees an empty or partial list and can't
                // tell a failed query from an empty table.
                Console.WriteLine("Error: " + ex.Message);
            }
            finally
            {
                connect.Close();
            }
            return arrTemp;
        }


        public ArrayList getAllPreampsComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            int type = 1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // DISTINCT yields each preamp value once; a null Preamp becomes an empty string
                // entry.
                command = new OleDbCommand("SELECT DISTINCT tbl_Image.Preamp FROM    tbl_Image WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrTemp.Add(dr[0].ToString());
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
            return arrTemp;
        }

        /// <summary>
        /// Resolves names in three steps: type-1 image rows give microphone IDs, those give
        /// manufacturer IDs, and those give manufacturer names.
        /// </summary>
        public ArrayList getAllMicMakeComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            ArrayList arrMakes = new ArrayList();
            int type = 1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // No DISTINCT here, so a microphone used by several images is listed repeatedly;
                // the IN clause later makes repeats harmless.
                command = new OleDbCommand("SELECT tbl_Image.Mic_ID FROM    tbl_Image WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    // Images without a microphone have a null Mic_ID and are skipped, so the
                    // joined list gets no empty items.
                    if (dr[0] != DBNull.Value)
                        arrTemp.Add(dr[0].ToString());
                }

                // Starting from null separates "no IDs" from a list: IDs 3, 5 and 3 build "3,5,3,"
                // and TrimEnd gives "3,5,3", while no IDs leave mics null.
                string mics = null;
                foreach (string id in arrTemp)
                {
                    mics += id;
                    mics += ",";

                }
                if (mics != null)
                {
                    mics = mics.TrimEnd(',');
                }

                // With no IDs the clause becomes IN (NULL), which matches no row, so the later
                // steps get empty lists and an empty result comes back without an error.
                command = new OleDbCommand("SELECT tbl_Microphone.ManufacturerID FROM    tbl_Microphone WHERE tbl_Microphone.MicrophoneID IN (" + (mics ?? "NULL") + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                DataTable tbl = ds.Tables["MyTable"];

                // arrTemp is cleared and reused for this step's manufacturer IDs.
                arrTemp.Clear();

                foreach (DataRow dr in tbl.Rows)
                {
                    arrTemp.Add(dr[0].ToString());
                }

                // Built like mics; several microphones from one maker give repeated IDs here.
                string manufacturer = null;
                foreach (string id in arrTemp)
                {
                    manufacturer += id;
                    manufacturer += ",";

                }
                if (manufacturer != null)
                {
                    manufacturer = manufacturer.TrimEnd(',');
                }
                // IN tests membership, so each manufacturer row is returned once however often its
                // ID was listed; there is no ORDER BY.
                command = new OleDbCommand("SELECT tbl_Manufacturer.Name FROM    tbl_Manufacturer WHERE tbl_Manufacturer.ManufacturerID IN (" + (manufacturer ?? "NULL") + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");


                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrMakes.Add(dr[0].ToString());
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
            // Only arrMakes is returned, so an exception before the last loop yields an empty
            // list.
            return arrMakes;
        }

        public ArrayList getAllMicModelComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            int type = 1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // Although microphones are the left side of the join, the WHERE test on
                // tbl_Image.ImageTypeID rejects rows without a matching image, since NULL never
                // equals 1, so only models of microphones used by a type-1 image are listed.
                command = new OleDbCommand("SELECT DISTINCT tbl_Microphone.Model FROM    (tbl_Microphone LEFT OUTER JOIN tbl_Image ON tbl_Image.Mic_ID = tbl_Microphone.MicrophoneID) WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrTemp.Add(dr[0].ToString());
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
            return arrTemp;
        }

        public ArrayList getAllMicDistancesComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            int type = 1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // Each distinct distance appears once, converted to text with ToString.
                command = new OleDbCommand("SELECT DISTINCT tbl_Image.MicDistance FROM    tbl_Image WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrTemp.Add(dr[0].ToString());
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
            return arrTemp;
        }

        /// <summary>
        /// Follows the same three steps as getAllMicMakeComboInfo, with pickup IDs and tbl_Pickup
        /// in place of microphones, including the IN (NULL) fallback when no image has a pickup.
        /// </summary>
        public ArrayList getAllPickupMakeComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            ArrayList arrMakes = new ArrayList();
            int type = 1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Image.Pickup_ID FROM    tbl_Image WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    // Images without a pickup have a null Pickup_ID and are left out of the ID
                    // list.
                    if (dr[0] != DBNull.Value)
                        arrTemp.Add(dr[0].ToString());
                }

                string pics= null;
                foreach (string id in arrTemp)
                {
                    pics += id;
                    pics += ",";

                }
                if (pics != null)
                {
                    pics = pics.TrimEnd(',');
                }

                command = new OleDbCommand("SELECT tbl_Pickup.ManufacturerID FROM    tbl_Pickup WHERE tbl_Pickup.PickupID IN (" + (pics ?? "NULL") + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                DataTable tbl = ds.Tables["MyTable"];

                // arrTemp is cleared and reused for the pickup manufacturer IDs.
                arrTemp.Clear();

                foreach (DataRow dr in tbl.Rows)
                {
                    arrTemp.Add(dr[0].ToString());
                }

                string manufacturer = null;
                foreach (string id in arrTemp)
                {
                    manufacturer += id;
                    manufacturer += ",";

                }
                if (manufacturer != null)
                {
                    manufacturer = manufacturer.TrimEnd(',');
                }
                command = new OleDbCommand("SELECT tbl_Manufacturer.Name FROM    tbl_Manufacturer WHERE tbl_Manufacturer.ManufacturerID IN (" + (manufacturer ?? "NULL") + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");


                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrMakes.Add(dr[0].ToString());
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
            // An exception before the name query completes returns an empty list.
            return arrMakes;
        }

        public ArrayList getAllPickupModelComboInfo()
        {
            ArrayList arrTemp = new ArrayList();
            int type = 1;
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // As with microphone models, the WHERE test on tbl_Image drops pickups with no
                // matching image, so only pickups used by a type-1 image are listed.
                command = new OleDbCommand("SELECT DISTINCT tbl_Pickup.Model FROM    (tbl_Pickup LEFT OUTER JOIN tbl_Image ON tbl_Image.Pickup_ID = tbl_Pickup.PickupID) WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow dr in ds.Tables["MyTable"].Rows)
                {
                    arrTemp.Add(dr[0].ToString());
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
            return arrTemp;
        }

      

        
    }
}
