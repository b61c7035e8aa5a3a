// Stands in for the update server's remoted objects, GateKeeper and GalleryUpdater: every answer is
// computed from the store.
using System;
using System.Collections;
using System.Data;
using System.Linq;
using Peldevel.Gallery.RemoteUpdate.Shared;

namespace GalleryServer
{
	public class GateKeeper : MarshalByRefObject, IGateKeeper
	{
		public void ping()
		{
		}

		public AuthenticationResult Authenticate(string userName, string password)
		{
			AuthenticationResult result = new AuthenticationResult();
			result.ResultCode = Program.Store.Use(ds => Store.User(ds, userName, password) == null ? 1 : 0);
			return result;
		}

		public override object InitializeLifetimeService()
		{
			return null;
		}
	}

	public class GalleryUpdater : MarshalByRefObject, IApplicationUpdater
	{
		public override object InitializeLifetimeService()
		{
			return null;
		}

		private static T Use<T>(Func<DataSet, T> request)
		{
			return Program.Store.Use(request);
		}

		private static int TimeOut(DataSet ds)
		{
			return int.Parse((string)Store.Rows(ds, "Settings").First(r => (string)r["Name"] == "SessionTimeOut")["Value"]);
		}

		// The session row of a key, kept alive by its use; an unknown or idle one has expired.
		private static DataRow Session(DataSet ds, SessionKey key)
		{
			DataRow session = key == null ? null : Store.Rows(ds, "Sessions").FirstOrDefault(r => (string)r["SessionID"] == key.ID.ToString());
			if(session != null && (DateTime)session["LastUsed"] < DateTime.Now.AddMinutes(-TimeOut(ds)))
			{
				session.Delete();
				session = null;
			}
			if(session == null)
				throw new SessionExpiredException("The session has expired");
			session["LastUsed"] = DateTime.Now;
			return session;
		}

		private static DataRow UserByID(DataSet ds, int userID)
		{
			return Store.User(ds, r => (int)r["UserID"] == userID);
		}

		private static DataRow Upload(DataSet ds, int userID, string userName)
		{
			DataRow user = UserByID(ds, userID);
			if(user == null || (string)user["UserName"] != userName)
				return null;
			return Store.Rows(ds, "Uploads").FirstOrDefault(r => (string)r["UserName"] == userName);
		}

		private static ImageInfo_G3 Image(DataRow row)
		{
			if(row == null)
				return null;
			ImageInfo_G3 image = new ImageInfo_G3();
			image.ImageID = (int)row["ImageID"];
			image.ImageName = (string)row["ImageName"];
			image.DateLastModified = (DateTime)row["DateLastModified"];
			image.ImageData = (byte[])row["ImageData"];
			return image;
		}

		public SessionKey Login(string userName, string password)
		{
			return Use(ds =>
			{
				DataRow user = Store.User(ds, userName, password);
				if(user == null)
					throw new ApplicationUpdaterException("Unknown user or wrong password");
				SessionKey key = new SessionKey();
				key.ID = Guid.NewGuid();
				ds.Tables["Sessions"].Rows.Add(key.ID.ToString(), user["UserID"], DateTime.Now, "", 0);
				return key;
			});
		}

		public int G3_GetUserID(SessionKey key)
		{
			return Use(ds => (int)Session(ds, key)["UserID"]);
		}

		public ArrayList G3_GetUserInfo(SessionKey key)
		{
			return Use(ds =>
			{
				DataRow user = UserByID(ds, (int)Session(ds, key)["UserID"]);
				return new ArrayList(new object[] { user["UserID"], user["UserName"], user["FirstName"], user["LastName"], user["Email"], user["SerialNum"] });
			});
		}

