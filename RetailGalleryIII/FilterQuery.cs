/*
 * Queries an OleDb (Jet SQL) database for gallery images and for the instrument attributes used to
 * narrow them: type, style, make, top wood and back wood. The Default* methods return an
 * unfiltered image grid, and the All*ListInfo methods each return one distinct option list. Each
 * Filter* method first turns every selection array into its own set of InstrumentIDs with one
 * parameterized query per attribute. It then runs the grid query and the remaining option queries,
 * keeping only instruments present in every set. Filter* results go into the shared retValues
 * struct, whose ArrayLists are created once in the constructor and only appended to. Every method
 * opens its own connection, writes failures to the console instead of throwing, and closes the
 * connection in finally.
 */
using System;
using System.Collections;
using DataProxy ;
using System.Data ;
using System.Data.OleDb; 

namespace RetailGalleryIII
{
    /// <summary>
    /// Every public method builds a new connection from DataProxy.DBConnection._DBconnectionString,
    /// so the only setup an instance needs is its constructor.
    /// </summary>
    class FilterQuery : DBConnection 
    {
        /// <summary>
        /// These four fields are reassigned before each use by every query step. After a call they
        /// hold only the objects of that call's last query, and no method reads a value left here
        /// by an earlier call.
        /// </summary>
        OleDbConnection connect;
        OleDbCommand command;
        OleDbDataAdapter da ;
        DataSet ds ;

        /// <summary>
        /// The Filter* methods fill this in place and then return it. retValuesStruct is a struct
        /// of references, so the returned copy shares its DataTable and ArrayLists with this field,
        /// and changes made through either are seen by both.
        /// </summary>
        public retValuesStruct retValues;

        /// <summary>
        /// Gives every list a non-null empty ArrayList and the grid an empty DataTable, so
        /// retValues can be read even when a Filter* method fails before reaching a given query.
        /// The lists are never replaced or cleared afterwards, so entries from successive Filter*
        /// calls on one instance pile up: two FilterTypes calls that both find style X leave X in
        /// _styleList twice.
        /// </summary>
        public FilterQuery() {
            retValues = new retValuesStruct();

            retValues._gridTable = new DataTable();

            retValues._styleList = new ArrayList();

            retValues._makeList = new ArrayList();

            retValues._topWoodList = new ArrayList();

            retValues._backWoodList = new ArrayList();

        }

        /// <summary>
        /// OleDb ignores parameter names and binds by position, so values must be added in the same
        /// order as the '?' placeholders they fill. Each Filter* method calls this right after
        /// building the command whose IN list got one '?' per element of the same array. A null
        /// element is sent as an empty string, so it matches only rows whose column holds an empty
        /// string, never a Null one.
        /// </summary>
        private static void AddParameters(OleDbCommand cmd, string[] values)
        {
            foreach (string value in values)
            {
                cmd.Parameters.AddWithValue("?", value ?? string.Empty);
            }
        }

        /// <summary>
        /// An IN list built as "a,b," without its last comma, or NULL (which matches nothing) when
        /// nothing was added. Jet takes neither "IN (a,b,)" nor "IN ()".
        /// </summary>
        private static string InList(string list)
        {
            // TrimEnd strips every trailing comma. For example, '?,?,' becomes '?,?', giving 'IN
            // (?,?)', and an ID list '3,7,' becomes '3,7', giving 'IN (3,7)'.
            return list == null ? "NULL" : list.TrimEnd(',');
        }

        //Default Values

