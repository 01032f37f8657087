// Stand-in for the Unity engine (UnityEngine): PlayerPrefs, kept in a text file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class PlayerPrefsException : Exception
	{
		public PlayerPrefsException(string error) : base(error)
		{
		}
	}

	// File format: one entry a line, "kind<TAB>key<TAB>value" with key and value URL-escaped; kind is i, f or s.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> s_Values;

		public static string filePath
		{
			get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); }
		}

		static Dictionary<string, object> Values
		{
			get
			{
				if (s_Values == null)
				{
					s_Values = new Dictionary<string, object>();
					string path = filePath;
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path, Encoding.UTF8))
						{
							string[] parts = line.Split('\t');
							if (parts.Length != 3)
							{
								continue;
							}
							string key = Uri.UnescapeDataString(parts[1]);
							string value = Uri.UnescapeDataString(parts[2]);
							switch (parts[0])
							{
								case "i":
									s_Values[key] = int.Parse(value, CultureInfo.InvariantCulture);
									break;
								case "f":
									s_Values[key] = float.Parse(value, CultureInfo.InvariantCulture);
									break;
								default:
									s_Values[key] = value;
									break;
							}
						}
					}
				}
				return s_Values;
			}
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			// Every Set writes the whole file at once. Unity keeps changes in memory until Save or
			// quit.
			Save();
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value;
			Save();
		}

		public static void SetString(string key, string value)
		{
			Values[key] = value ?? "";
			Save();
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is int i ? i : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is float f ? f : defaultValue;
		}

		public static string GetString(string key)
		{
			return GetString(key, "");
		}

		public static string GetString(string key, string defaultValue)
		{
			object v;
			return Values.TryGetValue(key, out v) && v is string s ? s : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			if (Values.Remove(key))
			{
				Save();
			}
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}

		public static void Save()
		{
			StringBuilder sb = new StringBuilder();
			foreach (KeyValuePair<string, object> pair in Values)
			{
				string kind = pair.Value is int ? "i" : pair.Value is float ? "f" : "s";
				string value = pair.Value is float f ? f.ToString("R", CultureInfo.InvariantCulture) : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
				sb.Append(kind).Append('\t').Append(Uri.EscapeDataString(pair.Key)).Append('\t').Append(Uri.EscapeDataString(value)).Append('\n');
			}
			File.WriteAllText(filePath, sb.ToString(), Encoding.UTF8);
		}

		// Forget the values read (the file is read again on next use), e.g. after a test changed GAME_DATA_DIR.
		public static void Reload()
		{
			s_Values = null;
		}
	}
}
