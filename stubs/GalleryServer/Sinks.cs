// Stands in for the update server's channel sinks: the server side of the update client's encryption
// handshake (ClientEncryptionChannelSink) and of its ObjSec_ credential check (ObjectSecurityClientChannelSink).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using Peldevel.Gallery.RemoteUpdate.Shared;

namespace GalleryServer
{
	// Below the formatter: sets up a DES key per client session and decrypts calls, encrypts their responses.
	public class ServerEncryptionSink : BaseChannelSinkWithProperties, IServerChannelSink
	{
		private static Dictionary<string, DESCryptoServiceProvider> sessions = new Dictionary<string, DESCryptoServiceProvider>();
		private IServerChannelSink next;

		public ServerEncryptionSink(IServerChannelSink next)
		{
			this.next = next;
		}

		public static void Forget(string sessionID)
		{
			lock(sessions)
				sessions.Remove(sessionID ?? "");
		}

		public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			EncryptedTransaction transaction = (EncryptedTransaction)Convert.ToInt32(requestHeaders["Crypto_Transaction_Type"]);
			string sessionID = (string)requestHeaders["Crypto_SessionID"] ?? "";
			DESCryptoServiceProvider provider = null;
			responseMsg = null;
			responseHeaders = new TransportHeaders();
			responseStream = new MemoryStream();
			if(transaction == EncryptedTransaction.EstablishSharedKeyAsymmetric)
			{
				RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
				rsa.FromXmlString((string)requestHeaders["Crypto_PublicKey"]);
				provider = new DESCryptoServiceProvider();
				sessionID = Guid.NewGuid().ToString();
				lock(sessions)
					sessions[sessionID] = provider;
				responseHeaders["Crypto_SharedKey"] = Convert.ToBase64String(rsa.Encrypt(provider.Key, false));
				responseHeaders["Crypto_SharedIV"] = Convert.ToBase64String(rsa.Encrypt(provider.IV, false));
				responseHeaders["Crypto_SessionID"] = sessionID;
				return ServerProcessing.Complete;
			}
			lock(sessions)
				sessions.TryGetValue(sessionID, out provider);
			if(transaction != EncryptedTransaction.EncryptedInvocation || provider == null)
			{
				responseHeaders["Crypto_Transaction_Type"] = ((int)EncryptedTransaction.ExpireCredentials).ToString();
				return ServerProcessing.Complete;
			}
			ServerProcessing processing = next.ProcessMessage(sinkStack, requestMsg, requestHeaders, CryptoHelper.GetDecryptedStream(requestStream, provider), out responseMsg, out responseHeaders, out responseStream);
			responseStream = CryptoHelper.GetEncryptedStream(responseStream, provider);
			responseHeaders["Crypto_Transaction_Type"] = ((int)EncryptedTransaction.EncryptedResponse).ToString();
			return processing;
		}

		public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
		{
		}

		public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
		{
			return null;
		}

		public IServerChannelSink NextChannelSink
		{
			get { return next; }
		}
	}

	// Above the formatter: the GalleryUpdater answers only calls carrying a known user's ObjSec_ credentials.
	public class ObjectSecuritySink : BaseChannelSinkWithProperties, IServerChannelSink
	{
		private IServerChannelSink next;

		public ObjectSecuritySink(IServerChannelSink next)
		{
			this.next = next;
		}

		public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			IMethodCallMessage call = requestMsg as IMethodCallMessage;
			string userName = requestMsg.Properties["ObjSec_UserName"] as string;
			string password = requestMsg.Properties["ObjSec_Password"] as string;
			if(call != null && call.Uri.EndsWith("GalleryUpdater") && Program.Store.Use(ds => Store.User(ds, userName, password)) == null)
			{
				responseMsg = new ReturnMessage(new RemotingObjectAccessException("Access refused to " + call.Uri), call);
				responseHeaders = null;
				responseStream = null;
				return ServerProcessing.Complete;
			}
			return next.ProcessMessage(sinkStack, requestMsg, requestHeaders, requestStream, out responseMsg, out responseHeaders, out responseStream);
		}

		public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream)
		{
		}

		public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers)
		{
			return null;
		}

		public IServerChannelSink NextChannelSink
		{
			get { return next; }
		}
	}

	public class ServerEncryptionSinkProvider : IServerChannelSinkProvider
	{
		public IServerChannelSinkProvider Next { get; set; }

		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			return new ServerEncryptionSink(Next.CreateSink(channel));
		}

		public void GetChannelData(IChannelDataStore channelData)
		{
		}
	}

	public class ObjectSecuritySinkProvider : IServerChannelSinkProvider
	{
		public IServerChannelSinkProvider Next { get; set; }

		public IServerChannelSink CreateSink(IChannelReceiver channel)
		{
			return new ObjectSecuritySink(Next == null ? null : Next.CreateSink(channel));
		}

		public void GetChannelData(IChannelDataStore channelData)
		{
		}
	}
}