        public DataTable DefaultGridCustomInfo()
        {
            // Stays null if opening the connection or running the query fails, so in that case the
            // caller gets null rather than an empty table.
            DataTable dbGrid = null;
            

            // A new connection for this call only; the finally block closes it whether or not the
            // query succeeds.
            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // Rows start from tbl_UserImage, so only images listed there appear. Every join is
                // LEFT OUTER, so a missing instrument, style, wood or microphone leaves those
                // columns Null instead of dropping the image. Jet needs every join after the first
                // wrapped in its own parentheses, hence the nested brackets. The Mic column
                // reaches tbl_Manufacturer through tbl_Microphone, so it names the microphone's
                // maker, not the instrument's.
                command = new OleDbCommand("SELECT tbl_UserImage.imageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood," +
                "tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM    (((((((tbl_UserImage LEFT OUTER JOIN tbl_Image ON tbl_Image.ImageID = tbl_UserImage.imageID) LEFT OUTER JOIN " +
                "tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                // Fill uses the connection opened above and leaves it open. It creates a table
                // named MyTable in the new DataSet, which the next line looks up by that name.
                da.Fill(ds, "MyTable");
                dbGrid = ds.Tables["MyTable"];
                
            }
            catch (Exception exc)
            {
                // Errors are only written to the console. The method then returns whatever dbGrid
                // holds, which is null unless the table was read.
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                // Runs even when Open throws; closing a connection that never opened raises no
                // error.
                connect.Close();
            }
            return dbGrid;
        }


        /// <summary>
        /// Same columns and joins as DefaultGridCustomInfo, but rooted on tbl_Image, so every image
        /// row is returned, not only those listed in tbl_UserImage.
        /// </summary>
        public DataTable DefaultGridInfo()
        {
            DataTable dbGrid = null;


            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // Wood and Mic are built with Jet's + operator, which gives Null when either side
                // is Null. A missing top or back wood therefore makes the whole Wood value Null
                // rather than a half-filled string.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood," +
                "tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM    ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");
                // A fresh DataSet per call means MyTable here always holds this query's rows only.
                dbGrid = ds.Tables["MyTable"];

            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return dbGrid;
        }


        /// <summary>
        /// Returns the distinct instrument type names of images whose ImageTypeID equals the local
        /// value type. It is the only All*ListInfo method that filters on image type.
        /// </summary>
        public ArrayList AllTypeListInfo()
        {

            ArrayList types = new ArrayList();

            // Concatenated into the SQL as a literal, so the query compares ImageTypeID with 1;
            // changing this value changes which images contribute types.
            int type = 1; //Select Instrument Type from db..

            

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // The LEFT OUTER joins keep images with no instrument or no type. Such images
                // produce a Null name in the result.
                command = new OleDbCommand("SELECT DISTINCT tbl_InstrumentType.Name AS Type " +
                "FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID " +
                "WHERE tbl_Image.ImageTypeID = " + type.ToString() +"", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    // A Null cell is DBNull, whose ToString returns an empty string, so such rows
                    // appear in the list as ''. DISTINCT keeps at most one of each name, including
                    // at most one ''.
                    types.Add(row[0].ToString());
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            // Returned even after an error, holding any names read before the failure, or none.
            return types;
        }

        /// <summary>
        /// Distinct styles of instruments that appear in at least one image, with no ImageTypeID
        /// filter.
        /// </summary>
        public ArrayList AllStyleListInfo()
        {

            ArrayList styles = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // Starting from tbl_Image limits the options to instruments that have an image. An
                // image without an instrument or style yields a Null, which becomes '' in the
                // list.
                command = new OleDbCommand("SELECT DISTINCT tbl_InstrumentStyle.style AS Style " +
                "FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID " , connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    styles.Add(row[0].ToString());
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return styles;
        }

        /// <summary>
        /// Distinct makes of instruments that have an image, taken through the instrument's own
        /// ManufacturerID.
        /// </summary>
        public ArrayList AllMakeListInfo()
        {

            ArrayList makes = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                // The grid queries join tbl_Manufacturer through the microphone instead, so a make
                // in this list need not appear in any grid's Mic column.
                command = new OleDbCommand("SELECT DISTINCT tbl_Manufacturer.Name AS Make " +
                "FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Manufacturer.ManufacturerID = tbl_Instrument.ManufacturerID ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    makes.Add(row[0].ToString());
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return makes;
        }

        /// <summary>
        /// Distinct top wood names, through the woodTop alias of tbl_Wood joined on TopWoodID.
        /// </summary>
        public ArrayList AllTopWoodListInfo()
        {

            ArrayList wood = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT woodTop.wood AS TopWood " +
                "FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    wood.Add(row[0].ToString());
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return wood;
        }

        /// <summary>
        /// Same as AllTopWoodListInfo but joined on BackWoodID; both read the one tbl_Wood table
        /// under different aliases.
        /// </summary>
        public ArrayList AllBackWoodListInfo()
        {

            ArrayList wood = new ArrayList ();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);
            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT DISTINCT woodBack.wood AS BackWood " +
                "FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    wood.Add(row[0].ToString());
                }
            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return wood;
        }

        /// <summary>
        /// Given the selected type names, fills retValues with the images of instruments of those
        /// types. It also appends the style, make, top wood and back wood options found among those
        /// instruments.
        /// </summary>
        public retValuesStruct FilterTypes(string[] types)
        {

            // Holds InstrumentIDs as strings. They are later spliced straight into the SQL of the
            // follow-up queries as a literal list rather than passed as parameters.
            ArrayList instrumentIDList = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);

            // Starts null, not empty, so that with no selections InList yields NULL. Two types,
            // for example, make this '?,?,'.
            string typesString = null;
            foreach (string type in types)
            {
                typesString += "?,";
            }
            
            try
            {
                connect.Open();

                // Resolves the names to InstrumentIDs with a parameterized IN list. If types is
                // empty, the clause is IN (NULL), which matches no row, so every later query also
                // gets IN (NULL), and the grid and all option lists come back empty.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID "+
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID " +
                "where tbl_InstrumentType.Name IN (" + InList(typesString) + ")  ", connect);
                // Must come after the command is built and supply exactly as many values as the
                // '?' count built from the same array.
                AddParameters(command, types);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentIDList.Add(row[0].ToString());
                }

