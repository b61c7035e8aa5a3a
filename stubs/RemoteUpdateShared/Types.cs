// Stands in for the update server's shared contract (Peldevel.Gallery.RemoteUpdate.Shared), written from
// its callers in the update client (RemoteUpdateClient.cs and its channel sinks).
using System;
using System.Runtime.Serialization;

namespace Peldevel.Gallery.RemoteUpdate.Shared
{
	[Serializable]
	public class SessionKey
	{
		public Guid ID;
	}

	[Serializable]
	public class AuthenticationResult
	{
		// 0 is success.
		public int ResultCode;
	}

	[Serializable]
	public class ImageInfo_G3
	{
		public int ImageID;
		public string ImageName;
		public DateTime DateLastModified;
		public byte[] ImageData;
	}

	[Serializable]
	public class SoundImageData
	{
		public int ImageID;
		public string ImageName;
		public byte[] ImageData;
	}

	[Serializable]
	public class Update
	{
		public int ID;
		public DateTime Date;
	}

	// Travels as a transport header; a missing header reads as 0, which is none of these.
	public enum EncryptedTransaction
	{
		EstablishSharedKeyAsymmetric = 1,
		EncryptedInvocation = 2,
		EncryptedResponse = 3,
		ExpireCredentials = 4
	}

	[Serializable]
	public class ApplicationUpdaterException : Exception
	{
		public ApplicationUpdaterException(string message) : base(message) { }
		protected ApplicationUpdaterException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class RemotingObjectAccessException : Exception
	{
		public RemotingObjectAccessException(string message) : base(message) { }
		protected RemotingObjectAccessException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class SessionExpiredException : Exception
	{
		public SessionExpiredException(string message) : base(message) { }
		protected SessionExpiredException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}

	[Serializable]
	public class RemotingEncryptionException : Exception
	{
		public RemotingEncryptionException(string message) : base(message) { }
		protected RemotingEncryptionException(SerializationInfo info, StreamingContext context) : base(info, context) { }
	}
}
