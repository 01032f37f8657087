using System;
using System.Security.Cryptography;
using System.Text;

namespace ObvaTro
{
	/// <summary>
	/// AES encryption of short strings with the application's key. Encrypt returns Base64 of a
	/// fresh random IV followed by the cipher text, so the same text encrypts differently each time;
	/// DecryptString reverses it.
	/// </summary>
	public static class AesEncryptor
	{
		private const string KEY_PHRASE = "ObvaTro.AesEncryptor";
		private static readonly byte[] s_key = SHA256.HashData(Encoding.UTF8.GetBytes(KEY_PHRASE));

		public static string Encrypt(string text)
		{
			using (Aes aes = Aes.Create())
			{
				aes.Key = s_key;
				aes.GenerateIV();
				byte[] cipher = aes.EncryptCbc(Encoding.UTF8.GetBytes(text ?? string.Empty), aes.IV);

				byte[] result = new byte[aes.IV.Length + cipher.Length];
				Buffer.BlockCopy(aes.IV, 0, result, 0, aes.IV.Length);
				Buffer.BlockCopy(cipher, 0, result, aes.IV.Length, cipher.Length);
				return Convert.ToBase64String(result);
			}
		}

		/// <summary>
		/// Throws FormatException or CryptographicException on text Encrypt did not make.
		/// </summary>
		public static string DecryptString(string encText)
		{
			byte[] data = Convert.FromBase64String(encText);
			using (Aes aes = Aes.Create())
			{
				aes.Key = s_key;
				int ivLength = aes.BlockSize / 8;
				if (data.Length < ivLength)
					throw new CryptographicException("AesEncryptor.DecryptString - data too short.");

				byte[] iv = new byte[ivLength];
				Buffer.BlockCopy(data, 0, iv, 0, ivLength);
				byte[] plain = aes.DecryptCbc(new ReadOnlySpan<byte>(data, ivLength, data.Length - ivLength), iv);
				return Encoding.UTF8.GetString(plain);
			}
		}
	}
}
