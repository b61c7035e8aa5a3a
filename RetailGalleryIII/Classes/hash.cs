/*
 * Hashes a string with SHA-256 over its UTF-8 bytes and returns the digest as lowercase
 * hexadecimal text.
 */
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace RetailGalleryIII.Classes
{
    class Hash
    {
        public static string GetHash(string password)
        {
            byte[] hashed;

            using (SHA256 mySHA256 = SHA256.Create())
            {
                hashed = mySHA256.ComputeHash(System.Text.Encoding.UTF8.GetBytes(password));
            }

            // 32 digest bytes at two hex digits each gives 64 characters, matching this capacity.
            StringBuilder sb = new StringBuilder(64);

            foreach (byte b in hashed)
            {
                sb.Append(b.ToString("x2"));
            }
            
            return sb.ToString();
        }
    }
}
