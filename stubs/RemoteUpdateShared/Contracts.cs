// Stands in for the update server's shared contract (Peldevel.Gallery.RemoteUpdate.Shared), written from
// its callers in the update client (RemoteUpdateClient.cs and its channel sinks).
using System;
using System.Collections;
using System.Data;

namespace Peldevel.Gallery.RemoteUpdate.Shared
{
	public interface IGateKeeper
	{
		void ping();
		AuthenticationResult Authenticate(string userName, string password);
	}

	public interface IApplicationUpdater
	{
		SessionKey Login(string userName, string password);
		int G3_GetUserID(SessionKey key);
		ArrayList G3_GetUserInfo(SessionKey key);
		DataTable G3_GetCustomImagesByDateByUser(SessionKey key, DateTime lastUpdate);
		int StartTransfer(SessionKey key, DateTime lastUpdate);
		int StartG3Transfer(SessionKey key, DateTime lastUpdate);
		bool G3_IsCodeValid(string code);
		bool G3_InvalidatePedalCode(string code, string serNum);
		ImageInfo_G3 GetImage_G3(SessionKey key);
		bool NextImage_G3(SessionKey key);
		SoundImageData GetImage(SessionKey key);
		bool NextImage(SessionKey key);
		ImageInfo_G3 G3_GetCustomImagesByImageID(SessionKey key, int imageID);
		int G3_IsUserUnique(string userName);
		bool G3_SendAuraPasswordViaEmail(bool isEmail, string info);
		int G3_IsSerialNumUnique(string serialNum);
		void G3_AddNewAuraUser(string userName, string password, int securityLevelID, string serialNum);
		int G3_GetAuraUserID(string userName, string password);
		bool G3_RegisterNewAuraUser(int userID, string firstname, string lastname, string email, string address1, string address2, string city, string state, string province, string country, string zip, string purchaseplace, string whathelped, string whichfactors, string instruments, string howoftenperform, string howoftenrecord, bool optin_peldevel, bool optin_3rdparty, string serialnum);
		bool G3_CheckExistingUser(string userName, string serialnum);
		bool G3_ResetPassword(int userId, string password);
		bool G3_DeleteAuraUser(int userID);
		DataTable G3_GetGalleryNews();
		byte[] G3_CreateSimulationFile(string profile, string userName);
		byte[] G3_GetSimulationFile(string userName);
		bool G3_UploadImageCreationFiles(byte[] rec_Bin, byte[] tune_Bin, string userName);
		bool G3_IsEnoughCustomImageCredit(int userID);
		ArrayList G3_GetAllProfilesFromServer();
		bool G3_IsCustomImageStored(int userID, string userName);
		bool G3_DiscardStoredCustomImage(int userID, string userName);
		bool G3_ApproveCustomImage(Hashtable ht_ImageDetail);
		string G3_GetProfileName(int userID, string userName);
		Update[] getUserMessageUpdates(DateTime lastUpdate);
		string[] getUserMessages(Update[] updates);
		void disconnectedClient(SessionKey key);
		void disconnectedClient(string sessionID);
		int getServerSessionTimeOutPeriod();
		string getServerDateTime();
	}
}
