/*
 * Answers an image-browsing wizard's lookups against a Jet (OLE DB) database of images,
 * instruments, woods and microphones. Combo-box value lists come back as ArrayLists of strings,
 * and result grids come back through ref DataTable parameters. Each method opens its own
 * connection and turns each chosen set of names into a list of IDs with one query per criterion.
 * It joins those IDs into comma lists and intersects them with repeated IN clauses on the same
 * column. The getStage methods narrow instrument IDs step by step: types and styles, then makes
 * and models, then top and back woods. The other methods take one of those stage lists as their
 * starting set of instruments.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;

using System.Collections;
using DataProxy;

namespace RetailGalleryIII
{
    /// <summary>
    /// Every public method has the same shape. It builds quoted or bare comma lists from its
    /// arguments and opens a connection on the inherited _DBconnectionString. It runs its queries
    /// in order on that one connection and closes it in finally. A query's results reach the next
    /// query only as text spliced into the next SQL string.
    /// </summary>
    class ImageWizardQuery : DBConnection
    {
        /// <summary>
        /// Every public method replaces this with a new connection, and every finally block closes
        /// it, so no method returns with it still open.
        /// </summary>
        OleDbConnection connect = null;
        /// <summary>
        /// The command, adapter and DataSet fields are shared by all methods and reassigned before
        /// each query. They carry nothing from one call to the next that any method reads.
        /// </summary>
        OleDbCommand command;
        OleDbDataAdapter da;
        /// <summary>
        /// Each query gets a new DataSet because Fill into an existing table named MyTable would
        /// add rows to it. The table handed out through _gridTable therefore keeps only its own
        /// query's rows, even after ds moves on to the next query.
        /// </summary>
        DataSet ds;

        /// <summary>
        /// Doubles every single quote so the value can sit between quotes in Jet SQL; for example
        /// Kid's becomes Kid''s. Null passes through as null. When callers append null to a C#
        /// string, nothing is added, so a null value becomes the empty literal ''.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        // An IN list built as "a,b," without its last comma, or NULL (which matches nothing) when
        // nothing was added: Jet takes neither "IN (a,b,)" nor "IN ()".
        private static string InList(string list)
        {
            // For example "3,7," becomes "3,7", and "'Bass','Kid''s'," becomes "'Bass','Kid''s'".
            // TrimEnd strips every trailing comma, not only the last one.
            return list == null ? "NULL" : list.TrimEnd(',');
        }
       
        //-----------// 
        public ArrayList getAllTypesComboInfo()
        {
            // Returns the distinct instrument type names of images whose ImageTypeID equals type,
            // taken from the single selected column. Both joins are LEFT OUTER, so an image with
            // no instrument or no type yields a null Type. DBNull.ToString() then adds that to the
            // list as an empty string. On failure the list is returned as filled so far, which may
            // be empty.
            ArrayList field = new ArrayList();
            // This ImageTypeID value is fixed and concatenated into the SQL, so only images of
            // this one image type feed the combo.
            int type = 1;
            // A new connection per call means the method does not depend on any earlier call
            // having left a connection in place.
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                // The connection is opened once by hand, so any further adapters in the method
                // reuse it; Fill leaves an already open connection open.
                connect.Open();
                //Types combo info
                command = new OleDbCommand("SELECT DISTINCT tbl_InstrumentType.Name AS Type FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID WHERE tbl_Image.ImageTypeID = " + type.ToString(), connect);

                // The adapter wraps the command and runs it when Fill is called, over the
                // connection opened above.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                // Fill creates the table under the name MyTable, and the loop reads it back by
                // that same name.
                da.Fill(ds, "MyTable");
                // row[0] is the only selected column. ToString turns IDs and names alike into
                // strings, so callers always get strings.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    field.Add(row[0].ToString()); 
            }
            catch (Exception e)
            {
                // Failures are swallowed here. The caller gets no exception, only whatever was
                // collected before the error, and the message goes to the console.
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                // Close runs after success and after failure. The strings already copied into
                // field are unaffected by it.
                connect.Close();
            }

            // An empty list means either no matching rows or a failure; the return value does not
            // tell them apart.
            return field;
        }

        //-----------//
        public ArrayList getAllStylesComboInfo()
        {
            // Unlike the types combo, there is no ImageTypeID filter, so the distinct style names
            // cover images of every image type. An image whose instrument has no style gives an
            // empty-string entry through DBNull.ToString().
            ArrayList field = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);
            try
            {
                connect.Open();
                //Styles combo info
                command = new OleDbCommand("SELECT DISTINCT tbl_InstrumentStyle.style AS Style FROM    (tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID ", connect);

                // DISTINCT in the query means each style name appears once, so the loop adds no
                // duplicates.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    field.Add(row[0].ToString()); 
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            // The returned list follows the row order Jet returns; nothing here sorts it.
            return field;
        }
        //-----------// 
        public ArrayList getStylesInfo(string type, ref DataTable _gridTable)
        {
            // Takes one type name and finds that type's instruments. It fills _gridTable with
            // their images and returns the distinct style names of those instruments. The
            // instrument IDs from the first query are the only link between the three queries:
            // they become a bare comma list spliced into both later IN clauses.
            ArrayList arltype = new ArrayList();
            ArrayList arlStypes = new ArrayList();
            // _gridTable is set to null first, so a failure before the grid query leaves the
            // caller with null rather than a table from an earlier call.
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);
                        
            string strType = null;
            // type is a single value wrapped as one quoted literal for an = comparison; for
            // example Kid's becomes 'Kid''s'.
            strType += "'";
            strType += EscapeSqlText(type);
            strType += "'";
                      
            try
            {
                
                // The three queries below must run in this order, because the grid and style
                // queries both read the ID list built from the first.
                connect.Open();
                //Instrument IDs
                
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID WHERE tbl_InstrumentType.Name = " + strType, connect);

                // Returns the InstrumentID of every instrument whose type name matches. The WHERE
                // on tbl_InstrumentType drops instruments that have no type.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arltype.Add(row[0].ToString()); 
         
                //Styles List
                strType = null;
                // strType is reused, now as the unquoted ID list. For example IDs 4 and 9 give
                // "4,9,", which InList turns into "4,9". If no instrument matched, strType stays
                // null, both IN clauses become IN (NULL), the grid is empty and no styles are
                // returned.
                foreach (string str in arltype)
                {
                    strType += str;
                    strType += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strType) + ")  ", connect);

                // The grid query returns ImageID, ImageTypeID, Type, MakeModel, Style, Wood and
                // Mic for each image. Jet needs each added join nested in parentheses, hence the
                // stacked brackets. Every join is LEFT OUTER, so an image with no microphone or no
                // woods still appears. tbl_Wood is joined twice as woodTop and woodBack.
                // tbl_Manufacturer is reached through tbl_Microphone, so Mic names the
                // microphone's maker, not the instrument's.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // _gridTable points into this DataSet. Because ds is replaced before the next
                // query, the style query's rows never land in the grid table.
                _gridTable = ds.Tables["MyTable"];

                // get style info 
                command = new OleDbCommand("SELECT DISTINCT tbl_InstrumentStyle.style AS Style FROM    tbl_InstrumentStyle LEFT OUTER JOIN tbl_Instrument ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID WHERE tbl_Instrument.InstrumentID IN (" + InList(strType) + ")  ", connect);

                // The WHERE on tbl_Instrument.InstrumentID drops style rows with no matching
                // instrument, so the LEFT OUTER JOIN behaves as an inner join here. DISTINCT then
                // leaves each style name once.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStypes.Add(row[0].ToString()); 
       
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

           // If the failure came after the grid query, the caller can receive a filled grid
           // together with an empty style list.
           return arlStypes;
        }

        //-----------// 
        public void getStylesGridInfo(ArrayList types, string styles, ref DataTable _gridTable)
        {
            // Fills _gridTable with images whose instrument has one of the given type names and
            // the one given style. One ID query per criterion gives two bare ID lists. The grid
            // query requires Instrument_ID to be in both, which yields their intersection.
            ArrayList arltype = new ArrayList();
            // Despite its name, this list receives InstrumentID values from the style query, not
            // style names.
            ArrayList arlStyles = new ArrayList();
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            string strType = null;
            // Each type becomes a quoted, escaped literal followed by a comma; for example Bass
            // and Kid's give "'Bass','Kid''s',". This loop runs before the try, so every element
            // must be a non-null string. Otherwise the exception leaves the method without the
            // console message.
            foreach (string val in types)
            {
                strType += "'";
                strType += EscapeSqlText(val.ToString());
                strType += "',";
            }

            string strStypes = null;
            // styles here is one style name, quoted for the = comparison in the second ID query.
            strStypes += "'";
            strStypes += EscapeSqlText(styles);
            strStypes += "'";
            
            try
            {
                // Both ID queries and the grid query share this one open connection.
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID WHERE tbl_InstrumentType.Name IN (" + InList(strType) + ")  ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arltype.Add(row[0].ToString()); 

                // strType switches from quoted type names to the bare InstrumentID list the grid
                // query needs.
                strType = null;
                foreach (string str in arltype)
                {
                    strType += str;
                    strType += ",";
                }

                // Only instruments whose style row has exactly this name are returned; an
                // instrument with no style is dropped by the WHERE.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID WHERE tbl_InstrumentStyle.style = " + strStypes, connect);


                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStyles.Add(row[0].ToString()); 

                // strStypes likewise switches from the quoted style name to a bare InstrumentID
                // list.
                strStypes = null;
                foreach (string str in arlStyles)
                {
                    strStypes += str;
                    strStypes += ",";
                }

                // Two IN clauses on the same column act as set intersection. With type IDs 1,2,3
                // and style IDs 2,3,5, only images of instruments 2 and 3 remain.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strType) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strStypes) + ")  ", connect);


                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // This grid is assigned only after its Fill succeeds; on failure _gridTable stays
                // null from the start of the method.
                _gridTable = ds.Tables["MyTable"];
                 
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }

            //-----------// 
        public void getAllMakesStage1GridInfo(ArrayList stage1, ref DataTable _gridTable)
        {
            // Fills _gridTable with every image of the instruments in stage1, with no further
            // filter. stage1 holds InstrumentID strings, joined bare; for example 3 and 7 give IN
            // (3,7). An empty list gives IN (NULL) and an empty grid.
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            string strstage1 = null;
           
            // The elements are spliced in without quotes or escaping, so each must already be the
            // text of a number.
            foreach (string str in stage1)
            {
                strstage1 += str.ToString();
                strstage1 += ",";
            }

            try
            {
                // Only one query runs here, so the connection is opened just for the grid fill.
                connect.Open();

                //grid table
                command = new OleDbCommand(
                    "SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strstage1) + ")"
                    , connect);


                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // Images with a null Instrument_ID never pass the IN test, so the grid holds only
                // images tied to stage1 instruments.
                _gridTable = ds.Tables["MyTable"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }
        //-----------// 
        public void getAllMakesGridInfo(ArrayList types,ArrayList styles, ref DataTable _gridTable)
        {
            // Works like getStylesGridInfo, but both criteria are lists. It keeps instruments
            // whose type name is among types and whose style name is among styles. The grid then
            // keeps images whose Instrument_ID falls in both ID lists.
            ArrayList arlInstrumentID = new ArrayList();
            ArrayList arlstyle = new ArrayList();
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            string strType = null;
            // Type and style names are quoted and escaped, since they are compared as text in the
            // two ID queries.
            foreach (string val in types)
            {
                strType += "'";
                strType += EscapeSqlText(val.ToString());
                strType += "',";
            }

            string strStypes = null;
            foreach (string val in styles)
            {
                strStypes += "'";
                strStypes += EscapeSqlText(val.ToString());
                strStypes += "',";
            }
            
            try
            {
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID WHERE tbl_InstrumentType.Name IN (" + InList(strType) + ")  ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlInstrumentID.Add(row[0].ToString());
                // strType is reused for the InstrumentIDs of the matching types.
                strType = null;
                foreach (string str in arlInstrumentID)
                {
                    strType += str;
                    strType += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID WHERE tbl_InstrumentStyle.style IN (" + InList(strStypes) + ")  ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlstyle.Add(row[0].ToString());
                // strStypes is reused for the InstrumentIDs of the matching styles.
                strStypes = null;
                foreach (string str in arlstyle)
                {
                    strStypes += str;
                    strStypes += ",";
                }

                // If types or styles is empty, its IN list becomes NULL, which matches nothing, so
                // the grid comes back empty rather than unfiltered.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strType) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strStypes) + ")"
                    , connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }

        //-----------// 
        public ArrayList getAllMakeComboInfo(ArrayList stage1)
        {
            // Returns the names of the manufacturers of the instruments in stage1 in two hops.
            // First InstrumentID maps to tbl_Instrument.ManufacturerID, then ManufacturerID maps
            // to tbl_Manufacturer.Name.
            ArrayList arlMakeIDs = new ArrayList();
            ArrayList arlGuitarMakeCombo = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strstage1 = null;
            
            foreach (string str in stage1)
            {
                strstage1 += str.ToString();
                strstage1 += ",";
            }
           
            try
            {
                // Both hops run on this one connection. The second hop depends on the ID list
                // built from the first.
                connect.Open();
                //get Makelist
                command = new OleDbCommand("SELECT tbl_Instrument.ManufacturerID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage1) + ")  ", connect);
                
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // The foreach body is only the Add on the next line. The braced block that follows
                // is a plain scope that runs once, after all IDs are collected.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDs.Add(row[0].ToString());
                {
                    // makelist holds the bare ManufacturerID list; if stage1 matched nothing it
                    // stays null and InList makes it NULL.
                    string makelist = null;
                    foreach (string str in arlMakeIDs)
                    {
                        makelist += str;
                        makelist += ",";
                    }
                    //Guitar combo info
                    command = new OleDbCommand(
                        "SELECT tbl_Manufacturer.Name FROM    tbl_Manufacturer WHERE tbl_Manufacturer.ManufacturerID IN (" + InList(makelist) + ")  ", connect);

                    // The query reads tbl_Manufacturer rows, and IN only tests membership. So each
                    // manufacturer is returned once even when several stage1 instruments share it;
                    // IDs 2,2,5 still give two names.
                    da = new OleDbDataAdapter(command);
                    ds = new DataSet();
                    da.Fill(ds, "MyTable");
                    foreach (DataRow row in ds.Tables["MyTable"].Rows)
                        arlGuitarMakeCombo.Add(row[0].ToString());
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            // The list holds names, not IDs. A null ManufacturerID on an instrument becomes an
            // empty entry in the ID list built above.
            return arlGuitarMakeCombo;
         }

        //-----------// 
        public void getGridMakeInfo(ArrayList types, ArrayList styles, ArrayList makes, ref DataTable _gridTable)
        {
            // Resolves three criteria separately: types, styles and instrument manufacturer names,
            // each to its own list of InstrumentIDs. The grid then keeps images whose
            // Instrument_ID appears in all three lists.
            ArrayList arlTypeID = new ArrayList();
            ArrayList arlStyleID = new ArrayList();
            // Receives InstrumentIDs of instruments made by the named manufacturers, not
            // ManufacturerIDs.
            ArrayList arlMakeID = new ArrayList();
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            string strType = null;
            foreach (string val in types)
            {
                strType += "'";
                strType += EscapeSqlText(val.ToString());
                strType += "',";
            }

            string strStyle = null;
            foreach (string val in styles)
            {
                strStyle += "'";
                strStyle += EscapeSqlText(val.ToString());
                strStyle += "',";
            }

            string strMake = null;
            foreach (string val in makes)
            {
                strMake += "'";
                strMake += EscapeSqlText(val.ToString());
                strMake += "',";
            }
            
            try
            {
                connect.Open();
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID WHERE tbl_InstrumentType.Name IN (" + InList(strType) + ")  ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlTypeID.Add(row[0].ToString());
                // From here on, strType holds InstrumentIDs instead of quoted type names.
                strType = null;
                foreach (string str in arlTypeID)
                {
                    strType += str;
                    strType += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID WHERE tbl_InstrumentStyle.style IN (" + InList(strStyle) + ")  ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStyleID.Add(row[0].ToString());
                strStyle = null;
                foreach (string str in arlStyleID)
                {
                    strStyle += str;
                    strStyle += ",";
                }

                // The make filter reaches tbl_Manufacturer through tbl_Instrument.ManufacturerID,
                // the instrument's maker. The grid's Mic column reaches the same table through the
                // microphone instead.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_Manufacturer ON  tbl_Instrument.ManufacturerID = tbl_Manufacturer.ManufacturerID WHERE tbl_Manufacturer.Name IN (" + InList(strMake) + ")  ", connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeID.Add(row[0].ToString());
                strMake = null;
                foreach (string str in arlMakeID)
                {
                    strMake += str;
                    strMake += ",";
                }

                // With type IDs 1,2,3, style IDs 2,3 and make IDs 3,8, only images of instrument 3
                // pass all three IN clauses.
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strType) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strStyle) + ") AND tbl_Image.Instrument_ID IN (" + InList(strMake) + ")  ", connect);


                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];

                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }
        //-----------//
        public ArrayList getModelGridComboInfo(ArrayList stage1, ArrayList makes, ref DataTable _gridTable)
        {
            // Maps manufacturer names to ManufacturerIDs and then to their instruments. It fills
            // _gridTable with images of those instruments that are also in stage1, and returns the
            // Model of each such instrument.
            ArrayList arlMakeIDs = new ArrayList();
            ArrayList arlInstrumentIDs = new ArrayList();
            ArrayList arlModelsFromGrid = new ArrayList();

            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Makes
            string strMake = null;
            foreach (string val in makes)
            {
                strMake += "'";
                strMake += EscapeSqlText(val.ToString());
                strMake += "',";
            }
            //Stage 1 info
            string strstage1 = null;

            foreach (string str in stage1)
            {
                strstage1 += str.ToString();
                strstage1 += ",";
            }
           
            try
            {
                connect.Open();
                //Manufacturer ID
                command = new OleDbCommand("SELECT tbl_Manufacturer.ManufacturerID FROM    tbl_Manufacturer WHERE tbl_Manufacturer.Name IN (" + InList(strMake) + ")  ", connect);
                // Looks the names up directly in tbl_Manufacturer. A name with no row simply adds
                // no ID.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDs.Add(row[0].ToString());

                // strMake now holds ManufacturerIDs as a bare list. After the next query it is
                // overwritten again with InstrumentIDs, which both later queries use.
                strMake = null;
                foreach (string str in arlMakeIDs)
                {
                    strMake += str;
                    strMake += ",";
                }
              
                //Make IDs
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.ManufacturerID IN (" + InList(strMake) + ")  ", connect);
                // Returns every instrument of the chosen makers. Stage1 is applied only in the
                // grid and combo queries below.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlInstrumentIDs.Add(row[0].ToString());
                strMake = null;
                foreach (string str in arlInstrumentIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strMake) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strstage1) + ")",
                    connect);

                // The grid keeps images of instruments that are both from the chosen makers and in
                // stage1.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];

                //Combo Field
                command = new OleDbCommand("SELECT tbl_Instrument.Model FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strMake) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strstage1) + ")",
                    connect);

                // There is no DISTINCT, so two instruments in the intersection with the same Model
                // give that model twice. The query reads tbl_Instrument rows, not grid rows, so
                // several images of one instrument do not repeat its model.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlModelsFromGrid.Add(row[0].ToString());
               
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

           // The combo list and the grid come from the same two ID lists, so every model listed
           // belongs to an instrument that may appear in the grid.
           return arlModelsFromGrid;
        }
        //-----------//
        public void getMakeModelGridInfo(ArrayList stage1, ArrayList makes, ArrayList models, ref DataTable _gridTable)
        {
            // Fills _gridTable with images whose instrument is in stage1, has a manufacturer named
            // in makes and has a Model named in models. Each criterion becomes its own
            // InstrumentID list before the three-way IN intersection.
            ArrayList arlMakeIDs = new ArrayList();
            ArrayList arlMakeIDInstrumentIDs = new ArrayList();
            ArrayList arlModelIDInstrumentIDs = new ArrayList();

            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Makes
            string strMake = null;
            foreach (string val in makes)
            {
                // Make names and model names are both quoted and escaped here, since both are
                // compared as text.
                strMake += "'";
                strMake += EscapeSqlText(val.ToString());
                strMake += "',";
            }

            //Model
            string strModel = null;
            foreach (string val in models)
            {
                strModel += "'";
                strModel += EscapeSqlText(val.ToString());
                strModel += "',";
            }
            //Stage 1 info
            string strstage1 = null;

            foreach (string str in stage1)
            {
                strstage1 += str.ToString();
                strstage1 += ",";
            }
           
            try
            {
                connect.Open();
                //Manufacturer ID
                command = new OleDbCommand("SELECT tbl_Manufacturer.ManufacturerID FROM    tbl_Manufacturer WHERE tbl_Manufacturer.Name IN (" + InList(strMake) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDs.Add(row[0].ToString());

                strMake = null;
                foreach (string str in arlMakeIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Make IDs
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.ManufacturerID IN (" + InList(strMake) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDInstrumentIDs.Add(row[0].ToString());
                strMake = null;
                foreach (string str in arlMakeIDInstrumentIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Model  IDs
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.Model IN (" + InList(strModel) + ")  ", connect);
                // Models are matched by tbl_Instrument.Model text alone, so a model name shared by
                // two manufacturers passes here. The make list in the final query is what ties the
                // model to the chosen maker.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlModelIDInstrumentIDs.Add(row[0].ToString());
                strModel = null;
                foreach (string str in arlModelIDInstrumentIDs)
                {
                    strModel += str;
                    strModel += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strstage1) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strMake) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strModel) + ")  ", connect);

                // If any of the three lists is empty, its IN (NULL) clause makes the whole grid
                // empty.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }
        
        //-----------//
        public void getTopNBackWoodGridInfo(ArrayList stage2, ArrayList topWoods, ArrayList backWoods, ref DataTable _gridTable)
        {
            // Fills _gridTable with images of stage2 instruments whose top wood is among topWoods
            // and whose back wood is among backWoods. Wood names are first turned into woodIDs.
            // All three conditions are then applied together in one instrument query, and the grid
            // reads images for the resulting IDs only.
            ArrayList arlTopWood = new ArrayList();
            ArrayList arlBackWood = new ArrayList();
            ArrayList arlInstrumentIDs = new ArrayList();

            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Top wood
            string strTopWood = null;
            foreach (string val in topWoods)
            {
                strTopWood += "'";
                strTopWood += EscapeSqlText(val.ToString());
                strTopWood += "',";
            }

            //Backwood
            string strBackWood = null;
            foreach (string val in backWoods)
            {
                strBackWood += "'";
                strBackWood += EscapeSqlText(val.ToString());
                strBackWood += "',";
            }
            //Stage 2 info
            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }
            
            try
            {
                connect.Open();
                //Top WoodID
                command = new OleDbCommand("SELECT tbl_Wood.woodID FROM    tbl_Wood WHERE tbl_Wood.wood IN (" + InList(strTopWood) + ")  ", connect);
                // Top and back woods are both looked up in tbl_Wood, the same table the grid joins
                // twice. A name chosen on both sides yields the same woodID in both lists.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlTopWood.Add(row[0].ToString());

                strTopWood = null;
                foreach (string str in arlTopWood)
                {
                    strTopWood += str;
                    strTopWood += ",";
                }

                //Back Wood ID
                command = new OleDbCommand("SELECT tbl_Wood.woodID FROM    tbl_Wood WHERE tbl_Wood.wood IN (" + InList(strBackWood) + ")  ", connect);
                // A separate lookup is needed because the back-wood names may differ from the
                // top-wood names.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlBackWood.Add(row[0].ToString());
                strBackWood = null;
                foreach (string str in arlBackWood)
                {
                    strBackWood += str;
                    strBackWood += ",";
                }

                //Instrument IDs
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.TopWoodID IN (" + InList(strTopWood) + ")  AND tbl_Instrument.BackWoodID IN (" + InList(strBackWood) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")"
                    , connect);
               
                // The stage2 filter is applied inside this query, so the grid below needs only the
                // one IN clause on strInstruID. If no instrument qualifies, that becomes IN (NULL)
                // and the grid is empty.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlInstrumentIDs.Add(row[0].ToString());
                string strInstruID = null;
                foreach (string str in arlInstrumentIDs)
                {
                    strInstruID += str;
                    strInstruID += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strInstruID) + ")  ",
                    connect);

                // The grid's Wood column is woodTop.wood, ' / ' and woodBack.wood joined with +.
                // Jet's + gives Null when either side is Null, so an instrument missing one wood
                // shows no Wood at all.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];

            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }
        //-----------// 
        public ArrayList getBackWoodGridComboInfo(ArrayList stage2, ArrayList topWoods, ref DataTable _gridTable)
        {
            // Takes stage2 instruments that have one of the given top woods and fills _gridTable
            // with their images. It returns the names of the back woods those instruments use, so
            // the back-wood choices depend on the top-wood choice.
            ArrayList arlTopWood = new ArrayList();
            ArrayList arlInstrumentIDs = new ArrayList();
            ArrayList arlBackWoodIDs = new ArrayList();
            ArrayList arlBackWood = new ArrayList();

            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Top wood
            string strTopWood = null;
            foreach (string val in topWoods)
            {
                strTopWood += "'";
                strTopWood += EscapeSqlText(val.ToString());
                strTopWood += "',";
            }

            //Stage 2 info
            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }
           
            try
            {
                connect.Open();
                //Top WoodID
                command = new OleDbCommand("SELECT tbl_Wood.woodID FROM    tbl_Wood WHERE tbl_Wood.wood IN (" + InList(strTopWood) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlTopWood.Add(row[0].ToString());

                // strTopWood changes from quoted names to bare woodIDs for the instrument query.
                strTopWood = null;
                foreach (string str in arlTopWood)
                {
                    strTopWood += str;
                    strTopWood += ",";
                }

                //Instrument IDs
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")  AND tbl_Instrument.TopWoodID IN (" + InList(strTopWood) + ")  ",
                    connect);

                // This keeps only stage2 instruments whose TopWoodID is among the selected top
                // woods.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlInstrumentIDs.Add(row[0].ToString());
                string strInstruID = null;
                foreach (string str in arlInstrumentIDs)
                {
                    strInstruID += str;
                    strInstruID += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strInstruID) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strstage2) + ")"
                    , connect);

                // The grid keeps images whose instrument passed the top-wood query and is in
                // stage2.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];
                
                //Combo List
                command = new OleDbCommand("SELECT tbl_Instrument.BackWoodID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strInstruID) + ")  "
                    , connect);

                // strInstruID is still the instrument list at this point. It is overwritten with
                // back woodIDs only after this query.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlBackWoodIDs.Add(row[0].ToString());
                strInstruID = null;
                foreach (string str in arlBackWoodIDs)
                {
                    strInstruID += str;
                    strInstruID += ",";
                }

                //Combo Field
                command = new OleDbCommand("SELECT tbl_Wood.wood FROM    tbl_Wood WHERE tbl_Wood.woodID IN (" + InList(strInstruID) + ")  ",
                    connect);

                // Reading tbl_Wood rows returns each back-wood name once, even when many
                // instruments share that wood.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlBackWood.Add(row[0].ToString());
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            // On failure after the grid was filled, the caller receives the grid with a partial or
            // empty combo list.
            return arlBackWood;
        }
        //-----------// 
        public void getWoodGridInfo(ArrayList stage2, ArrayList WoodSelection, bool woodType, ref DataTable _gridTable)
        {
            // Filters stage2 instruments by one wood list, applied to the top wood or the back
            // wood as woodType chooses, and fills _gridTable with their images.
            ArrayList arlWood = new ArrayList();
            ArrayList arlInstruID = new ArrayList();
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Selected wood
            string strWood = null;
            foreach (string val in WoodSelection)
            {
                strWood += "'";
                strWood += EscapeSqlText(val.ToString());
                strWood += "',";
            }

            //Stage 2 info
            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }
            
            try
            {
                connect.Open();
                // Maps the selected wood names to woodIDs; the same lookup serves either side,
                // since top and back both refer to tbl_Wood.
                command = new OleDbCommand("SELECT tbl_Wood.woodID FROM    tbl_Wood WHERE tbl_Wood.wood IN (" + InList(strWood) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlWood.Add(row[0].ToString());

                strWood = null;
                foreach (string str in arlWood)
                {
                    strWood += str;
                    strWood += ",";
                }

                // woodType false tests TopWoodID and true tests BackWoodID. Both branches only
                // build the command; the shared code below runs it.
                if (!woodType)
                {
                    command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")  AND tbl_Instrument.TopWoodID IN (" + InList(strWood) + ")  ",
                        connect);
                }
                else
                {
                    command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")  AND tbl_Instrument.BackWoodID IN (" + InList(strWood) + ")  ",
                        connect);
                }

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlInstruID.Add(row[0].ToString());
                // strWood is reused a second time, now for the matching InstrumentIDs that the
                // grid's first IN clause needs.
                strWood = null;
                foreach (string str in arlInstruID)
                {
                    strWood += str;
                    strWood += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strWood) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strstage2) + ")"
                    , connect);

                // The stage2 clause in the grid repeats the filter already applied to these IDs,
                // so both lists point at the same instruments.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }
        //-----------// 
        public ArrayList getAllTopWoodComboInfo(ArrayList stage2)
        {
            // Returns the top-wood names used by the instruments in stage2. One query collects
            // their TopWoodIDs, then the braced block after the one-line foreach runs once and
            // maps those IDs to tbl_Wood.wood.
            ArrayList arlTopWoodIDs = new ArrayList();
            ArrayList arlGuitarTopWoodCombo = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }
          
            try
            {
                // Returns one TopWoodID per stage2 instrument, so shared woods repeat in the ID
                // list.
                connect.Open();
                //get topWoodlist
                command = new OleDbCommand("SELECT tbl_Instrument.TopWoodID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // The foreach body is only the next line. The block after it is a separate scope
                // that runs once, after the loop.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlTopWoodIDs.Add(row[0].ToString());
                {
                    string strTopWoodlist = null;
                    foreach (string str in arlTopWoodIDs)
                    {
                        strTopWoodlist += str;
                        strTopWoodlist += ",";
                    }
                    //Guitar combo info
                    command = new OleDbCommand("SELECT tbl_Wood.wood FROM    tbl_Wood WHERE tbl_Wood.woodID IN (" + InList(strTopWoodlist) + ")  ",
                        connect);

                    // Because tbl_Wood rows are what is read, each wood name comes back once
                    // regardless of repeated IDs.
                    da = new OleDbDataAdapter(command);
                    ds = new DataSet();
                    da.Fill(ds, "MyTable");
                    foreach (DataRow row in ds.Tables["MyTable"].Rows)
                        arlGuitarTopWoodCombo.Add(row[0].ToString());
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            return arlGuitarTopWoodCombo;
        }

        //-----------// 
        public ArrayList getAllBackWoodComboInfo(ArrayList stage2)
        {
            // Mirrors getAllTopWoodComboInfo but reads BackWoodID; the two differ only in that
            // column.
            ArrayList arlBackWoodIDs = new ArrayList();
            ArrayList arlGuitarBackWoodCombo = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }
            
            try
            {
                connect.Open();
                //get backWoodlist
                command = new OleDbCommand("SELECT tbl_Instrument.BackWoodID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // As in the top-wood version, the braced block after this one-line loop runs once,
                // after all IDs are gathered.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlBackWoodIDs.Add(row[0].ToString());
                {
                    string strBackWoodlist = null;
                    foreach (string str in arlBackWoodIDs)
                    {
                        strBackWoodlist += str;
                        strBackWoodlist += ",";
                    }
                    //Guitar combo info
                    command = new OleDbCommand("SELECT tbl_Wood.wood FROM    tbl_Wood WHERE tbl_Wood.woodID IN (" + InList(strBackWoodlist) + ")  ",
                        connect);

                    da = new OleDbDataAdapter(command);
                    ds = new DataSet();
                    da.Fill(ds, "MyTable");
                    foreach (DataRow row in ds.Tables["MyTable"].Rows)
                        arlGuitarBackWoodCombo.Add(row[0].ToString());
                }
              
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            return arlGuitarBackWoodCombo;
        }
        //-----------// 
        public void getAllWoodGridInfo(ArrayList stage2, ref DataTable _gridTable)
        {
            // Fills _gridTable with every image of the stage2 instruments, with no wood filter. It
            // works like getAllMakesStage1GridInfo but takes the later stage list.
            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }

            try
            {
                connect.Open();

                //grid table
                command = new OleDbCommand(
                    "SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Instrument_ID IN (" + InList(strstage2) + ")",
                    connect);


                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // An empty stage2 gives IN (NULL), so the grid is empty, not a table of all
                // images.
                _gridTable = ds.Tables["MyTable"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }

        //-----------// 
        public ArrayList getAllMicMakeComboInfo(ArrayList stage3)
        {
            // Returns the names of the manufacturers of microphones used on images of stage3
            // instruments, in three hops. Image Mic_ID leads to microphone ManufacturerID, which
            // leads to manufacturer Name.
            ArrayList arlMicIDs = new ArrayList();
            ArrayList arlMicMakeCombo = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strstage3 = null;

            foreach (string str in stage3)
            {
                strstage3 += str.ToString();
                strstage3 += ",";
            }
           
            try
            {
                connect.Open();
                //get Makelist
                command = new OleDbCommand("SELECT tbl_Image.Mic_ID FROM    tbl_Image WHERE tbl_Image.Instrument_ID IN (" + InList(strstage3) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // Images with no microphone have a null Mic_ID, and this check keeps them out.
                // DBNull.ToString() would otherwise add an empty entry and produce a list such as
                // "4,,6", which Jet cannot parse.
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    if (row[0] != DBNull.Value)
                        arlMicIDs.Add(row[0].ToString());
                {
                    // The two nested braced blocks are plain scopes that run once each, in order,
                    // after the loops before them.
                    string strMakelist = null;
                    foreach (string str in arlMicIDs)
                    {
                        strMakelist += str;
                        strMakelist += ",";
                    }

                    //Microphone Manufacturer
                    command = new OleDbCommand("SELECT tbl_Microphone.ManufacturerID FROM    tbl_Microphone WHERE tbl_Microphone.MicrophoneID IN (" + InList(strMakelist) + ")  ",
                        connect);

                    da = new OleDbDataAdapter(command);
                    ds = new DataSet();
                    da.Fill(ds, "MyTable");
                    DataTable tempgrid = ds.Tables["MyTable"];
                    // arlMicIDs is emptied and refilled with ManufacturerIDs, so from here on it
                    // holds makers, not microphones.
                    arlMicIDs.Clear();
                    foreach (DataRow row in tempgrid.Rows)
                        arlMicIDs.Add(row[0].ToString());

                    {
                        strMakelist = null;
                        foreach (string str in arlMicIDs)
                        {
                            strMakelist += str;
                            strMakelist += ",";
                        }
                        //Mic combo info
                        command = new OleDbCommand("SELECT tbl_Manufacturer.Name FROM    tbl_Manufacturer WHERE tbl_Manufacturer.ManufacturerID IN (" + InList(strMakelist) + ")  ",
                            connect);

                        // Reading tbl_Manufacturer rows gives each maker once, even when many
                        // images share one microphone or one maker.
                        da = new OleDbDataAdapter(command);
                        ds = new DataSet();
                        da.Fill(ds, "MyTable");
                        foreach (DataRow row in ds.Tables["MyTable"].Rows)
                            arlMicMakeCombo.Add(row[0].ToString());
                    }
                }
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            return arlMicMakeCombo;
        }

        //-----------//
        public ArrayList getMicModelGridComboInfo(ArrayList stage3, ArrayList makes, ref DataTable _gridTable)
        {
            // Turns microphone manufacturer names into ManufacturerIDs and then into
            // MicrophoneIDs. It fills _gridTable with stage3 images recorded with one of those
            // microphones and returns the distinct microphone models among them.
            ArrayList arlMakeIDs = new ArrayList();
            // Holds MicrophoneID values, filled from tbl_Microphone below.
            ArrayList arlInstrumentIDs = new ArrayList();
            ArrayList arlModelsFromGrid = new ArrayList();

            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Makes
            string strMake = null;
            foreach (string val in makes)
            {
                strMake += "'";
                strMake += EscapeSqlText(val.ToString());
                strMake += "',";
            }
            //Stage 3 info
            string strstage3 = null;

            foreach (string str in stage3)
            {
                strstage3 += str.ToString();
                strstage3 += ",";
            }
            
            try
            {
                connect.Open();
                //Manufacturer ID
                command = new OleDbCommand("SELECT tbl_Manufacturer.ManufacturerID FROM    tbl_Manufacturer WHERE tbl_Manufacturer.Name IN (" + InList(strMake) + ")  ", connect);
                // Maker names are looked up in the same tbl_Manufacturer that instrument makes
                // use; only its link to tbl_Microphone ties them to microphones here.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDs.Add(row[0].ToString());

                strMake = null;
                foreach (string str in arlMakeIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Make IDs
                command = new OleDbCommand("SELECT tbl_Microphone.MicrophoneID FROM    tbl_Microphone WHERE tbl_Microphone.ManufacturerID IN (" + InList(strMake) + ")  ", connect);
                // Returns every microphone of the chosen makers. strMake is then reused for this
                // MicrophoneID list.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlInstrumentIDs.Add(row[0].ToString());
                strMake = null;
                foreach (string str in arlInstrumentIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Mic_ID IN (" + InList(strMake) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strstage3) + ")",
                    connect);

                // This grid filters tbl_Image.Mic_ID by the microphone list while stage3 still
                // restricts Instrument_ID, and both must hold.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];

                //Combo Field
                command = new OleDbCommand("SELECT DISTINCT tbl_Microphone.Model FROM  tbl_Microphone LEFT OUTER JOIN tbl_Image ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID WHERE tbl_Image.Mic_ID IN (" + InList(strMake) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strstage3) + ")",
                    connect);

                // The WHERE on tbl_Image columns drops microphones with no matching image.
                // DISTINCT leaves one entry per model name.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlModelsFromGrid.Add(row[0].ToString());
               
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            return arlModelsFromGrid;
        }
        //-----------//
        public void getMicModelGridInfo(ArrayList stage3, ArrayList makes, ArrayList models, ref DataTable _gridTable)
        {
            // Works like getMicModelGridComboInfo but also filters by microphone model names. Make
            // and model each become a MicrophoneID list, and the grid keeps stage3 images whose
            // Mic_ID is in both.
            ArrayList arlMakeIDs = new ArrayList();
            ArrayList arlMakeIDInstrumentIDs = new ArrayList();
            ArrayList arlModelIDInstrumentIDs = new ArrayList();

            _gridTable = null;
            connect = new OleDbConnection(_DBconnectionString);

            //Makes
            string strMake = null;
            foreach (string val in makes)
            {
                strMake += "'";
                strMake += EscapeSqlText(val.ToString());
                strMake += "',";
            }

            //Model
            string strModel = null;
            foreach (string val in models)
            {
                strModel += "'";
                strModel += EscapeSqlText(val.ToString());
                strModel += "',";
            }
            //Stage 3 info
            string strstage3 = null;

            foreach (string str in stage3)
            {
                strstage3 += str.ToString();
                strstage3 += ",";
            }
           
            try
            {
                connect.Open();
                //Manufacturer ID
                command = new OleDbCommand("SELECT tbl_Manufacturer.ManufacturerID FROM    tbl_Manufacturer WHERE tbl_Manufacturer.Name IN (" + InList(strMake) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDs.Add(row[0].ToString());

                strMake = null;
                foreach (string str in arlMakeIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Make IDs
                command = new OleDbCommand("SELECT tbl_Microphone.MicrophoneID FROM    tbl_Microphone WHERE tbl_Microphone.ManufacturerID IN (" + InList(strMake) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeIDInstrumentIDs.Add(row[0].ToString());
                strMake = null;
                foreach (string str in arlMakeIDInstrumentIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                //Model  IDs
                command = new OleDbCommand("SELECT tbl_Microphone.MicrophoneID FROM    tbl_Microphone WHERE tbl_Microphone.Model IN (" + InList(strModel) + ")  ", connect);
                // Models are matched by text alone, so microphones from two makers with the same
                // model name both enter this list. Intersecting with the make list keeps only the
                // chosen makers' microphones.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlModelIDInstrumentIDs.Add(row[0].ToString());
                strModel = null;
                foreach (string str in arlModelIDInstrumentIDs)
                {
                    strModel += str;
                    strModel += ",";
                }

                //Grid Info
                command = new OleDbCommand("SELECT tbl_Image.ImageID, tbl_Image.ImageTypeID, tbl_InstrumentType.Name AS Type, tbl_Instrument.InstrumentName AS MakeModel,tbl_InstrumentStyle.style AS Style, woodTop.wood + ' / ' + woodBack.wood AS Wood,tbl_Manufacturer.Name + ' ' + tbl_Microphone.Model AS Mic FROM   ((((((tbl_Image LEFT OUTER JOIN tbl_Instrument ON tbl_Instrument.InstrumentID = tbl_Image.Instrument_ID) LEFT OUTER JOIN tbl_InstrumentType ON tbl_InstrumentType.InstrumentTypeID = tbl_Instrument.Instrument_TypeID) LEFT OUTER JOIN tbl_InstrumentStyle ON tbl_InstrumentStyle.StyleID = tbl_Instrument.StyleID) LEFT OUTER JOIN tbl_Wood AS woodTop ON tbl_Instrument.TopWoodID = woodTop.woodID) LEFT OUTER JOIN tbl_Wood AS woodBack ON tbl_Instrument.BackWoodID = woodBack.woodID) LEFT OUTER JOIN tbl_Microphone ON tbl_Image.Mic_ID =  tbl_Microphone.MicrophoneID) LEFT OUTER JOIN tbl_Manufacturer ON tbl_Microphone.ManufacturerID =  tbl_Manufacturer.ManufacturerID WHERE tbl_Image.Mic_ID IN (" + InList(strMake) + ")  AND tbl_Image.Mic_ID IN (" + InList(strModel) + ")  AND tbl_Image.Instrument_ID IN (" + InList(strstage3) + ")",
                    connect);

                // With make microphones 2,4 and model microphones 4,9, only stage3 images recorded
                // with microphone 4 remain.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                _gridTable = ds.Tables["MyTable"];
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }
        }

        //-----------// 
        public ArrayList getStage1_InstrumentIDInfo(ArrayList types, ArrayList styles)
        {
            // Computes the first-stage instrument set: the InstrumentIDs whose type name is in
            // types and whose style name is in styles. A third query intersects the two ID lists
            // and returns InstrumentID strings, the form the other methods' stage1 parameters
            // take.
            ArrayList arlType = new ArrayList();
            ArrayList arlStyle = new ArrayList();
            ArrayList arlStage1 = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strType = null;
            foreach (string val in types)
            {
                strType += "'";
                strType += EscapeSqlText(val.ToString());
                strType += "',";
            }

            string strStypes = null;
            foreach (string val in styles)
            {
                strStypes += "'";
                strStypes += EscapeSqlText(val.ToString());
                strStypes += "',";
            }
            
            try
            {
                // The two criterion queries run first, then the intersecting query reads both
                // results.
                connect.Open();
                //Instrument IDs
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentType ON  tbl_Instrument.Instrument_TypeID = tbl_InstrumentType.InstrumentTypeID WHERE tbl_InstrumentType.Name IN (" + InList(strType) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlType.Add(row[0].ToString());
                strType = null;

                foreach (string str in arlType)
                {
                    strType += str;
                    strType += ",";
                }

                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument LEFT OUTER JOIN tbl_InstrumentStyle ON  tbl_Instrument.StyleID = tbl_InstrumentStyle.StyleID WHERE tbl_InstrumentStyle.style IN (" + InList(strStypes) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStyle.Add(row[0].ToString());
                strStypes = null;

                foreach (string str in arlStyle)
                {
                    strStypes += str;
                    strStypes += ",";
                }

                // For example, type IDs 1,2,3 and style IDs 2,3,5 give IN (1,2,3) AND IN (2,3,5),
                // so stage1 is 2 and 3. If either list is empty, the clause becomes IN (NULL) and
                // the stage is empty.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strType) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strStypes) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStage1.Add(row[0].ToString());
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            return arlStage1;

        }
        //-----------// 
        public ArrayList getStage2_InstrumentIDInfo(ArrayList stage1, ArrayList makes, ArrayList models)
        {
            // Narrows stage1 to instruments whose manufacturer name is in makes and whose Model is
            // in models. Make names go through tbl_Manufacturer to IDs and then to instruments;
            // model names match tbl_Instrument.Model directly.
            ArrayList arlMake = new ArrayList();
            ArrayList arlModel = new ArrayList();
            ArrayList arlMakeInstrumentIDs = new ArrayList();
            ArrayList arlStage2 = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strMake = null;
            foreach (string val in makes)
            {
                strMake += "'";
                strMake += EscapeSqlText(val.ToString());
                strMake += "',";
            }

            string strModel = null;
            foreach (string val in models)
            {
                strModel += "'";
                strModel += EscapeSqlText(val.ToString());
                strModel += "',";
            }

            string strstage1 = null;

            foreach (string str in stage1)
            {
                strstage1 += str.ToString();
                strstage1 += ",";
            }
            
            try
            {
                connect.Open();
                // The first hop turns maker names into ManufacturerIDs; it does not yet touch
                // tbl_Instrument.
                command = new OleDbCommand("SELECT tbl_Manufacturer.ManufacturerID FROM    tbl_Manufacturer WHERE tbl_Manufacturer.Name IN (" + InList(strMake) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMake.Add(row[0].ToString());
                strMake = null;

                foreach (string str in arlMake)
                {
                    strMake += str;
                    strMake += ",";
                }

                // The second hop turns those ManufacturerIDs into InstrumentIDs, which replace the
                // IDs in strMake.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.ManufacturerID IN (" + InList(strMake) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlMakeInstrumentIDs.Add(row[0].ToString());
                strMake = null;

                foreach (string str in arlMakeInstrumentIDs)
                {
                    strMake += str;
                    strMake += ",";
                }

                // Model names need only one hop, because Model is stored on tbl_Instrument itself.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.Model IN (" + InList(strModel) + ")  ",
                    connect);

                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlModel.Add(row[0].ToString());
                strModel = null;

                foreach (string str in arlModel)
                {
                    strModel += str;
                    strModel += ",";
                }

                // Three IN clauses on InstrumentID intersect stage1 with both criteria; the result
                // is the stage2 list that the wood methods take.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage1) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strMake) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strModel) + ")  "
                    , connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStage2.Add(row[0].ToString());
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            return arlStage2;
        }
        //-----------// 
        public ArrayList getStage3_InstrumentIDInfo(ArrayList stage2, ArrayList topWood, ArrayList backWood)
        {
            // Narrows stage2 to instruments whose top-wood name is in topWood and whose back-wood
            // name is in backWood. Each wood list goes from name to woodID to InstrumentID in two
            // queries. The last query intersects stage2 with both instrument lists.
            ArrayList arlTop = new ArrayList();
            ArrayList arlBack = new ArrayList();
            ArrayList arlStage3 = new ArrayList();
            connect = new OleDbConnection(_DBconnectionString);

            string strTopWood = null;
            foreach (string val in topWood)
            {
                strTopWood += "'";
                strTopWood += EscapeSqlText(val.ToString());
                strTopWood += "',";
            }

            string strBackWood = null;
            foreach (string val in backWood)
            {
                strBackWood += "'";
                strBackWood += EscapeSqlText(val.ToString());
                strBackWood += "',";
            }

            string strstage2 = null;

            foreach (string str in stage2)
            {
                strstage2 += str.ToString();
                strstage2 += ",";
            }
           
            try
            {
                connect.Open();
                //wood ids
                command = new OleDbCommand("SELECT tbl_Wood.woodID FROM    tbl_Wood WHERE tbl_Wood.wood IN (" + InList(strTopWood) + ")  ", connect);
                // Maps top-wood names to woodIDs; an unknown name adds nothing.
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlTop.Add(row[0].ToString());
                strTopWood = null;

                foreach (string str in arlTop)
                {
                    strTopWood += str;
                    strTopWood += ",";
                }

                //instrument ids
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.TopWoodID IN (" + InList(strTopWood) + ")  ",
                    connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                DataTable tempGrid=ds.Tables["MyTable"];
                // arlTop is cleared and refilled, changing from woodIDs to the InstrumentIDs that
                // have those top woods. arlBack does the same below.
                arlTop.Clear();
                foreach (DataRow row in tempGrid.Rows)
                    arlTop.Add(row[0].ToString());
                strTopWood = null;

                foreach (string str in arlTop)
                {
                    strTopWood += str;
                    strTopWood += ",";
                }

                //Back ids
                command = new OleDbCommand("SELECT tbl_Wood.woodID FROM    tbl_Wood WHERE tbl_Wood.wood IN (" + InList(strBackWood) + ")  ", connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlBack.Add(row[0].ToString());
                strBackWood = null;

                foreach (string str in arlBack)
                {
                    strBackWood += str;
                    strBackWood += ",";
                }

                //instrument ids
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.BackWoodID IN (" + InList(strBackWood) + ")  ",
                    connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                // tempGrid is reused for the back-wood instrument table, since the top-wood one
                // has already been copied into arlTop.
                tempGrid = ds.Tables["MyTable"];
                arlBack.Clear();
                foreach (DataRow row in tempGrid.Rows)
                    arlBack.Add(row[0].ToString());
                strBackWood = null;

                foreach (string str in arlBack)
                {
                    strBackWood += str;
                    strBackWood += ",";
                }

                // Only instruments in stage2, in the top-wood list and in the back-wood list
                // survive. For example, stage2 1,2,3 with top 2,3 and back 3,4 gives stage3 3.
                command = new OleDbCommand("SELECT tbl_Instrument.InstrumentID FROM    tbl_Instrument WHERE tbl_Instrument.InstrumentID IN (" + InList(strstage2) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strTopWood) + ")  AND tbl_Instrument.InstrumentID IN (" + InList(strBackWood) + ")  ",
                    connect);
                da = new OleDbDataAdapter(command);
                ds = new DataSet();
                da.Fill(ds, "MyTable");
                foreach (DataRow row in ds.Tables["MyTable"].Rows)
                    arlStage3.Add(row[0].ToString());
                
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + e.Message);
            }
            finally
            {
                connect.Close();
            }

            // The returned strings are the stage3 list taken by the microphone methods.
            return arlStage3;
        }
        
    }
}
