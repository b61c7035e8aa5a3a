/*
 * Encrypts remoting request streams on the client side with a DES key that the server hands over
 * through an RSA exchange, and decrypts the replies. The first call to ProcessMessage triggers
 * ensureSetup, which sends our RSA public key in headers and gets back the shared key, the IV and
 * a session GUID, with the key and IV encrypted to that public key. These are cached in _provider
 * and _sessionID. Each request then carries the session ID and an EncryptedInvocation marker. If
 * the server answers with ExpireCredentials or anything unexpected, the cached key is cleared, and
 * ProcessMessage rewinds the stream and tries again with a fresh handshake. All reads and writes
 * of the cached key go through _syncRoot.
 */
using System;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;
using System.IO;
using Peldevel.Gallery.RemoteUpdate.Shared;

namespace Peldevel.Gallery.RemoteUpdate.Client
{
	/// <summary>
	/// This client sink will attempt to encrypt messages that it sees before passing them down the chain.
	/// </summary>
	public class ClientEncryptionChannelSink : BaseChannelSinkWithProperties, IClientChannelSink
	{
		/// <summary>
		/// Shared symmetric key and IV: null until ensureSetup succeeds, and null again after
		/// ClearSharedKey.
		/// </summary>
		private DESCryptoServiceProvider _provider;
		private IClientChannelSink _nextSink;
		/// <summary>
		/// Key pair created once per sink instance. Its public half is sent in the handshake and
		/// its private half decrypts the returned key and IV, so it must live as long as the sink
		/// does.
		/// </summary>
		private RSACryptoServiceProvider _rsaProvider;
		//This is the value that will uniquely identify us to the server when we send
		//our transactions
		private Guid _sessionID = Guid.Empty;
		
		//should never take more than 2 attempts to send a message
		//otherwise something really weird happened
		private int _maxAttempts = 2;

		/// <summary>
		/// Guards _provider and _sessionID, which several threads sending through the same sink can
		/// read, set up or clear.
		/// </summary>
		private object _syncRoot = new object();

		public ClientEncryptionChannelSink(IClientChannelSink next)
		{
			this._nextSink = next;
			this._rsaProvider = new RSACryptoServiceProvider();
		}

		public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream)
		{
		}

