/*
 * Defines the table and column names, with their ADO.NET DbType, for two database layouts, the
 * plain Columns/Tables set and the G3_Columns/G3_Tables set. Each column is a Column value pairing
 * a name with a DbType, so code building commands or parameters can take both from one field. All
 * entries are public static fields set by static initializers. Columns reads Tables.Image while it
 * initializes, so Tables' static fields are initialized before that entry is built.
 */
using System;
using System.Data;

namespace Gallery.Retail.DataProxy
{
	/// <summary>
	/// A value type, so each read of a static Column field gives a copy, and changing a copy's
	/// fields leaves the shared definition unchanged.
	/// </summary>
	public struct Column
	{
		/// <summary>
		/// The name is used exactly as written, including any table prefix or brackets, as the
		/// DateModified and password entries show.
		/// </summary>
		public string columnName;
		/// <summary>
		/// The DbType meant for a value stored in this column.
		/// </summary>
		public DbType dataType;

		public Column( string columnName , DbType dataType )
		{
			this.columnName = columnName;
			this.dataType = dataType;
		}
	}
	
	/// <summary>
	/// Column definitions for the library, image and device tables, grouped by table.
	/// </summary>
	public class Columns 
	{
        public static Column ImageID = new Column("ImageID",DbType.Int32);
        public static Column InstrumentName = new Column("Instrument_Name",DbType.String);
        public static Column InstrumentType = new Column("Instrument_Type",DbType.String);
        public static Column InstrumentMake = new Column("Instrument_Make",DbType.String);
        public static Column InstrumentModel = new Column("Instrument_Model",DbType.String);
        public static Column PickupMake = new Column("Pickup_Make",DbType.String);
        public static Column PickupModel = new Column("Pickup_Model",DbType.String);
        public static Column Mic = new Column("Mic",DbType.String);
        public static Column MicMake = new Column("Mic_Make",DbType.String);
        public static Column MicModel = new Column("Mic_Model",DbType.String);
        public static Column MicDistance = new Column("Mic_Distance",DbType.String);
        /// <summary>
        /// The only entry here that carries a table prefix, built as "tbl_Image" + ".Rec_Date" =
        /// "tbl_Image.Rec_Date". It depends on Tables.Image being set, and changing that table name
        /// also changes this column name.
        /// </summary>
        public static Column DateModified = new Column(Tables.Image+".Rec_Date", DbType.DateTime );  
        public static Column ImageName = new Column("Image_Name",DbType.String);
        public static Column ImageData = new Column("Image_Data",DbType.Binary);
        public static Column Notes = new Column("Notes",DbType.String);
        public static Column BodyStyle = new Column("Body_Style",DbType.String);
        public static Column BackWood = new Column("Back_Wood",DbType.String);
        public static Column TopWood = new Column("Top_Wood",DbType.String);
		public static Column ImageTag = new Column("ImageTAG",DbType.String);


		/// <summary>
		/// Library table columns. The name "Name" is generic, so any SQL that joins several tables
		/// needs to keep it apart from other Name columns.
		/// </summary>
		public static Column LibraryID = new Column("LibraryID" , DbType.Int32 );
		public static Column LibraryName = new Column("Name" , DbType.String );
		/// <summary>
		/// Has the same name as DeviceID below. The two fields are separate so each table group
		/// keeps its own entry.
		/// </summary>
		public static Column Library_DeviceID = new Column("DeviceID" , DbType.Int32 );
		public static Column LastModified = new Column("LastModified" , DbType.DateTime );


		/// <summary>
		/// The link table's columns repeat the names "LibraryID" and "ImageID" already used by
		/// LibraryID and ImageID above. The separate fields state which table a column belongs to.
		/// </summary>
		public static Column LibraryImage_LibraryID = new Column("LibraryID" , DbType.Int32 );
		public static Column LibraryImage_ImageID = new Column("ImageID" , DbType.Int32 );
		/// <summary>
		/// Stored as "Image_Position", not "Position".
		/// </summary>
		public static Column Position = new Column("Image_Position" , DbType.Int32 );


		public static Column DeviceID = new Column("DeviceID" , DbType.Int32 );
		/// <summary>
		/// Device table names are partly lowercase ("name", "positions"). They are kept as written
		/// because some databases compare column names by case.
		/// </summary>
		public static Column DeviceName = new Column("name" , DbType.String );
		public static Column Productcode = new Column("ProductCode" , DbType.Int32 );
		public static Column Positions = new Column("positions" , DbType.Int32 );

	}