		public DataTable G3_GetCustomImagesByDateByUser(SessionKey key, DateTime lastUpdate)
		{
			return Use(ds =>
			{
				int userID = (int)Session(ds, key)["UserID"];
				DataTable table = ds.Tables["CustomImages"].Clone();
				foreach(DataRow row in Store.Rows(ds, "CustomImages").Where(r => (int)r["UserID"] == userID && (DateTime)r["DateLastModified"] > lastUpdate))
					table.ImportRow(row);
				return table;
			});
		}

		// Both transfers walk the public images changed since lastUpdate; the cursor is kept with the session.
		public int StartTransfer(SessionKey key, DateTime lastUpdate)
		{
			return StartG3Transfer(key, lastUpdate);
		}

		public int StartG3Transfer(SessionKey key, DateTime lastUpdate)
		{
			return Use(ds =>
			{
				DataRow session = Session(ds, key);
				int[] ids = Store.Rows(ds, "Images").Where(r => (DateTime)r["DateLastModified"] > lastUpdate).Select(r => (int)r["ImageID"]).OrderBy(id => id).ToArray();
				session["Transfer"] = string.Join(",", ids);
				session["Position"] = 0;
				return ids.Length;
			});
		}

		private static DataRow CurrentImage(DataSet ds, SessionKey key)
		{
			DataRow session = Session(ds, key);
			string[] ids = ((string)session["Transfer"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
			int position = (int)session["Position"];
			if(position >= ids.Length)
				return null;
			return Store.Rows(ds, "Images").FirstOrDefault(r => r["ImageID"].ToString() == ids[position]);
		}

		private static bool Next(DataSet ds, SessionKey key)
		{
			DataRow session = Session(ds, key);
			session["Position"] = (int)session["Position"] + 1;
			return (int)session["Position"] < ((string)session["Transfer"]).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length;
		}

		public ImageInfo_G3 GetImage_G3(SessionKey key)
		{
			return Use(ds => Image(CurrentImage(ds, key)));
		}

		public bool NextImage_G3(SessionKey key)
		{
			return Use(ds => Next(ds, key));
		}

		public SoundImageData GetImage(SessionKey key)
		{
			ImageInfo_G3 image = GetImage_G3(key);
			if(image == null)
				return null;
			SoundImageData data = new SoundImageData();
			data.ImageID = image.ImageID;
			data.ImageName = image.ImageName;
			data.ImageData = image.ImageData;
			return data;
		}

		public bool NextImage(SessionKey key)
		{
			return NextImage_G3(key);
		}

		public ImageInfo_G3 G3_GetCustomImagesByImageID(SessionKey key, int imageID)
		{
			return Use(ds =>
			{
				int userID = (int)Session(ds, key)["UserID"];
				return Image(Store.Rows(ds, "CustomImages").FirstOrDefault(r => (int)r["ImageID"] == imageID && (int)r["UserID"] == userID));
			});
		}

		// Pedal codes: valid while no serial number has used them.
		public bool G3_IsCodeValid(string code)
		{
			return Use(ds => Store.Rows(ds, "Codes").Any(r => (string)r["Code"] == code && (string)r["SerialNum"] == ""));
		}

		public bool G3_InvalidatePedalCode(string code, string serNum)
		{
			return Use(ds =>
			{
				DataRow row = Store.Rows(ds, "Codes").FirstOrDefault(r => (string)r["Code"] == code && (string)r["SerialNum"] == "");
				if(row != null)
					row["SerialNum"] = serNum;
				return row != null;
			});
		}

		// 0: no user has that name (serial number); 1: one has.
		public int G3_IsUserUnique(string userName)
		{
			return Use(ds => Store.User(ds, r => (string)r["UserName"] == userName) == null ? 0 : 1);
		}

		public int G3_IsSerialNumUnique(string serialNum)
		{
			return Use(ds => Store.User(ds, r => (string)r["SerialNum"] == serialNum) == null ? 0 : 1);
		}

		// The mail goes to the store's Mail table.
		public bool G3_SendAuraPasswordViaEmail(bool isEmail, string info)
		{
			return Use(ds =>
			{
				DataRow user = Store.User(ds, r => (string)r[isEmail ? "Email" : "UserName"] == info);
				if(user == null || (string)user["Email"] == "")
					return false;
				ds.Tables["Mail"].Rows.Add(user["Email"], "User name: " + user["UserName"] + ", password: " + user["Password"]);
				return true;
			});
		}

		public void G3_AddNewAuraUser(string userName, string password, int securityLevelID, string serialNum)
		{
			Program.Store.AddUser(userName, password, securityLevelID, serialNum);
		}

		public int G3_GetAuraUserID(string userName, string password)
		{
			return Use(ds =>
			{
				DataRow user = Store.User(ds, userName, password);
				return user == null ? 0 : (int)user["UserID"];
			});
		}

		public bool G3_RegisterNewAuraUser(int userID, string firstname, string lastname, string email, string address1, string address2, string city, string state, string province, string country, string zip, string purchaseplace, string whathelped, string whichfactors, string instruments, string howoftenperform, string howoftenrecord, bool optin_peldevel, bool optin_3rdparty, string serialnum)
		{
			return Use(ds =>
			{
				DataRow user = UserByID(ds, userID);
				if(user == null || (string)user["SerialNum"] != serialnum)
					return false;
				user["FirstName"] = firstname;
				user["LastName"] = lastname;
				user["Email"] = email;
				user["Details"] = string.Join("|", new object[] { address1, address2, city, state, province, country, zip, purchaseplace, whathelped, whichfactors, instruments, howoftenperform, howoftenrecord, optin_peldevel, optin_3rdparty });
				return true;
			});
		}

		public bool G3_CheckExistingUser(string userName, string serialnum)
		{
			return Use(ds => Store.User(ds, r => (string)r["UserName"] == userName && (string)r["SerialNum"] == serialnum) != null);
		}

		public bool G3_ResetPassword(int userId, string password)
		{
			return Use(ds =>
			{
				DataRow user = UserByID(ds, userId);
				if(user != null)
					user["Password"] = password;
				return user != null;
			});
		}

		public bool G3_DeleteAuraUser(int userID)
		{
			return Use(ds =>
			{
				DataRow user = UserByID(ds, userID);
				if(user != null)
					user.Delete();
				return user != null;
			});
		}

		public DataTable G3_GetGalleryNews()
		{
			return Use(ds => ds.Tables["News"].Copy());
		}

		// Custom images: the recording and tuning files a user uploads, the simulation made of them with a
		// profile, and its approval as that user's custom image, paid by one custom-image credit.
		public bool G3_UploadImageCreationFiles(byte[] rec_Bin, byte[] tune_Bin, string userName)
		{
			return Use(ds =>
			{
				if(rec_Bin == null || rec_Bin.Length == 0 || tune_Bin == null || tune_Bin.Length == 0 || Store.User(ds, r => (string)r["UserName"] == userName) == null)
					return false;
				foreach(DataRow old in Store.Rows(ds, "Uploads").Where(r => (string)r["UserName"] == userName))
					old.Delete();
				ds.Tables["Uploads"].Rows.Add(userName, rec_Bin, tune_Bin, null, null);
				return true;
			});
		}

		public ArrayList G3_GetAllProfilesFromServer()
		{
			return Use(ds => new ArrayList(Store.Rows(ds, "Profiles").Select(r => r["ProfileName"]).ToArray()));
		}

		public byte[] G3_CreateSimulationFile(string profile, string userName)
		{
			return Use(ds =>
			{
				DataRow upload = Store.Rows(ds, "Uploads").FirstOrDefault(r => (string)r["UserName"] == userName);
				if(upload == null || !Store.Rows(ds, "Profiles").Any(r => (string)r["ProfileName"] == profile))
					return null;
				byte[] rec = (byte[])upload["Rec"];
				byte[] tune = (byte[])upload["Tune"];
				byte[] simulation = new byte[rec.Length];
				for(int i = 0; i < rec.Length; i++)
					simulation[i] = (byte)(rec[i] ^ tune[i % tune.Length] ^ profile[i % profile.Length]);
				upload["Profile"] = profile;
				upload["Simulation"] = simulation;
				return simulation;
			});
		}

		public byte[] G3_GetSimulationFile(string userName)
		{
			return Use(ds => Store.Rows(ds, "Uploads").Where(r => (string)r["UserName"] == userName).Select(r => r["Simulation"] as byte[]).FirstOrDefault());
		}

		public bool G3_IsCustomImageStored(int userID, string userName)
		{
			return Use(ds =>
			{
				DataRow upload = Upload(ds, userID, userName);
				return upload != null && upload["Simulation"] is byte[];
			});
		}

		public bool G3_DiscardStoredCustomImage(int userID, string userName)
		{
			return Use(ds =>
			{
				DataRow upload = Upload(ds, userID, userName);
				if(upload != null)
					upload.Delete();
				return upload != null;
			});
		}

		public string G3_GetProfileName(int userID, string userName)
		{
			return Use(ds =>
			{
				DataRow upload = Upload(ds, userID, userName);
				return upload == null ? null : upload["Profile"] as string;
			});
		}

		public bool G3_IsEnoughCustomImageCredit(int userID)
		{
			return Use(ds =>
			{
				DataRow user = UserByID(ds, userID);
				return user != null && (int)user["Credit"] > 0;
			});
		}

		public bool G3_ApproveCustomImage(Hashtable ht_ImageDetail)
		{
			int userID = Convert.ToInt32(ht_ImageDetail["UserID"]);
			string userName = Convert.ToString(ht_ImageDetail["UserName"]);
			DateTime now = Store.Now;
			return Use(ds =>
			{
				DataRow user = UserByID(ds, userID);
				DataRow upload = Upload(ds, userID, userName);
				if(upload == null || !(upload["Simulation"] is byte[]) || (int)user["Credit"] <= 0)
					return false;
				user["Credit"] = (int)user["Credit"] - 1;
				ds.Tables["CustomImages"].Rows.Add(Math.Max(1001, Store.NextID(ds, "CustomImages", "ImageID")), userID, upload["Profile"], now, now, upload["Simulation"]);
				ds.Tables["Orders"].Rows.Add(userID, DateTime.Now, string.Join(";", ht_ImageDetail.Keys.Cast<object>().Select(k => k + "=" + ht_ImageDetail[k]).OrderBy(s => s)));
				upload.Delete();
				return true;
			});
		}

		public Update[] getUserMessageUpdates(DateTime lastUpdate)
		{
			return Use(ds => Store.Rows(ds, "Messages").Where(r => (DateTime)r["Date"] > lastUpdate).Select(r => new Update { ID = (int)r["MessageID"], Date = (DateTime)r["Date"] }).ToArray());
		}

		public string[] getUserMessages(Update[] updates)
		{
			return Use(ds => updates.Select(u => Store.Rows(ds, "Messages").Where(r => (int)r["MessageID"] == u.ID).Select(r => (string)r["Text"]).FirstOrDefault()).ToArray());
		}

		public void disconnectedClient(SessionKey key)
		{
			Use(ds =>
			{
				DataRow session = key == null ? null : Store.Rows(ds, "Sessions").FirstOrDefault(r => (string)r["SessionID"] == key.ID.ToString());
				if(session != null)
					session.Delete();
				return 0;
			});
		}

		// Forgets the encrypted channel session with that id; the client's next call sets up another.
		public void disconnectedClient(string sessionID)
		{
			ServerEncryptionSink.Forget(sessionID);
		}

		public int getServerSessionTimeOutPeriod()
		{
			return Use(ds => TimeOut(ds));
		}

		public string getServerDateTime()
		{
			return DateTime.Now.ToString();
		}
	}
}
