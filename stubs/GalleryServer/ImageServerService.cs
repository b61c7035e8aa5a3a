// Stands in for the image server (WCF contract ApplicationSync_AJAX over basicHttpBinding) on
// 127.0.0.1: answers from the same store as the update server, and serves the password recovery
// page whose address it hands out. Client error reports are appended to ClientErrors.log in the
// store folder.
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.Text;
using System.Threading;

namespace GalleryServer.ImageServer
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
	public class ImageServerService : IApplicationSync_AJAX
	{
		private readonly Store store;
		private readonly string recoveryPage;

		public ImageServerService(Store store, string recoveryPage)
		{
			this.store = store;
			this.recoveryPage = recoveryPage;
		}

		// Opens the service at http://127.0.0.1:PORT/ApplicationSync_AJAX.svc and the recovery page beside it.
		public static ServiceHost Open(Store store, int port)
		{
			string baseAddress = "http://127.0.0.1:" + port + "/";
			HttpListener pages = new HttpListener();
			pages.Prefixes.Add(baseAddress + "PasswordRecovery/");
			pages.Start();
			Thread thread = new Thread(() => ServePages(pages, store));
			thread.IsBackground = true;
			thread.Start();

			ServiceHost host = new ServiceHost(new ImageServerService(store, baseAddress + "PasswordRecovery/"));
			BasicHttpBinding binding = new BasicHttpBinding();
			binding.MaxReceivedMessageSize = 16 * 1024 * 1024;
			binding.HostNameComparisonMode = HostNameComparisonMode.Exact;
			host.AddServiceEndpoint(typeof(IApplicationSync_AJAX), binding, baseAddress + "ApplicationSync_AJAX.svc");
			host.Closed += delegate { pages.Close(); };
			host.Open();
			Console.WriteLine("Image server listening on " + baseAddress + "ApplicationSync_AJAX.svc, password recovery at " + baseAddress + "PasswordRecovery/");
			return host;
		}

		// The page asks for a user name and mails that user's password (to the store's Mail table).
		private static void ServePages(HttpListener pages, Store store)
		{
			while(pages.IsListening)
			{
				HttpListenerContext context;
				try
				{
					context = pages.GetContext();
				}
				catch(Exception)
				{
					return;
				}
				string userName = context.Request.QueryString["user"];
				string text = "<form>User name: <input name=\"user\"> <input type=\"submit\" value=\"Recover password\"></form>";
				if(!string.IsNullOrEmpty(userName))
				{
					bool sent = store.Use(ds =>
					{
						DataRow user = Store.User(ds, r => (string)r["UserName"] == userName);
						if(user == null || (string)user["Email"] == "")
							return false;
						ds.Tables["Mail"].Rows.Add(user["Email"], "User name: " + user["UserName"] + ", password: " + user["Password"]);
						return true;
					});
					text = WebUtility.HtmlEncode(userName) + (sent ? ": the password has been sent by e-mail." : ": no user of that name with an e-mail address.");
				}
				byte[] body = Encoding.UTF8.GetBytes("<html><head><title>Password Recovery</title></head><body><h1>Password Recovery</h1>" + text + "</body></html>");
				context.Response.ContentType = "text/html; charset=utf-8";
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		private AuthenticationResultCode Check(string userName, string password, out int userID)
		{
			DataRow user = store.Use(ds => Store.User(ds, r => (string)r["UserName"] == userName));
			userID = user == null ? -1 : (int)user["UserID"];
			if(user == null)
				return AuthenticationResultCode.FailBadUserName;
			if((string)user["Password"] != password)
				return AuthenticationResultCode.FailBadPassword;
			return AuthenticationResultCode.Success;
		}

		private int UserID(string userName, string password)
		{
			int userID;
			if(Check(userName, password, out userID) != AuthenticationResultCode.Success)
				throw new FaultException("Unknown user or wrong password");
			return userID;
		}

		private static DateTime Since(string lastImageUpdateTime)
		{
			return string.IsNullOrEmpty(lastImageUpdateTime) ? DateTime.MinValue : DateTime.Parse(lastImageUpdateTime, CultureInfo.InvariantCulture);
		}

		// The store keeps no recording date apart from the last change, so an image reads as recorded then.
		private static ImageInfo_G3 Image(DataRow row)
		{
			ImageInfo_G3 image = new ImageInfo_G3();
			image.ImageID = (int)row["ImageID"];
			image.ImageName = (string)row["ImageName"];
			image.DateLastModified = (DateTime)row["DateLastModified"];
			image.Rec_Date = image.DateLastModified;
			image.ImageData64 = Convert.ToBase64String((byte[])row["ImageData"]);
			return image;
		}

		public G3_AuthenticateResponse G3_Authenticate(G3_AuthenticateRequest request)
		{
			int userID;
			G3_AuthenticateResponse response = new G3_AuthenticateResponse();
			response.G3_AuthenticateResult = new AuthenticationResult();
			response.G3_AuthenticateResult.Code = Check(request.userName, request.password, out userID);
			return response;
		}

		public getUserIDResponse getUserID(getUserIDRequest request)
		{
			int userID;
			getUserIDResponse response = new getUserIDResponse();
			response.getUserIDResult = new User();
			response.getUserIDResult._userID = Check(request.pUserName, request.pPassword, out userID) == AuthenticationResultCode.Success ? userID : -1;
			return response;
		}

		public G3_GetImagesByDateByUserResponse G3_GetImagesByDateByUser(G3_GetImagesByDateByUserRequest request)
		{
			UserID(request.pUserName, request.pPassword);
			DateTime since = Since(request.pLastImageUpdateTime);
			G3_GetImagesByDateByUserResponse response = new G3_GetImagesByDateByUserResponse();
			response.G3_GetImagesByDateByUserResult = new ImageList();
			response.G3_GetImagesByDateByUserResult.AddRange(store.Use(ds =>
				Store.Rows(ds, "Images").Where(r => (DateTime)r["DateLastModified"] > since).Select(Image).ToList()));
			return response;
		}

		public G3_GetCustomImagesByDateByUserResponse G3_GetCustomImagesByDateByUser(G3_GetCustomImagesByDateByUserRequest request)
		{
			int userID = UserID(request.pUserName, request.pPassword);
			DateTime since = Since(request.pLastImageUpdateTime);
			G3_GetCustomImagesByDateByUserResponse response = new G3_GetCustomImagesByDateByUserResponse();
			response.G3_GetCustomImagesByDateByUserResult = new CustomImageList();
			response.G3_GetCustomImagesByDateByUserResult.AddRange(store.Use(ds =>
				Store.Rows(ds, "CustomImages").Where(r => (int)r["UserID"] == userID && (DateTime)r["DateLastModified"] > since)
					.Select(r => new CustomImage { UserImage_ID = (int)r["ImageID"], userID = userID, ImageInfo = Image(r) }).ToList()));
			return response;
		}

		public G3_RetrievePasswordRecoveryPageResponse G3_RetrievePasswordRecoveryPage(G3_RetrievePasswordRecoveryPageRequest request)
		{
			G3_RetrievePasswordRecoveryPageResponse response = new G3_RetrievePasswordRecoveryPageResponse();
			response.G3_RetrievePasswordRecoveryPageResult = recoveryPage;
			return response;
		}

		public G3_LogClientErrorResponse G3_LogClientError(G3_LogClientErrorRequest request)
		{
			lock(this)
			{
				File.AppendAllText(Path.Combine(store.Folder, "ClientErrors.log"), string.Format(CultureInfo.InvariantCulture,
					"{0:s}\t{1}\t{2}\t{3}{4}", DateTime.Now, request.pUserName, request.pClient, request.pError, Environment.NewLine));
			}
			return new G3_LogClientErrorResponse();
		}
	}
}