	/// <summary>
	/// Column definitions for the G3 layout, whose names mostly drop the underscores used in
	/// Columns, for example "ImageName" against "Image_Name".
	/// </summary>
	public class G3_Columns
	{
		public static Column ImageID = new Column( "ImageID" , DbType.Int32 );
		public static Column MicDistance = new Column( "MicDistance" , DbType.String );
		public static Column Rec_Date = new Column( "Rec_Date" , DbType.DateTime );			
		public static Column Notes = new Column( "Notes" ,  DbType.String );
		public static Column DateLastModified = new Column( "DateLastModified" ,  DbType.DateTime );
		public static Column ImageName = new Column( "ImageName" , DbType.String );
		/// <summary>
		/// The only 64-bit unsigned type in these definitions, so a parameter built from it must
		/// take a UInt64 value, not an Int32.
		/// </summary>
		public static Column TagId = new Column( "TagId" , DbType.UInt64 );
		public static Column Preamp = new Column( "Preamp" , DbType.String );

		public static Column InstrumentID = new Column("InstrumentID" , DbType.Int32 );
		public static Column InstrumentName = new Column("InstrumentName" , DbType.String );
		public static Column InstrumentModel = new Column("InstrumentModel" , DbType.String );

		public static Column InstrManufacturerID = new Column("InstrManufacturerID" , DbType.Int32 );
		public static Column InstrManufacturerName = new Column("InstrManufacturerName" , DbType.String );
		public static Column InstrManufacturerDesc = new Column("InstrManufacturerDesc" , DbType.String );

		public static Column InstrumentTypeID = new Column("InstrumentTypeID" , DbType.Int32 );
		public static Column InstrumentTypeName = new Column("InstrumentTypeName" , DbType.String );
		public static Column InstrumentTypeDesc = new Column("InstrumentTypeDesc" , DbType.String );
		
		public static Column TopWoodID = new Column("TopWoodID" , DbType.Int32 );
		public static Column TopWood = new Column("TopWood" , DbType.String );
		public static Column TopWoodDesc = new Column("TopWoodDesc" , DbType.String );
		
		public static Column BackWoodID = new Column("BackWoodID" , DbType.Int32 );
		public static Column BackWood = new Column("BackWood" , DbType.String );
		public static Column BackWoodDesc = new Column("BackWoodDesc" , DbType.String );
		
		public static Column InstrStyleID = new Column("InstrStyleID" , DbType.Int32 );
		public static Column InstrumentStyle = new Column("InstrumentStyle" , DbType.String );
		public static Column InstrumentStyleDesc = new Column("InstrumentStyleDesc" , DbType.String );
		
		public static Column PickupID = new Column("PickupID" , DbType.Int32 );
		public static Column PickupModel = new Column("PickupModel" , DbType.String );
		public static Column PickupDesc = new Column("PickupDesc" , DbType.String );

		public static Column Pickup_ManufacturerID = new Column("Pickup_ManufacturerID" , DbType.Int32 );
		public static Column Pickup_ManufacturerName = new Column("Pickup_ManufacturerName" , DbType.String );
		public static Column Pickup_ManufacturerDesc = new Column("Pickup_ManufacturerDesc" , DbType.String );
		
		public static Column MicrophoneID = new Column("MicrophoneID" , DbType.Int32 );
		public static Column MicrophoneModel = new Column("MicrophoneModel" , DbType.String );
		public static Column MicrophoneDesc = new Column("MicrophoneDesc" , DbType.String );

		public static Column Mic_ManufacturerID = new Column("Mic_ManufacturerID" , DbType.Int32 );
		public static Column Mic_ManufacturerName = new Column("Mic_ManufacturerName" , DbType.String );
		public static Column Mic_ManufacturerDesc = new Column("Mic_ManufacturerDesc" , DbType.String );
		
		public static Column ImageTypeID = new Column("ImageTypeID" , DbType.Int32 );
		public static Column ImageType = new Column("ImageType" , DbType.String );
		public static Column ImageTypeDesc = new Column("ImageTypeDesc" , DbType.String );
		
		public static Column SecurityLevelID = new Column("SecurityLevelID" , DbType.Int32 );
		/// <summary>
		/// Typed Int32, while the other columns in this group besides the ID are strings.
		/// </summary>
		public static Column PrivacyLevel = new Column("PrivacyLevel" , DbType.Int32 );
		public static Column SecurityLevelDesc = new Column("SecurityLevelDesc" , DbType.String );
		