                // From here typesString is reused to hold the ID list: IDs 3 and 7 give '3,7,'. If
                // no instrument matched, it stays null and InList turns it into NULL.
                typesString = null;


                foreach (string id in instrumentIDList)
                {
                    typesString += id;
                    typesString += ",";
                }

                // Image grid restricted to images whose instrument is in the ID set. The columns
                // and joins match DefaultGridInfo's.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID " +
                "WHERE tbl_Image.Instrument_ID IN (" + InList(typesString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                // Replaces the grid table on the shared retValues; the table set by an earlier
                // call is not modified.
                retValues._gridTable = ds.Tables["MyTable"];
                

                // The option queries start from tbl_Instrument rather than tbl_Image, so
                // instruments with no image still contribute options, unlike the All*ListInfo
                // lists. The WHERE on tbl_Instrument.InstrumentID drops styles with no matching
                // instrument, so this LEFT OUTER JOIN acts as an inner join.
                command = new OleDbCommand("SELECT DISTINCT tbl_InstrumentStyle.style AS Style " +
                "FROM    tbl_InstrumentStyle LEFT OUTER JOIN " +
                "tbl_Instrument ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID where tbl_Instrument.InstrumentID IN (" + InList(typesString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    // Appends after any entries left by earlier calls on this instance.
                    retValues._styleList.Add(row[0].ToString());
                }


                // Makes here come from the instrument's own ManufacturerID, the same source as
                // AllMakeListInfo.
                command = new OleDbCommand("SELECT DISTINCT tbl_Manufacturer.Name AS Make "+
                "FROM    tbl_Manufacturer LEFT OUTER JOIN " +
                "tbl_Instrument ON  tbl_Instrument.ManufacturerID = tbl_Manufacturer.ManufacturerID where tbl_Instrument.InstrumentID IN (" + InList(typesString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._makeList.Add(row[0].ToString());
                }


                // tbl_Wood needs no alias because only the top wood is joined. An instrument
                // without a top wood contributes a Null, which becomes '' in the list.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS TopWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.TopWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._topWoodList.Add(row[0].ToString());
                }

                // Same shape as the top wood query, joined on BackWoodID instead.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS BackWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.BackWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._backWoodList.Add(row[0].ToString());
                }

            }
            catch (Exception exc)
            {
                // An error skips the remaining steps, so retValues may hold a new grid but only
                // some of the new option lists; it is still returned.
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return retValues  ;
        }

