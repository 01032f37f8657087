/*
 * Reads and writes Windows INI files through the kernel32 profile functions. ReadConfigFile looks
 * for config.ini relative to the current working directory and checks the SERVER section. It
 * returns true only when that section has a non-empty address and a non-zero port. SetPath must
 * run before ReadString, because until then m_szStringPath is empty and lookups have no table file
 * to read.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;

namespace BrivaFen
{
	public class CConpigFile  
	{
		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileString")]
		private static extern int GetPrivateProfileString(
			string section, 
			string key, 
			string def, 
			StringBuilder retVal, 
			int size, 
			string filePath);

		[DllImport("kernel32.dll", EntryPoint = "GetPrivateProfileInt")]
		private static extern int GetPrivateProfileInt(
			string section, 
			string key, 
			int size, 
			string filePath);

		[DllImport("kernel32.dll", EntryPoint = "WritePrivateProfileString")]
		private static extern long WritePrivateProfileString(
			string section, 
			string key, 
			string val, 
			string filePath);

		public const string FILENAME_CONFIG = ".\\config.ini";
		public const string FILENAME_STRINGTABLE = "\\locale_string.ini";

		public static string m_szStringPath = String.Empty;

		
		public static string GetString_IniReadValue(
			string Section, 
			string Key, 
			string iniPath)
		{
			// The buffer holds at most 255 characters plus the terminator, so longer values come
			// back cut short. A missing section, key or file yields the empty default.
			StringBuilder temp = new StringBuilder(256);
			GetPrivateProfileString(
				Section, 
				Key, 
				string.Empty, 
				temp, 
				256, 
				iniPath);

			return temp.ToString();
		}
		
		public static int GetInt_IniReadValue(
			string Section, 
			string Key, 
			string iniPath)
		{
			// A missing key or file returns the default 0, so a stored zero cannot be told apart
			// from an absent entry.
			int temp = 0;
			temp = GetPrivateProfileInt(
				Section, 
				Key, 
				0, 
				iniPath);

			return temp;
		}

		public void IniWriteValue(
			string Section, 
			string Key, 
			string Value, 
			string iniPath)
		{
			// The API's success result is discarded, so callers get no sign of a failed write.
			WritePrivateProfileString(Section, Key, Value, iniPath);
		}

		//
		// 파일의 존재를 체크한다
		//
		public static bool IsExist(string szFileName)
		{
			bool bIsExist = false;
			bIsExist = File.Exists(szFileName);
			return bIsExist;
		}

		//
		// CONFIG 파일 읽기
		//
		public static bool ReadConfigFile()
		{
			bool bIsExist = false;

			// config 파일이 없으면 false 반환
			bIsExist = CConpigFile.IsExist(CConpigFile.FILENAME_CONFIG);
			if(bIsExist == false)
				return false;
			
			string szGMSAddr = String.Empty;
			int nGMSPort = 0;

			szGMSAddr = GetString_IniReadValue(
				"SERVER", 
				"GMS_Addr", 
				CConpigFile.FILENAME_CONFIG);

			nGMSPort = GetInt_IniReadValue(
				"SERVER", 
				"GMS_port", 
				CConpigFile.FILENAME_CONFIG);

			// Either value missing fails the check, for example an address with no port line.
			if(szGMSAddr == String.Empty || nGMSPort == 0)
				return false;

			return true;
		}

		public static void SetPath()
		{

			string szPath = System.IO.Directory.GetCurrentDirectory().ToString();
			// FILENAME_STRINGTABLE starts with a backslash, so plain concatenation yields the
			// working directory followed by \locale_string.ini.
			m_szStringPath = szPath + FILENAME_STRINGTABLE;

		}

		public static string ReadString(string szKey, string szName)
		{
			string szValue = String.Empty;
			szValue = GetString_IniReadValue(szKey, szName, m_szStringPath);
			return szValue;
		}

	}

}
