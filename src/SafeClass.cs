/*
 * Encrypts and decrypts strings with DES using the first eight characters of a key string and one
 * shared static IV, carrying ciphertext as Base64. Decryption only reverses encryption when the
 * same key is given. Both methods swallow every exception and hand back their input unchanged.
 */
using System;
using System.Security.Cryptography;
using System.IO;
using System.Text;
  
namespace Galnorix.Web.Development
{
	public class SafeClass
	{
		public SafeClass()
		{
		}

		private static readonly byte[] IV = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08 };

		public string EncryptDES(string encryptStr,string encryptKey)
		{
			try
			{
				


				// Keys under eight characters throw here, and non-ASCII ones give more than eight
				// bytes; either way the catch returns the plaintext.
				byte[] rgbKey = Encoding.UTF8.GetBytes(encryptKey.Substring(0, 8));
				byte[] inputByteArray = Encoding.UTF8.GetBytes(encryptStr);
				DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
				MemoryStream mStream = new MemoryStream();
				CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, IV), CryptoStreamMode.Write);
				cStream.Write(inputByteArray, 0, inputByteArray.Length);
				// FlushFinalBlock pads and writes the last block: a 5-byte input becomes one
				// 8-byte block, 12 Base64 characters.
				cStream.FlushFinalBlock();
				return Convert.ToBase64String(mStream.ToArray());
			}
			catch
			{
				return encryptStr;
			}
		}

		public string DecryptDES(string decryptStr,string decryptKey)
		{
			try 
			{
				byte[] rgbKey = Encoding.UTF8.GetBytes(decryptKey.Substring(0, 8));
				// Non-Base64 text or a wrong key throws, so the input comes back as-is.
				byte[] inputByteArray = Convert.FromBase64String(decryptStr);
				DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
				MemoryStream mStream = new MemoryStream();
				CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateDecryptor(rgbKey, IV), CryptoStreamMode.Write);
				cStream.Write(inputByteArray, 0, inputByteArray.Length);
				cStream.FlushFinalBlock();
				return Encoding.UTF8.GetString(mStream.ToArray());
			}
			catch 
			{ 
				return decryptStr; 
			}
		}
	}
}
