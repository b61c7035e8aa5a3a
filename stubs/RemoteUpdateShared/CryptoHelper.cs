// Stands in for the update server's shared contract (Peldevel.Gallery.RemoteUpdate.Shared), written from
// its callers in the update client (RemoteUpdateClient.cs and its channel sinks).
using System.IO;
using System.Security.Cryptography;

namespace Peldevel.Gallery.RemoteUpdate.Shared
{
	public class CryptoHelper
	{
		// Both read the source from its current position and leave it open; the result starts at 0.
		public static Stream GetEncryptedStream(Stream source, DESCryptoServiceProvider provider)
		{
			return Transform(source, provider.CreateEncryptor());
		}

		public static Stream GetDecryptedStream(Stream source, DESCryptoServiceProvider provider)
		{
			return Transform(source, provider.CreateDecryptor());
		}

		private static Stream Transform(Stream source, ICryptoTransform transform)
		{
			MemoryStream result = new MemoryStream();
			CryptoStream crypto = new CryptoStream(result, transform, CryptoStreamMode.Write);
			source.CopyTo(crypto);
			crypto.FlushFinalBlock();
			return new MemoryStream(result.ToArray());
		}
	}
}