        /// <summary>
        /// Narrows by both types and styles. Each selection becomes its own ID set, and results
        /// keep only instruments present in both. Fills the grid and appends to the make, top wood
        /// and back wood lists; _styleList is left as it was.
        /// </summary>
        public retValuesStruct FilterStyles(string[] types, string[] styles)
        {

            ArrayList instrumentIDList = new ArrayList();

            ArrayList instrumentStyleIDList = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);

            // Both placeholder lists are built before opening, each sized to its own array, so
            // each parameterized query binds only its own values.
            string typesString = null;
            foreach (string type in types)
            {
                typesString += "?,";
            }

            string stylesString = null;
            foreach (string style in styles)
            {
                stylesString += "?,";
            }

            try
            {
                connect.Open();

                // Same type lookup as in FilterTypes; an empty types array yields IN (NULL) and so
                // an empty final result.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID " +
                "where tbl_InstrumentType.Name IN (" + InList(typesString) + ")  ", connect);
                AddParameters(command, types);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentIDList.Add(row[0].ToString());
                }

                typesString = null;


                foreach (string id in instrumentIDList)
                {
                    typesString += id;
                    typesString += ",";
                }


                // Resolves style names independently of the type set. The two sets are intersected
                // later by ANDing two IN clauses, not by joining them here.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID " +
                "where tbl_InstrumentStyle.style IN (" + InList(stylesString) + ")  ", connect);
                // Only the styles values are bound to this command; the type values went to the
                // previous command object.
                AddParameters(command, styles);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentStyleIDList.Add(row[0].ToString());
                }

                // From here stylesString holds the style-matched IDs, for example '7,9,'.
                stylesString = null;


                foreach (string id in instrumentStyleIDList)
                {
                    stylesString += id;
                    stylesString += ",";
                }

                // An image is kept only if its Instrument_ID is in both sets. With type IDs 3,7
                // and style IDs 7,9, only images of instrument 7 remain.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood," +
                "tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID " +
                "WHERE tbl_Image.Instrument_ID IN (" + InList(typesString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(stylesString) + ")", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                retValues._gridTable = ds.Tables["MyTable"];
                
                // Make options among instruments in both sets; as in FilterTypes, instruments
                // without images count too.
                command = new OleDbCommand("SELECT DISTINCT tbl_Manufacturer.Name AS Make " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Manufacturer ON  tbl_Instrument.ManufacturerID = tbl_Manufacturer.ManufacturerID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(stylesString) + ")", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._makeList.Add(row[0].ToString());
                }

                stylesString = null;


                foreach (string id in instrumentStyleIDList)
                {
                    stylesString += id;
                    stylesString += ",";
                }

                // Top wood options for the same intersection of type and style IDs.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS TopWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.TopWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(stylesString) + ")", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._topWoodList.Add(row[0].ToString());
                }

                stylesString = null;


                foreach (string id in instrumentStyleIDList)
                {
                    stylesString += id;
                    stylesString += ",";
                }

                // Back wood options for the same intersection; a missing back wood adds ''.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS BackWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.BackWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(stylesString) + ")", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._backWoodList.Add(row[0].ToString());
                }

            }
            catch (Exception exc)
            {
                // Steps not yet reached leave their retValues entries as they were before this
                // call.
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return retValues;
        }

        /// <summary>
        /// Narrows by types, styles and makes, each resolved to its own ID set. Fills the grid and
        /// appends top wood and back wood options for instruments present in all three sets;
        /// _styleList and _makeList are not touched.
        /// </summary>
        public retValuesStruct FilterMakes(string[] types, string[] styles, string[] makes)
        {
            ArrayList instrumentIDList = new ArrayList();

            ArrayList instrumentStyleIDList = new ArrayList();

            ArrayList instrumentManufacturerIDList = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);

            string typesString = null;
            foreach (string type in types)
            {
                typesString += "?,";
            }

            string stylesString = null;
            foreach (string style in styles)
            {
                stylesString += "?,";
            }

            // Each selection array gets its own placeholder string, so its IN list always has as
            // many '?' as values bound to it.
            string makesString = null;
            foreach (string make in makes)
            {
                makesString += "?,";
            }

            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID " +
                "where tbl_InstrumentType.Name IN (" + InList(typesString) + ")  ", connect);
                AddParameters(command, types);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentIDList.Add(row[0].ToString());
                }

                typesString = null;


                foreach (string id in instrumentIDList)
                {
                    typesString += id;
                    typesString += ",";
                }


                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID " +
                "where tbl_InstrumentStyle.style IN (" + InList(stylesString) + ")  ", connect);
                AddParameters(command, styles);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentStyleIDList.Add(row[0].ToString());
                }

                stylesString = null;


                foreach (string id in instrumentStyleIDList)
                {
                    stylesString += id;
                    stylesString += ",";
                }

                // Make names are matched through tbl_Instrument.ManufacturerID, the instrument's
                // maker, not through the microphone used in the grid's Mic column.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Manufacturer ON  tbl_Instrument.ManufacturerID = tbl_Manufacturer.ManufacturerID " +
                "where tbl_Manufacturer.Name IN (" + InList(makesString) + ")  ", connect);
                // Binds the makes values, in array order, to this third command only.
                AddParameters(command, makes);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentManufacturerIDList.Add(row[0].ToString());
                }

                // makesString now becomes the make-matched ID list, spliced literally into the
                // queries below.
                makesString = null;


                foreach (string id in instrumentManufacturerIDList)
                {
                    makesString += id;
                    makesString += ",";
                }


                // Three IN clauses on the same column intersect the type, style and make sets. If
                // any set is empty, its clause becomes IN (NULL) and the grid is empty.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood," +
                "tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID " +
                "WHERE tbl_Image.Instrument_ID IN (" + InList(typesString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(stylesString) + ") " +
                "AND tbl_Image.Instrument_ID IN (" + InList(makesString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                retValues._gridTable = ds.Tables["MyTable"];
                
                // Top wood options among instruments present in all three sets.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS TopWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.TopWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(stylesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(makesString) + ")", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._topWoodList.Add(row[0].ToString());
                }

                // Back wood options for the same three-way intersection.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS BackWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.BackWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(stylesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(makesString) + ")", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._backWoodList.Add(row[0].ToString());
                }

            }
            catch (Exception exc)
            {
                // Because the grid is assigned before the wood lists are read, a failure here can
                // leave a new grid with old or partial wood lists.
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return retValues;
        }

        /// <summary>
        /// Narrows by types, styles, makes and top woods. Appends back wood options for instruments
        /// present in all four ID sets and replaces the grid; the other option lists are not
        /// touched.
        /// </summary>
        public retValuesStruct FilterTopWood(string[] types, string[] styles, string[] makes, string[] topWood)
        {

            ArrayList instrumentIDList = new ArrayList();

            ArrayList instrumentStyleIDList = new ArrayList();

            ArrayList instrumentManufacturerIDList = new ArrayList();

            ArrayList instrumentTopwoodIDList = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);

            string typesString = null;
            foreach (string type in types)
            {
                typesString += "?,";
            }

            string stylesString = null;
            foreach (string style in styles)
            {
                stylesString += "?,";
            }

            string makesString = null;
            foreach (string make in makes)
            {
                makesString += "?,";
            }

            // The top wood selections get their own '?' list; topWood may differ in length from
            // the other arrays.
            string topWoodString = null;
            foreach (string wood in topWood)
            {
                topWoodString += "?,";
            }



            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID " +
                "where tbl_InstrumentType.Name IN (" + InList(typesString) + ")  ", connect);
                AddParameters(command, types);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentIDList.Add(row[0].ToString());
                }

                typesString = null;


                foreach (string id in instrumentIDList)
                {
                    typesString += id;
                    typesString += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID " +
                "where tbl_InstrumentStyle.style IN (" + InList(stylesString) + ")  ", connect);
                AddParameters(command, styles);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentStyleIDList.Add(row[0].ToString());
                }

                stylesString = null;


                foreach (string id in instrumentStyleIDList)
                {
                    stylesString += id;
                    stylesString += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Manufacturer ON  tbl_Instrument.ManufacturerID = tbl_Manufacturer.ManufacturerID " +
                "where tbl_Manufacturer.Name IN (" + InList(makesString) + ")  ", connect);
                AddParameters(command, makes);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentManufacturerIDList.Add(row[0].ToString());
                }

                makesString = null;


                foreach (string id in instrumentManufacturerIDList)
                {
                    makesString += id;
                    makesString += ",";
                }

                // Matches top wood names through TopWoodID only, so an instrument whose back wood
                // has the selected name is not picked up by this step.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.TopWoodID = tbl_Wood.woodID " +
                "where tbl_Wood.wood IN (" + InList(topWoodString) + ")  ", connect);
                // Binds the topWood values to this fourth command, in the order of its
                // placeholders.
                AddParameters(command, topWood);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentTopwoodIDList.Add(row[0].ToString());
                }

                // topWoodString switches from placeholders to the matched ID list, for example
                // '7,12,'.
                topWoodString = null;


                foreach (string id in instrumentTopwoodIDList)
                {
                    topWoodString += id;
                    topWoodString += ",";
                }

                // Back wood options among instruments that meet all four selections.
                command = new OleDbCommand("SELECT DISTINCT tbl_Wood.wood AS BackWood " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.BackWoodID = tbl_Wood.woodID WHERE tbl_Instrument.InstrumentID IN (" + InList(typesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(stylesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(makesString) + ") AND tbl_Instrument.InstrumentID IN (" + InList(topWoodString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                // The back wood list is filled before the grid query runs. If the grid query then
                // fails, the list holds the new options while _gridTable keeps its previous table.
                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    retValues._backWoodList.Add(row[0].ToString());
                }

                // Four IN clauses on tbl_Image.Instrument_ID keep only images whose instrument
                // passed every selection.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood," +
                "tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID " +
                "WHERE tbl_Image.Instrument_ID IN (" + InList(typesString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(stylesString) + ") " +
                "AND tbl_Image.Instrument_ID IN (" + InList(makesString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(topWoodString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                retValues._gridTable = ds.Tables["MyTable"];

            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return retValues;
        }

        /// <summary>
        /// Narrows by all five selections and replaces only the grid. With no option left to offer,
        /// every list in retValues is left as it was.
        /// </summary>
        public retValuesStruct FilterBackWood(string[] types, string[] styles, string[] makes, string[] topWood, string[] backWood)
        {

            ArrayList instrumentIDList = new ArrayList();

            ArrayList instrumentStyleIDList = new ArrayList();

            ArrayList instrumentManufacturerIDList = new ArrayList();

            ArrayList instrumentTopwoodIDList = new ArrayList();

            ArrayList instrumentBackwoodIDList = new ArrayList();

            connect = new OleDbConnection(DataProxy.DBConnection._DBconnectionString);

            string typesString = null;
            foreach (string type in types)
            {
                typesString += "?,";
            }

            string stylesString = null;
            foreach (string style in styles)
            {
                stylesString += "?,";
            }

            string makesString = null;
            foreach (string make in makes)
            {
                makesString += "?,";
            }

            string topWoodString = null;
            foreach (string wood in topWood)
            {
                topWoodString += "?,";
            }

            // The last placeholder list, sized to backWood. An empty backWood array leaves it
            // null, which InList turns into NULL.
            string backWoodString = null;
            foreach (string wood in backWood)
            {
                backWoodString += "?,";
            }

            try
            {
                connect.Open();

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID " +
                "where tbl_InstrumentType.Name IN (" + InList(typesString) + ")  ", connect);
                AddParameters(command, types);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentIDList.Add(row[0].ToString());
                }

                typesString = null;


                foreach (string id in instrumentIDList)
                {
                    typesString += id;
                    typesString += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID " +
                "where tbl_InstrumentStyle.style IN (" + InList(stylesString) + ")  ", connect);
                AddParameters(command, styles);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentStyleIDList.Add(row[0].ToString());
                }

                stylesString = null;


                foreach (string id in instrumentStyleIDList)
                {
                    stylesString += id;
                    stylesString += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                    "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Manufacturer ON  tbl_Instrument.ManufacturerID = tbl_Manufacturer.ManufacturerID " +
                "where tbl_Manufacturer.Name IN (" + InList(makesString) + ")  ", connect);
                AddParameters(command, makes);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentManufacturerIDList.Add(row[0].ToString());
                }

                makesString = null;


                foreach (string id in instrumentManufacturerIDList)
                {
                    makesString += id;
                    makesString += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.TopWoodID = tbl_Wood.woodID " +
                "where tbl_Wood.wood IN (" + InList(topWoodString) + ")  ", connect);
                AddParameters(command, topWood);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentTopwoodIDList.Add(row[0].ToString());
                }

                topWoodString = null;


                foreach (string id in instrumentTopwoodIDList)
                {
                    topWoodString += id;
                    topWoodString += ",";
                }

                // Matches back wood names through BackWoodID; tbl_Wood is joined here without the
                // alias used in the grid query.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID " +
                "FROM    tbl_Instrument LEFT OUTER JOIN " +
                "tbl_Wood ON  tbl_Instrument.BackWoodID = tbl_Wood.woodID " +
                "where tbl_Wood.wood IN (" + InList(backWoodString) + ")  ", connect);
                // Binds the backWood values to this fifth command in array order.
                AddParameters(command, backWood);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                {
                    instrumentBackwoodIDList.Add(row[0].ToString());
                }

                // backWoodString now holds the back-wood-matched ID list.
                backWoodString = null;


                foreach (string id in instrumentBackwoodIDList)
                {
                    backWoodString += id;
                    backWoodString += ",";
                }


                // Five ANDed IN clauses intersect every ID set. With type IDs 3,7, style IDs 7,9,
                // make IDs 7, top wood IDs 7,12 and back wood IDs 7, only images of instrument 7
                // remain.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel," +
                "tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood," +
                "tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic " +
                "FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN " +
                "tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN " +
                "tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN " +
                "tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN " +
                "tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN " +
                "tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID " +
                "WHERE tbl_Image.Instrument_ID IN (" + InList(typesString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(stylesString) + ") " +
                "AND tbl_Image.Instrument_ID IN (" + InList(makesString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(topWoodString) + ")  " +
                "AND tbl_Image.Instrument_ID IN (" + InList(backWoodString) + ")  ", connect);

                da = new OleDbDataAdapter(command);

                ds = new DataSet();

                da.Fill(ds, "MyTable");

                // Only the grid changes in this method, so callers see the option lists left by
                // the previous Filter* calls.
                retValues._gridTable = ds.Tables["MyTable"];

            }
            catch (Exception exc)
            {
                Console.WriteLine("Error: " + exc.Message);
            }
            finally
            {
                connect.Close();
            }
            return retValues;
        }

        /// <summary>
        /// Bundles the grid and option lists a Filter* call produces. As a struct of references,
        /// copying it copies only the references, so every copy points at the same table and lists.
        /// </summary>
        public struct retValuesStruct
	    {
            /// <summary>
            /// Replaced, not merged, by each Filter* call that reaches its grid query.
            /// </summary>
            public DataTable _gridTable;
            /// <summary>
            /// Each list is appended to only by the Filter* methods that offer that option:
            /// _styleList by FilterTypes, _makeList by FilterTypes and FilterStyles, _topWoodList
            /// by those two and FilterMakes, and _backWoodList by every Filter* method except
            /// FilterBackWood.
            /// </summary>
            public ArrayList _styleList;
            public ArrayList _makeList ;
            public ArrayList _topWoodList;
            public ArrayList _backWoodList;
	    }
        
    }
}
