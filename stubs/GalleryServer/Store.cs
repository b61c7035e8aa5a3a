// Stands in for the image and update server's database: one plain XML file, store.xml, in the store
// folder, created with a seeded user (demo / demo) and a few public images, news and messages when missing;
// nothing bought (pedal codes, custom images) is seeded.
// Every request loads it, and a request that changes anything writes it back.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;

namespace GalleryServer
{
	public class Store
	{
		private static object sync = new object();
		public readonly string Folder;

		public Store(string folder)
		{
			Folder = folder;
			if(File.Exists(FileName))
				return;
			Directory.CreateDirectory(folder);
			Use(ds =>
			{
				ds.Tables["Users"].Rows.Add(1, "demo", "demo", "A123B45601", 1, "demo@localhost", "Demo", "User", "", 0);
				ds.Tables["Images"].Rows.Add(101, "Dreadnought Spruce", new DateTime(2024, 1, 10), new DateTime(2024, 1, 10), new byte[] { 1, 2, 3, 4 });
				ds.Tables["Images"].Rows.Add(102, "Jumbo Maple", new DateTime(2025, 6, 1), new DateTime(2025, 6, 1), new byte[] { 5, 6, 7, 8 });
				ds.Tables["Profiles"].Rows.Add("Dreadnought");
				ds.Tables["Profiles"].Rows.Add("Jumbo");
				ds.Tables["News"].Rows.Add(1, new DateTime(2025, 5, 1), "Welcome", "New images are on the server.");
				ds.Tables["Messages"].Rows.Add(1, new DateTime(2024, 2, 1), "Thank you for registering.");
				ds.Tables["Messages"].Rows.Add(2, new DateTime(2025, 7, 1), "Custom images are available.");
				ds.Tables["Settings"].Rows.Add("SessionTimeOut", "20");
				return 0;
			});
		}

		private string FileName
		{
			get { return Path.Combine(Folder, "store.xml"); }
		}

		private static DataSet Schema()
		{
			DataSet ds = new DataSet("Store");
			Table(ds, "Users", "UserID:int", "UserName", "Password", "SerialNum", "SecurityLevelID:int", "Email", "FirstName", "LastName", "Details", "Credit:int");
			Table(ds, "Sessions", "SessionID", "UserID:int", "LastUsed:date", "Transfer", "Position:int");
			Table(ds, "Codes", "Code", "SerialNum");
			Table(ds, "Images", "ImageID:int", "ImageName", "RecDate:date", "DateLastModified:date", "ImageData:bytes");
			Table(ds, "CustomImages", "ImageID:int", "UserID:int", "ImageName", "RecDate:date", "DateLastModified:date", "ImageData:bytes");
			Table(ds, "Uploads", "UserName", "Rec:bytes", "Tune:bytes", "Profile", "Simulation:bytes");
			Table(ds, "Orders", "UserID:int", "Date:date", "Details");
			Table(ds, "Profiles", "ProfileName");
			Table(ds, "News", "NewsID:int", "Date:date", "Title", "Text");
			Table(ds, "Messages", "MessageID:int", "Date:date", "Text");
			Table(ds, "Mail", "To", "Text");
			Table(ds, "Settings", "Name", "Value");
			return ds;
		}

		private static void Table(DataSet ds, string name, params string[] columns)
		{
			DataTable table = ds.Tables.Add(name);
			foreach(string column in columns)
			{
				string[] parts = column.Split(':');
				Type type = parts.Length == 1 ? typeof(string) : parts[1] == "int" ? typeof(int) : parts[1] == "date" ? typeof(DateTime) : typeof(byte[]);
				table.Columns.Add(parts[0], type);
			}
		}

		// Runs one request against the store, saving what it changed.
		public T Use<T>(Func<DataSet, T> request)
		{
			lock(sync)
			{
				DataSet ds = Schema();
				if(File.Exists(FileName))
					ds.ReadXml(FileName, XmlReadMode.IgnoreSchema);
				ds.AcceptChanges();
				T result = request(ds);
				if(ds.HasChanges())
					ds.WriteXml(FileName);
				return result;
			}
		}

		public static IEnumerable<DataRow> Rows(DataSet ds, string table)
		{
			return ds.Tables[table].Rows.Cast<DataRow>().ToList();
		}

		public static DataRow User(DataSet ds, Func<DataRow, bool> match)
		{
			return Rows(ds, "Users").FirstOrDefault(match);
		}

		public static DataRow User(DataSet ds, string userName, string password)
		{
			return User(ds, r => (string)r["UserName"] == userName && (string)r["Password"] == password);
		}

		// Now to whole seconds, as the program sends the date of its last fetch.
		public static DateTime Now
		{
			get { DateTime now = DateTime.Now; return now.AddTicks(-(now.Ticks % TimeSpan.TicksPerSecond)); }
		}

		public static int NextID(DataSet ds, string table, string column)
		{
			return Rows(ds, table).Select(r => (int)r[column]).DefaultIfEmpty(0).Max() + 1;
		}

		public bool AddUser(string userName, string password, int securityLevelID, string serialNum)
		{
			return Use(ds =>
			{
				if(User(ds, r => (string)r["UserName"] == userName) != null)
					return false;
				ds.Tables["Users"].Rows.Add(NextID(ds, "Users", "UserID"), userName, password, serialNum, securityLevelID, "", "", "", "", 0);
				return true;
			});
		}

		// Custom-image credit is billing: a user has none until this sets it.
		public bool SetCredit(string userName, int credit)
		{
			return Use(ds =>
			{
				DataRow user = User(ds, r => (string)r["UserName"] == userName);
				if(user != null)
					user["Credit"] = credit;
				return user != null;
			});
		}
	}
}
