using UnityEngine;

namespace ObvaTro
{
	/// <summary>
	/// PlayerPrefs whose values are kept encrypted with AesEncryptor.
	/// </summary>
	public static class EncryptPrefs
	{
		public static void SetInt(string key, int value)
		{
			PlayerPrefs.SetString(key, AesEncryptor.Encrypt(value.ToString()));
		}

		/// <summary>
		/// A missing key or a value that does not decrypt to a number gives defaultValue.
		/// </summary>
		public static int GetInt(string key, int defaultValue = 0)
		{
			if (!PlayerPrefs.HasKey(key))
				return defaultValue;

			try
			{
				int value;
				if (int.TryParse(AesEncryptor.DecryptString(PlayerPrefs.GetString(key)), out value))
					return value;
			}
			catch (System.Exception)
			{
			}
			return defaultValue;
		}

		public static void Save()
		{
			PlayerPrefs.Save();
		}
	}
}