		public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
		{
			try
			{
				//try up to _maxAttempts times...
				long startPosition = (requestStream.CanSeek ? requestStream.Position : -1);
				// The start position is recorded so a second attempt can resend the same bytes.
				// With a non-seekable stream only one attempt is made, because the first attempt
				// has already read it.
				for(int i = 0; i < _maxAttempts; ++i)
				{
					if(ProcessEncryptedMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream))
						return;
					if(!requestStream.CanSeek)
						break;
					requestStream.Position = startPosition;
				}
				// Reached when every attempt returned false, for example when the server expired
				// the session on both tries.
				throw new RemotingEncryptionException("Unable to establish an encrypted connection with server");
			}
			catch(SessionExpiredException ex)
			{
				//problem here - SessionExpiredException is wrapped inside a remoted exception 
				//(like most exceptions) so its hard to get type information on it
				throw ex;
			}
			catch(RemotingObjectAccessException ex)
			{
				throw ex;
			}
			catch(RemotingEncryptionException ex)
			{
				throw ex;
			}
			finally
			{
				// The request stream is closed on every path, on success or on a throw, so callers
				// must not reuse it.
				requestStream.Close();
			}
		}			
		
		/// <summary>
		/// Attempts to send an encrypted message to the server.
		/// </summary>
		/// <returns> True if encryption was successful.  False if we need to retry</returns>
		private bool ProcessEncryptedMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
		{	
			Guid existingKey;
			DESCryptoServiceProvider provider;
			//We've got an IMessage and a Stream, both of which were created by the client
			//we should encrypt the message then send it down the chain
			//encrypt, wrap in DecryptSink call, send
			EncryptedTransaction transaction;
			// ensureSetup runs under the lock so only one thread performs the handshake. The key
			// and session ID are then copied to locals, so the rest of this call uses one
			// consistent pair even if another thread clears them.
			lock(_syncRoot)
			{
				this.ensureSetup(msg);
				//another thread may clear or replace these while this message is on its way
				existingKey = this._sessionID;
				provider = this._provider;
			}
			
			//We are going to try, though, to encrypt that request stream down the hall...
			requestStream = CryptoHelper.GetEncryptedStream(requestStream, provider);
			
			//Specifies that the message about to be sent is a method call
			requestHeaders["Crypto_SessionID"] = existingKey.ToString();
			// The header value is the enum's integer as text; the reply carries a header of the
			// same kind, which is parsed back below.
			requestHeaders["Crypto_Transaction_Type"] = ((int)EncryptedTransaction.EncryptedInvocation).ToString();

			_nextSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);

			//decrypt the response...
			transaction = (EncryptedTransaction)Convert.ToInt32(responseHeaders["Crypto_Transaction_Type"]);

			// Only EncryptedResponse counts as success. ExpireCredentials and every other type
			// close the reply and return false, so ProcessMessage retries.
			switch(transaction)
			{
				case EncryptedTransaction.EncryptedResponse:
				{
					// The decrypted stream replaces the raw reply, which is closed here because it
					// is no longer passed up the chain.
					Stream decryptedData = CryptoHelper.GetDecryptedStream(responseStream, provider);
					responseStream.Close();
					responseStream = decryptedData;
					break;
				}
				case EncryptedTransaction.ExpireCredentials:
				{
					lock(_syncRoot)
					{
						// The key is cleared only if it is still the one this call used. If
						// another thread has already replaced it, that newer session is kept.
						if(existingKey.Equals(this._sessionID))
							ClearSharedKey();
					}
					responseStream?.Close();
					return false;
				}
				default:
					responseStream?.Close();
					return false;
			}
			
			lock(_syncRoot)
			{
				//this can occur when we are working with multiple threads
				//the responseStream == null clause means that the server responded
				//with an UnauthorizedAccessException, this will not possesss a session ID
				//even if we had a valid session ID to begin with.
				//existingKey compare means that our session was valid, but another
				//thread has reset (discarded) the current session
				if(responseStream == null && existingKey.Equals(this._sessionID))
					this.ClearSharedKey();
			}
			
			// A null reply after an EncryptedResponse header also counts as a failure and leads to
			// a retry.
			return (responseStream != null);
		}

		/// <summary>
		/// Runs with _syncRoot held by the caller. The early return needs both a provider and a
		/// non-empty session ID, so a reply that set the key but lacked a session ID leads to a new
		/// handshake on the next call. The handshake sends an empty body through the next sink. A
		/// missing header in the reply throws RemotingEncryptionException.
		/// </summary>
		private void ensureSetup(IMessage msg)
		{
			//this will setup our shared key, preset the
			//provider and sessionID and so on
			if(_provider != null && _sessionID != Guid.Empty)
				return;

			TransportHeaders requestHeaders = new TransportHeaders();
			MemoryStream requestStream = new MemoryStream();
			
			ITransportHeaders responseHeaders;
			Stream responseStream;

			// Passing false exports only the public parameters, so the private key stays in this
			// process.
			string publicKey = _rsaProvider.ToXmlString(false);
			
			//Indicate that this transaction controls setup
			requestHeaders["Crypto_Transaction_Type"] = ((int)EncryptedTransaction.EstablishSharedKeyAsymmetric).ToString();

			//put our public key in the parameters so that the server can use it
			//encrypt the shared key using this public key
			requestHeaders["Crypto_PublicKey"] = publicKey;
			
			_nextSink.ProcessMessage(msg, requestHeaders, requestStream, out responseHeaders, out responseStream);
			// The reply body is not needed, because the key, the IV and the session ID all come
			// back in headers.
			responseStream?.Close();

			string encryptedSharedKey = (string)responseHeaders["Crypto_SharedKey"];
			string encryptedSharedIV = (string)responseHeaders["Crypto_SharedIV"];

			if(encryptedSharedKey == null || encryptedSharedKey == String.Empty)
				throw new RemotingEncryptionException("Expected shared key from server.");
			if(encryptedSharedIV == null || encryptedSharedIV == String.Empty)
				throw new RemotingEncryptionException("Expected shared IV from server.");

			this._provider = new DESCryptoServiceProvider();
			
			//Decrypt the shared key and IV using the RSA provider
			this._provider.Key = this._rsaProvider.Decrypt(Convert.FromBase64String(encryptedSharedKey), false);
			// Passing false selects PKCS#1 v1.5 padding rather than OAEP, which has to match how
			// the server encrypted the key and the IV.
			this._provider.IV = this._rsaProvider.Decrypt(Convert.FromBase64String(encryptedSharedIV), false);
			
			//This is the GUID that identifies me to the server.  I should now get it because
			//I know the shared key.
			string sessionID = (string)responseHeaders["Crypto_SessionID"];
			if(sessionID == null || sessionID == String.Empty)
				throw new RemotingEncryptionException("No Session ID returned from the server");

			this._sessionID = new Guid(sessionID);
			// New session IDs go alternately into mySessionID1 and mySessionID2, flipping _session
			// each time. The fields are static, so the two slots hold the latest two IDs obtained
			// by any sink.
			if(!mySessionIDs._session)
			{
				mySessionIDs.mySessionID1=sessionID;
				mySessionIDs._session=true;
			}
			else
			{
				if(mySessionIDs._session)
				{
					mySessionIDs.mySessionID2=sessionID;
					mySessionIDs._session=false;
				}
			}
		}
		
		//clears our sessionID and provider if they have been instantiated
		private void ClearSharedKey()
		{
			// Callers hold _syncRoot. Clearing both fields makes the next ensureSetup run a full
			// handshake.
			this._provider = null;
			this._sessionID = Guid.Empty;
		}
				
		public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream)
		{
		}
		
		public Stream GetRequestStream(IMessage msg, ITransportHeaders headers)
		{
			return null;
		}

		public IClientChannelSink NextChannelSink
		{
			get 
			{
				return this._nextSink; 
			}
		}
	}
}
