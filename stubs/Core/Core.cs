// Stand-in for the maker's application framework (MELDADEX.APP.Core): exceptions and the
// symmetric encryption of stored credentials.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MELDADEX.APP.Core
{
	public class ValidationException : Exception
	{
		public ValidationException(string message) : base(message) { }
	}

	public class PermissionException : Exception
	{
		public PermissionException(string message) : base(message) { }
	}

	public class MessageException : Exception
	{
		public MessageException(string message) : base(message) { }
	}

	public class LoginFailedException : Exception
	{
		public LoginFailedException(string message) : base(message) { }
	}

	public class LicenseException : Exception
	{
		public LicenseException(string message) : base(message) { }
	}

	/// <summary>AES encryption; the key is the SHA-256 of the secret, the random IV leads the cipher text.</summary>
	public static class Cryptographer
	{
		private const string DefaultSecret = "MELDADEX.APP.Core.Cryptographer";

		public static string Encrypt(string text)
		{
			return Encrypt(text, DefaultSecret);
		}

		public static string Decrypt(string text)
		{
			return Decrypt(text, DefaultSecret);
		}

		public static string Encrypt(string text, string secret)
		{
			using (Aes aes = Create(secret))
			using (MemoryStream ms = new MemoryStream())
			{
				ms.Write(aes.IV, 0, aes.IV.Length);
				using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
				{
					byte[] data = Encoding.UTF8.GetBytes(text ?? string.Empty);
					cs.Write(data, 0, data.Length);
				}
				return Convert.ToBase64String(ms.ToArray());
			}
		}

		public static string Decrypt(string text, string secret)
		{
			byte[] data = Convert.FromBase64String(text);
			using (Aes aes = Create(secret))
			{
				byte[] iv = new byte[aes.BlockSize / 8];
				Array.Copy(data, iv, iv.Length);
				aes.IV = iv;
				using (ICryptoTransform dec = aes.CreateDecryptor())
					return Encoding.UTF8.GetString(dec.TransformFinalBlock(data, iv.Length, data.Length - iv.Length));
			}
		}

		private static Aes Create(string secret)
		{
			Aes aes = Aes.Create();
			aes.Key = SHA256.HashData(Encoding.UTF8.GetBytes(secret));
			return aes;
		}
	}
}