		public static Column ImageData = new Column("ImageData" , DbType.Binary );

		/// <summary>
		/// The generic names from here down ("Name", "Description", "wood", "style", "Model") are
		/// shared by several lookup tables and are not tied to one table.
		/// </summary>
		public static Column ManufacturerID = new Column( "ManufacturerID" , DbType.Int32 );
		public static Column Description = new Column( "Description" , DbType.String );
		public static Column Name = new Column( "Name" , DbType.String );		

		public static Column woodID = new Column( "woodID" , DbType.Int32 );
		public static Column description = new Column( "description" , DbType.String );
		public static Column wood = new Column( "wood" , DbType.String );

		public static Column StyleID = new Column( "StyleID" , DbType.Int32 );
		public static Column style = new Column( "style" , DbType.String );

		public static Column Model = new Column( "Model" , DbType.String );
		
		public static Column Instrument_TypeID = new Column( "Instrument_TypeID" , DbType.Int32 );

		/// <summary>
		/// ImageTypeId and securityLevelID differ from ImageTypeID and SecurityLevelID above only
		/// in letter case. C# treats them as separate fields with separate name strings.
		/// </summary>
		public static Column ImageTypeId = new Column("ImageTypeId", DbType.Int32);
		public static Column securityLevelID = new Column("securityLevelID", DbType.Int32);
		public static Column Instrument_ID = new Column("Instrument_ID", DbType.Int32);
		public static Column Pickup_ID = new Column("Pickup_ID", DbType.Int32);
		public static Column Mic_ID = new Column("Mic_ID", DbType.Int32);
		public static Column ConfigID = new Column("ConfigID", DbType.Int32);
		public static Column LastModified = new Column("LastModified", DbType.DateTime);

		public static Column CustomImageDate = new Column("CustomImageDate", DbType.DateTime);
	
		/// <summary>
		/// userID and imageID differ from UserID and ImageID only in case, so callers must pick the
		/// field whose spelling matches the target table.
		/// </summary>
		public static Column UserImage_ID = new Column("UserImage_ID" , DbType.Int32 );
		public static Column userID = new Column("userID" , DbType.Int32 );
		public static Column imageID = new Column("imageID" , DbType.Int32 );

		public static Column UserID = new Column("UserID" , DbType.Int32 );
		public static Column userName = new Column("userName" , DbType.String );
		/// <summary>
		/// The square brackets are part of the stored name. Any code that builds parameter names or
		/// reads result columns from columnName gets "[password]" with the brackets.
		/// </summary>
		public static Column password = new Column("[password]" , DbType.String );
		public static Column serialNum = new Column("serialNum" , DbType.String );
	}

	/// <summary>
	/// Table names for the layout described by Columns. Tables.Image also feeds
	/// Columns.DateModified.
	/// </summary>
	public class Tables
	{
        public static string Customer = "tbl_Customer";
        public static string Library = "tbl_Library";
        public static string LibraryImage = "tbl_LibraryImage";
        public static string Image = "tbl_Image";
        public static string Config = "tbl_Config";
        public static string Device = "tbl_Device";
	}

	/// <summary>
	/// Table names for the G3 layout. Config, Device and ImageTable hold the same strings as
	/// Tables.Config, Tables.Device and Tables.Image, so both layouts name those tables alike.
	/// </summary>
	public class G3_Tables
	{
		/// <summary>
		/// The first four tables here are lookup tables whose columns use the generic G3_Columns
		/// names such as woodID, wood and description.
		/// </summary>
		public static string WoodTable = "tbl_Wood";
		public static string InstrumentStyleTable = "tbl_InstrumentStyle";
		public static string ManufacturerTable = "tbl_Manufacturer";
		public static string InstrumentTypeTable = "tbl_InstrumentType";

		public static string Config = "tbl_Config";
		public static string Device = "tbl_Device";
		public static string InstrumentTable = "tbl_Instrument";
		public static string MicrophoneTable = "tbl_Microphone";
		public static string PickupTable = "tbl_Pickup";
		public static string UserImageTable = "tbl_UserImage";
		public static string ImageTable = "tbl_Image";
		public static string UserTable = "tbl_User";
		public static string SecurityLevelTable = "tbl_SecurityLevel";
		public static string ImageTypeTable = "tbl_ImageType";
	}
}
