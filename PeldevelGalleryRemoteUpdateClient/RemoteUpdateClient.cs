/*
 * Wraps two .NET Remoting proxies. One is a gatekeeper at the constructor's URI that answers pings
 * and checks credentials. The other is an updater service whose address comes from the
 * GALLERY_UPDATER_URL environment variable or a built-in default. Credentials live in the static
 * UpdateClientContext, and Login gets sessionKey from the updater once the gatekeeper accepts
 * them, so Login must run before any call that passes sessionKey. Most methods forward one remote
 * call and turn any exception into a fallback value, while the message, server-time and timeout
 * calls show a message box and call disconnect. The static transferInProgress flag is shared by
 * every instance in the process: StartUpdate/StartG3Update raise it, each GetNextImage call
 * refreshes it, and Login reads it.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Runtime.Remoting;
using Peldevel.Gallery.RemoteUpdate.Shared;
using Peldevel.Gallery.Shared;
using System.Windows.Forms;
using System.Data;

namespace Peldevel.Gallery.RemoteUpdate.Client
{
	/// <summary>
	/// Summary description for RemoteUpdateClient.
	/// </summary>
	public class RemoteUpdateClient
	{
		/// <summary>
		/// Gatekeeper endpoint, set only by the constructor and read lazily by the GateKeeper
		/// property.
		/// </summary>
		private string _uri;
		/// <summary>
		/// Cached proxy, null until first use and set back to null by disconnect so the next access
		/// builds a new one.
		/// </summary>
		private IGateKeeper _gateKeeper;
		/// <summary>
		/// Cached proxy like _gateKeeper; the updater address is read only when this is null.
		/// </summary>
		private IApplicationUpdater _updateServer;
		// Cooked by the server on login and validated by the server for each request.
		private SessionKey sessionKey;
		/// <summary>
		/// Serialises the check-and-set of channelRegistered, so that when threads construct
		/// clients at once only one of them runs RemotingConfiguration.Configure.
		/// </summary>
		private static object channelRegisteredLock = new object();

		// Can only download one Sound at a time. Processing more than one request while a transfer is
		// in progress would degrade the bandwidth of existing transfers and possibly bring down the VPN.
		static bool transferInProgress = false;

		// Channel should only be registered once per process.
		private static bool channelRegistered = false;
		/// <summary>
		/// Creates an uninitialized RemoteUpdateClient. You must call Connect before you can make any calls on the returned client.
		/// </summary>
		/// <returns>A new RemoteUpdateClient. You must call Connect before you can make any calls on the returned client.</returns>
		public RemoteUpdateClient(string uri, string userName, string password)
		{
			AppDomain clientDomain = AppDomain.CreateDomain("Remote Update Client Domain");
			_uri = uri;
			// The credentials are static, so all clients in the process share them and the most
			// recent constructor or SetLogin call wins.
			UpdateClientContext.UserName = userName;
			UpdateClientContext.Password = password;
				
			try
			{
				lock(channelRegisteredLock)
				{
					if(!channelRegistered)
					{				
                        // Loads channel settings from remotingClientConfig.config, resolved
                        // against the working directory; the second argument is the ensureSecurity
                        // flag of RemotingConfiguration.Configure.
                        RemotingConfiguration.Configure("remotingClientConfig.config", true);
						// Set only after Configure returns, so a configuration that throws leaves
						// the flag false and the next constructor tries again.
						channelRegistered = true;
					}
				}
			}
			catch (Exception e)
			{
				// A configuration failure is only written to the console; the object is still
				// built, and the problem shows up on the first remote call.
				Console.WriteLine("Exception: " + e.Message);
			}
		}

		/// <summary>
		/// Activator.GetObject builds a proxy without contacting the server, so a bad or
		/// unreachable URI first surfaces on a real call such as ping.
		/// </summary>
		private IGateKeeper GateKeeper
		{
			get
			{
				if(_gateKeeper == null)
					_gateKeeper = (IGateKeeper)Activator.GetObject(typeof(IGateKeeper),_uri);

				return _gateKeeper;
			}
		}

		/// <summary>
		/// The environment variable is read once per proxy, so a changed value takes effect only
		/// after disconnect clears the cache.
		/// </summary>
		private IApplicationUpdater UpdateServer
		{
			get
			{
				if(_updateServer == null)
					_updateServer = (IApplicationUpdater)Activator.GetObject(typeof(IApplicationUpdater),Environment.GetEnvironmentVariable("GALLERY_UPDATER_URL") ?? "http://update.example:8085/GalleryUpdater");
				return _updateServer;
			}
		}

		/// <summary>
		/// Only RemotingException maps to false; any other exception from ping, such as a
		/// WebException, reaches the caller.
		/// </summary>
		public bool canConnect()
		{
			try
			{
				GateKeeper.ping();
			}
			catch(System.Runtime.Remoting.RemotingException)
			{
				return false;
			}
			return true;
		}

		public void SetLogin(string userName, string password)
		{
			// A different user name clears the key, so the next Login fetches a new one even while
			// a transfer is flagged as running.
			if(UpdateClientContext.UserName != userName)
				sessionKey = null; // password matters not, different users always get their own session of logging in.
			UpdateClientContext.UserName = userName;
			UpdateClientContext.Password = password;
		}

		public bool Login()
		{
			AuthenticationResult result;
			result = GateKeeper.Authenticate(UpdateClientContext.UserName, UpdateClientContext.Password);

			// Any non-zero ResultCode is a failure, and the updater is then not contacted, so
			// sessionKey keeps its old value. When accepted: no transfer gives a fresh key every
			// time; transfer running with a key keeps it; transfer running with a null key fetches
			// one.
			if(result.ResultCode!=0)
				return false;

			// Only get login authentication key from Update Server when no transfer or download in progress.
			if(transferInProgress==false || sessionKey == null)
				sessionKey = UpdateServer.Login(UpdateClientContext.UserName, UpdateClientContext.Password);

			return true;
		}

		/////////////////////////////////////
		//Aura Update
		////////////////////////////////////
		public int G3_GetUserID()
		{
			// -1 is both the starting value and the failure value, so callers see -1 when the user
			// lookup could not be made.
			int userID=-1;
			try
			{
				userID=UpdateServer.G3_GetUserID(sessionKey);
			}
			catch(Exception e)
			{
				return -1;
			}

			return userID;
		}

		public ArrayList G3_GetUserInfo()
		{
			// Failure returns null rather than the empty list created here, so an empty list can
			// only come from the server.
			ArrayList custInfo=new ArrayList();

			try
			{
				custInfo=UpdateServer.G3_GetUserInfo(sessionKey);
			}
			catch(Exception e)
			{
				return null;
			}

			return custInfo;
		}

		public DataTable G3_GetCustomImagesByDateByUser(DateTime Last_dt)
		{
			// null means the remote call threw.
			DataTable table = null;

			try
			{
				table = UpdateServer.G3_GetCustomImagesByDateByUser(sessionKey,Last_dt);
				
			}
			catch(Exception e)
			{
				return null;
			}

			return table;
		}


		/// <summary>
		/// The flag is raised before the remote call, and the call is not wrapped, so an exception
		/// from StartTransfer reaches the caller with transferInProgress still true. The int result
		/// is passed through unchanged.
		/// </summary>
		public int StartUpdate(DateTime lastUpdate)
		{
			// here, using sessionKey becomes a critical point of failure.
			transferInProgress = true;
			return UpdateServer.StartTransfer(sessionKey, lastUpdate);
		}

		/// <summary>
		/// Same sequence as StartUpdate, against the G3 transfer on the server.
		/// </summary>
		public int StartG3Update(DateTime lastUpdate)
		{
			// here, using sessionKey becomes a critical point of failure.
			transferInProgress = true;
			return UpdateServer.StartG3Transfer(sessionKey, lastUpdate);
		}

		public bool G3_IsCodeValid(string code)
		{
			bool ret = false;
			try
			{
				ret = UpdateServer.G3_IsCodeValid(code);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				return false;
			}
			return ret;
		}

		public bool G3_InvalidatePedalCode(string code, string serNum)
		{
			bool ret = false;
			try
			{
				ret = UpdateServer.G3_InvalidatePedalCode(code, serNum);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				return false;
			}
			return ret;
		}

		/// <summary>
		/// Fetches the current image first and then advances; when NextImage_G3 returns false, the
		/// image returned by this call is the last one and the flag drops, letting Login refresh
		/// the key again.
		/// </summary>
		public ImageInfo_G3 GetNextImage_G3()
		{
			ImageInfo_G3 imageInfo = null;
			try
			{
				imageInfo = UpdateServer.GetImage_G3(sessionKey);
				transferInProgress=UpdateServer.NextImage_G3(sessionKey);
				
			}
			catch(Exception ex)
			{
				// Any failure in either call ends the transfer and returns null, which callers
				// cannot tell apart from a null image sent by the server.
				transferInProgress = false;
				return null;
			}
			return imageInfo;
		}

		/// <summary>
		/// Same fetch-then-advance sequence as GetNextImage_G3, using the non-G3 image calls.
		/// </summary>
		public SoundImageData GetNextImage()
		{
			SoundImageData imageData = null;
			try
			{
				imageData = UpdateServer.GetImage(sessionKey);
				transferInProgress=UpdateServer.NextImage(sessionKey);
				
			}
			catch(Exception ex)
			{
				transferInProgress = false;
				return null;
			}
			return imageData;
		}

		public ImageInfo_G3 GetCustomImageByImageID_G3(int imageID)
		{
			ImageInfo_G3 imageInfo=null;
			try
			{
				imageInfo = UpdateServer.G3_GetCustomImagesByImageID(sessionKey,imageID);
			}
			catch(Exception e)
			{
				return null;
			}

			return imageInfo;
		}

		public int G3_IsUserUnique(string userName)
		{
			// A failure returns 1, the same value the variable starts with.
			int isUnique = 1;
			try
			{
				isUnique = UpdateServer.G3_IsUserUnique(userName);				
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				return 1;
			}
			return isUnique;
		}

		public bool G3_SendAuraPasswordViaEmail(bool isEmail, string info)
		{
			bool success = false;
			try
			{
				success = UpdateServer.G3_SendAuraPasswordViaEmail(isEmail, info);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				return false;
			}
			return success;
		}

		public int G3_IsSerialNumUnique(string serialNum)
		{
			// A failure returns 2, the same value the variable starts with.
			int isUnique = 2;
			try
			{
				isUnique = UpdateServer.G3_IsSerialNumUnique(serialNum);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				return 2;
			}
			return isUnique;
		}

		/// <summary>
		/// The remote call returns nothing, so true only means that it completed without throwing.
		/// </summary>
		public bool G3_AddNewAuraUser(string userName, string password, int securityLevelID, string serialNum)
		{
			try
			{
				UpdateServer.G3_AddNewAuraUser(userName, password, securityLevelID, serialNum);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				return false;
			}
			return true;
		}

		public int G3_GetAuraUserID(string userName, string password)
		{
			// There is no early return, so a failure leaves the initial 0 as the result.
			int userId = 0;
			try
			{
				userId = UpdateServer.G3_GetAuraUserID(userName, password);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return userId;
		}

		public bool G3_RegisterNewAuraUser(int userID, string firstname, string lastname, string email, string address1, string address2, string city, string state, string province, string country, string zip, string purchaseplace, string whathelped, string whichfactors, string instruments, string howoftenperform, string howoftenrecord, bool optin_peldevel, bool optin_3rdparty, string serialnum)
		{
			// This wrapper and those that follow log failures to the console and return the
			// variable's starting value, false or null, instead of throwing.
			bool success = false;
			try
			{
				success = UpdateServer.G3_RegisterNewAuraUser(userID, firstname, lastname, email, address1, address2, city, state, province, country, zip, purchaseplace, whathelped, whichfactors, instruments, howoftenperform, howoftenrecord, optin_peldevel, optin_3rdparty, serialnum);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return success;
		}

		public bool G3_CheckExistingUser(string userName, string serialnum)
		{
			bool success = false;
			try
			{
				success = UpdateServer.G3_CheckExistingUser(userName, serialnum);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return success;
		}

		public bool G3_ResetPassword(int userId, string password)
		{
			bool success = false;
			try
			{
				success = UpdateServer.G3_ResetPassword(userId, password);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return success;
		}

		public bool G3_DeleteAuraUser(int userID)
		{
			bool success = false;
			try
			{
				success = UpdateServer.G3_DeleteAuraUser(userID);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return success;
		}

		public DataTable G3_GetGalleryNews()
		{
			// A failure returns an empty table here, whereas G3_GetCustomImagesByDateByUser
			// returns null.
			DataTable table = new DataTable();
			try
			{
				table = UpdateServer.G3_GetGalleryNews();
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return table;
		}

		public byte[] G3_CreateSimulationFile(string profile, string _userName)
		{
			// null when the remote call throws.
			byte[] result = null;
			try
			{
				result = UpdateServer.G3_CreateSimulationFile(profile, _userName);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return result;
		}

		public byte[] G3_GetSimulationFile(string _userName)
		{
			// null when the remote call throws.
			byte[] data = null;
			try
			{
				data = UpdateServer.G3_GetSimulationFile(_userName);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return data;
		}

		public bool G3_UploadImageCreationFiles(byte[] rec_Bin, byte[] tune_Bin, string _userName)
		{
			bool success = false;
			try
			{
				success = UpdateServer.G3_UploadImageCreationFiles(rec_Bin, tune_Bin, _userName);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return success;
		}
		
		public bool G3_IsEnoughCustomImageCredit(int userID)
		{
			bool isEnough = false;
			try
			{
				isEnough = UpdateServer.G3_IsEnoughCustomImageCredit(userID);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
				isEnough = false;
			}
			return isEnough;
		}

		public ArrayList G3_GetAllProfilesFromServer()
		{
			// null when the remote call throws; otherwise the server's list.
			ArrayList profileList = null;
			try
			{
				profileList = UpdateServer.G3_GetAllProfilesFromServer();
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return profileList;
		}

		public bool G3_IsCustomImageStored(int userID, string userName)
		{
			bool stored = false;
			try
			{
				stored = UpdateServer.G3_IsCustomImageStored(userID, userName);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return stored;
		}

		public bool G3_DiscardStoredCustomImage(int userID, string userName)
		{
			bool delete = false;
			try
			{
				delete = UpdateServer.G3_DiscardStoredCustomImage(userID, userName);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return delete;
		}

		public bool G3_ApproveCustomImage(Hashtable ht_ImageDetail)
		{
			bool approve = false;
			try
			{
				approve = UpdateServer.G3_ApproveCustomImage(ht_ImageDetail);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return approve;
		}

		public string G3_GetProfileName(int userID, string userName)
		{
			string profile = null;
			try
			{
				profile = UpdateServer.G3_GetProfileName(userID, userName);
			}
			catch(Exception e)
			{
				Console.WriteLine("Error = " + e.Message);
			}
			return profile;
		}

		///////////////////////////////////////
		///End of Aura Update/////////
		//////////////////////////////////
		public String[] getNewUserMessages(DateTime lastUpdate)
		{
			// Two round trips: the first gets the Update records newer than lastUpdate, and the
			// second turns them into message text. Each listed failure shows a dialog, disconnects
			// and falls through to null, while exception types not listed reach the caller.
			try
			{
				Update[] updates = UpdateServer.getUserMessageUpdates(lastUpdate);			
				return UpdateServer.getUserMessages(updates);
			}
			catch(ApplicationUpdaterException ex)
			{
				MessageBox.Show("There was an unknown error while communicating with the application updater", "Communication Error");
				disconnect();
			}
			catch(RemotingObjectAccessException ex)
			{
				MessageBox.Show("Attempted to access a secure object without successfully authenticating", "Communication Error");
				disconnect();
			}
			catch(SessionExpiredException ex)
			{
				MessageBox.Show("The client session has expired on the server", "Connection Error");
				disconnect();
			}
			catch(RemotingEncryptionException ex)
			{
				MessageBox.Show("An error occurred while decrypting/encrypting server data", "Security Encrypting Error");				
				disconnect();
			}
			catch(RemotingException ex)
			{
				MessageBox.Show("There is a problem communicating between the client and the server", "Communication Error");
				disconnect();
			}
			catch(System.Net.WebException ex)
			{
				MessageBox.Show(string.Format("There was a network error: {0}", ex.Message), "Network Error");
				disconnect();
			}
			return null;
		}
		
		/// <summary>
		/// Tells the server to drop sessionKey and the two ids held by mySessionIDs, in that order;
		/// an exception on one call skips the calls after it.
		/// </summary>
		public void disconnectedClient()
		{
			// Goes through the UpdateServer property, so when disconnect has just cleared the
			// proxy, a new one is built for this notification.
			UpdateServer.disconnectedClient(sessionKey);
			UpdateServer.disconnectedClient(mySessionIDs.mySessionID1);
			UpdateServer.disconnectedClient(mySessionIDs.mySessionID2);
		}
		/// <summary>
		/// Not wrapped, so remoting errors reach the caller; getSessionTimeOut is the guarded form.
		/// </summary>
		public int getServerSessionTimeOutPeriod()
		{
			return UpdateServer.getServerSessionTimeOutPeriod();
		}
		
		public String getServerDateTime()
		{
			String dateTime = null;
			
			// Unlike getNewUserMessages, a final catch-all logs any other exception and
			// disconnects, so this method returns null on every failure instead of throwing.
			try
			{
				dateTime = UpdateServer.getServerDateTime();
			}
			catch(ApplicationUpdaterException ex)
			{
				MessageBox.Show("There was an unknown error while communicating with the application updater",
					"Communication Error");
				disconnect();
			}
			catch(RemotingObjectAccessException ex)
			{
				MessageBox.Show("Attempted to access a secure object without successfully authenticating",
					"Communication Error");
				disconnect();
			}
			catch(SessionExpiredException ex)
			{
				MessageBox.Show("The client session has expired on the server", "Connection Error");
				disconnect();
			}
			catch(RemotingEncryptionException ex)
			{
				MessageBox.Show("An error occurred while decrypting/encrypting server data",
					"Security Encrypting Error");
				disconnect();
			}
			catch(RemotingException ex)
			{
				MessageBox.Show("There is a problem communicating between the client and the server", "Communication Error");
				disconnect();
			}
			catch(System.Net.WebException ex)
			{
				MessageBox.Show(string.Format("There was a network error: {0}", ex.Message), "Network Error");
				disconnect();
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error " + ex.Message);
				disconnect();
			}

			return dateTime;
		}
		
		/// <summary>
		/// Every failure, including unlisted exception types, ends in disconnect and a return of 0.
		/// </summary>
		public int getSessionTimeOut()
		{
			try
			{
				return getServerSessionTimeOutPeriod();
			}
			catch(ApplicationUpdaterException ex)
			{
				MessageBox.Show("There was an unknown error while communicating with the application updater", "Communication Error");
				disconnect();
			}
			catch(RemotingObjectAccessException ex)
			{
				MessageBox.Show("Attempted to access a secure object without successfully authenticating", "Communication Error");
				disconnect();
			}
			catch(SessionExpiredException ex)
			{
				MessageBox.Show("The client session has expired on the server", "Connection Error");
				disconnect();
			}
			catch(RemotingEncryptionException ex)
			{
				MessageBox.Show("An error occurred while decrypting/encrypting server data", "Security Encrypting Error");
				disconnect();
			}
			catch(RemotingException ex)
			{
				MessageBox.Show("There is a problem communicating between the client and the server", "Communication Error");
				disconnect();
			}
			catch(System.Net.WebException ex)
			{
				MessageBox.Show(string.Format("There was a network error: {0}", ex.Message), "Network Error");
				disconnect();
			}
			catch(Exception ex)
			{
				Console.WriteLine("Error " + ex.Message);
				disconnect();
			}
			return 0;
		}

		public void disconnect()
		{
			// Both caches are cleared first, so any later GateKeeper or UpdateServer access builds
			// new proxies.
			this._updateServer = null;
			this._gateKeeper = null;
			// Errors from the server notification are discarded so that disconnect never throws,
			// which matters because it is called from inside catch blocks.
			try
			{
				disconnectedClient();
			}
			catch(Exception ex)
			{
			}
			
		}
	}

	/// <summary>
	/// Summary description for RemoteUpdateClientException.
	/// </summary>
	public class RemoteUpdateClientException: Exception
	{
		/// <summary>
		/// Passes the message straight to the base Exception.
		/// </summary>
		public RemoteUpdateClientException(string userMessage):base(userMessage)
		{

		}
	}
}
