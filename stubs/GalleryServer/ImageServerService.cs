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
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;

namespace GalleryServer.ImageServer
{
	public class ImageServerService : IApplicationSync_AJAX
	{
		private const string Soap = "http://schemas.xmlsoap.org/soap/envelope/";
		private readonly Store store;
		private readonly string recoveryPage;

		public ImageServerService(Store store, string recoveryPage)
		{
			this.store = store;
			this.recoveryPage = recoveryPage;
		}

		// Serves http://127.0.0.1:PORT/ApplicationSync_AJAX.svc and the recovery page beside it from one
		// listener. The SOAP messages are read and written here, as the contract's attributes lay them
		// out: Mono's own WCF host drops requests now and then, leaving its callers waiting.
		public static HttpListener Open(Store store, int port)
		{
			string baseAddress = "http://127.0.0.1:" + port + "/";
			HttpListener listener = new HttpListener();
			listener.Prefixes.Add(baseAddress);
			listener.Start();
			ImageServerService service = new ImageServerService(store, baseAddress + "PasswordRecovery/");
			Thread thread = new Thread(() =>
			{
				while(listener.IsListening)
				{
					HttpListenerContext context;
					try
					{
						context = listener.GetContext();
					}
					catch(Exception)
					{
						return;
					}
					if(context.Request.Url.AbsolutePath.StartsWith("/PasswordRecovery"))
						service.ServePage(context);
					else
						service.Serve(context);
				}
			});
			thread.IsBackground = true;
			thread.Start();
			Console.WriteLine("Image server listening on " + baseAddress + "ApplicationSync_AJAX.svc, password recovery at " + service.recoveryPage);
			return listener;
		}

		// One SOAP 1.1 call: the operation whose action the request names gets the wrapped request's
		// parts, and its response's parts go back wrapped; anything else is answered with a fault.
		private void Serve(HttpListenerContext context)
		{
			string action = (context.Request.Headers["SOAPAction"] ?? "").Trim('"');
			MethodInfo operation = typeof(IApplicationSync_AJAX).GetMethods().FirstOrDefault(m => m.GetCustomAttribute<OperationContractAttribute>().Action == action);
			StringBuilder reply = new StringBuilder();
			using(XmlWriter writer = XmlWriter.Create(reply, new XmlWriterSettings { OmitXmlDeclaration = true }))
			{
				writer.WriteStartElement("s", "Envelope", Soap);
				writer.WriteStartElement("s", "Body", Soap);
				try
				{
					if(context.Request.Url.AbsolutePath != "/ApplicationSync_AJAX.svc" || operation == null)
						throw new FaultException("The action '" + action + "' is not served here.");
					XmlDocument request = new XmlDocument();
					request.Load(context.Request.InputStream);
					XmlElement wrapper = request.DocumentElement["Body", Soap].ChildNodes.OfType<XmlElement>().First();
					Type requestType = operation.GetParameters()[0].ParameterType;
					FieldInfo[] fields;
					object[] values = (object[])Parts(requestType, out fields).Deserialize(new XmlNodeReader(wrapper));
					object input = Activator.CreateInstance(requestType);
					for(int i = 0; i < fields.Length; i++)
						fields[i].SetValue(input, values[i]);
					object output = operation.Invoke(this, new object[] { input });
					XmlSerializer parts = Parts(operation.ReturnType, out fields);
					parts.Serialize(writer, fields.Select(f => f.GetValue(output)).ToArray());
				}
				catch(Exception e)
				{
					if(e is TargetInvocationException)
						e = e.InnerException;
					context.Response.StatusCode = 500;
					writer.WriteStartElement("s", "Fault", Soap);
					writer.WriteElementString("faultcode", e is FaultException ? "s:Client" : "s:Server");
					writer.WriteElementString("faultstring", e.Message);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteEndElement();
			}
			Respond(context, "text/xml; charset=utf-8", reply.ToString());
		}

		// The wrapped body of a message contract, its parts in order, as the XML serializer format lays it out.
		private static XmlSerializer Parts(Type message, out FieldInfo[] fields)
		{
			fields = message.GetFields().Where(f => f.GetCustomAttribute<MessageBodyMemberAttribute>() != null)
				.OrderBy(f => f.GetCustomAttribute<MessageBodyMemberAttribute>().Order).ToArray();
			XmlReflectionMember[] members = fields.Select(f => new XmlReflectionMember { MemberName = f.Name, MemberType = f.FieldType, XmlAttributes = new XmlAttributes(f) }).ToArray();
			string wrapper = message.GetCustomAttribute<MessageContractAttribute>().WrapperName;
			return XmlSerializer.FromMappings(new XmlMapping[] { new XmlReflectionImporter().ImportMembersMapping(wrapper, Ns.Service, members, true) })[0];
		}

		private static void Respond(HttpListenerContext context, string contentType, string text)
		{
			byte[] body = Encoding.UTF8.GetBytes(text);
			context.Response.KeepAlive = false;
			context.Response.ContentType = contentType;
			context.Response.ContentLength64 = body.Length;
			context.Response.OutputStream.Write(body, 0, body.Length);
			context.Response.Close();
		}

		// The page asks for a user name and mails that user's password (to the store's Mail table).
		private void ServePage(HttpListenerContext context)
		{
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
			Respond(context, "text/html; charset=utf-8", "<html><head><title>Password Recovery</title></head><body><h1>Password Recovery</h1>" + text + "</body></html>");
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

		private static ImageInfo_G3 Image(DataRow row)
		{
			ImageInfo_G3 image = new ImageInfo_G3();
			image.ImageID = (int)row["ImageID"];
			image.ImageName = (string)row["ImageName"];
			image.DateLastModified = (DateTime)row["DateLastModified"];
			image.Rec_Date = (DateTime)row["RecDate"];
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
