/*
 * Writes a timestamped log file through static state placed behind a Singleton base. Open builds a
 * dated file name and creates the file in a platform-dependent folder via pathForDocumentsFile. It
 * then writes three header lines and enables WriteLog. WriteLog prefixes each line with the time
 * and serialises writes by locking on the type. Close releases the streams. Two helpers also write
 * or read a single string in the same folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;


namespace BrivaFen
{
	public class CLogFile : Singleton<CLogFile> {
		private static bool m_bLogWriteEnable;
		private static FileStream m_fs;
		private static StreamWriter m_sw;
		private static string m_szFileName;

		/// <summary>
		/// Constructing an instance resets the shared static state, which turns logging off until
		/// Open is called again.
		/// </summary>
		public CLogFile()
		{
			m_bLogWriteEnable = false;
			m_fs = null;
			m_sw = null;
		}

		#region 파일 Write를 위한 함수들...
		
		// 파일명을 인자로 받아 파일생성
		private static bool Create(string filename)
		{
			try
			{
				string fileFullPath = pathForDocumentsFile(filename);
				
				// FileMode.Create overwrites any existing file of the same name.
				m_fs = new FileStream(fileFullPath, FileMode.Create);
				m_sw = new StreamWriter(m_fs);
				// AutoFlush pushes each line to disk as soon as it is written.
				m_sw.AutoFlush = true;
			}
			catch(Exception)
			{
				// On failure, whichever stream was opened is closed and the caller sees false.
				if(m_fs != null)
					m_fs.Close();
				if(m_sw != null)
					m_sw.Close();
				return false;
			}
				
			return true;
		}

		// 파일에 Write
		public static bool Open(string filename)
		{
			DateTime now = DateTime.Now;

			// The name carries only month, day and time to the second, so two Opens in the same
			// second produce one name and the second overwrites the first.
			string fname = filename + now.ToString("_MMdd_HHmmss") + ".txt";
			string sdate = now.ToString("yyyy-MM-dd");

			m_szFileName = fname;
			lock(typeof(CLogFile))
			{
				if( Create(fname) )
				{
					m_bLogWriteEnable = true;
					string myHost = Dns.GetHostName();
					// Takes the first address from the host's DNS entry, which may be IPv4 or
					// IPv6.
					string myIP = Dns.GetHostEntry(myHost).AddressList[0].ToString();
					Write("#DBTool:" + myIP);
					Write("#LOGFILE:" + fname);
					Write("#DATE:" + sdate);
				}
				else
				{
					m_bLogWriteEnable = false;
				}
			}
			return m_bLogWriteEnable;
		}

		// 파일 닫기
		public static void Close()
		{
			// Fields are nulled so a repeated Close does nothing. m_bLogWriteEnable stays set, but
			// Write skips a null writer, so later lines are dropped.
			if(m_sw != null)
			{
				m_sw.Close();
				m_sw = null;
			}
			if(m_fs != null)
			{
				m_fs.Close();
				m_fs = null;
			}
		}

		// 실제 파일 Write 코드
		private static void Write(string szLog)
		{
			if(m_sw != null)
			{
				m_sw.WriteLine(szLog);
			}
		}

		//
		// 호출해서 파일에 로그 출력(일)
		// Write()함수를 내부적으로 호출해준다.
		//
		public static void WriteLog(string szLog)
		{
			// Calls made before a successful Open are ignored.
			if( !m_bLogWriteEnable )
				return;
			DateTime now = DateTime.Now;
			// Milliseconds are not zero-padded, so 5 ms prints as ".5" rather than ".005".
			string szTime = now.ToString(" yyyy-MM-dd HH:mm:ss") + "." + now.Millisecond.ToString() + " : ";
			lock(typeof(CLogFile))
			{
				// The carriage return comes before WriteLine's own line terminator.
				szLog += "\r";
				Write(szTime + szLog);
			}
		}

		#endregion

		public static string pathForDocumentsFile( string filename )
		{
			if (Application.platform == RuntimePlatform.IPhonePlayer)
			{
				// On iOS it drops the last five characters of dataPath and then its last path
				// segment, and Documents is appended to the result.
				string path = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
				path = path.Substring(0, path.LastIndexOf('/'));
				return Path.Combine(Path.Combine(path, "Documents"), filename);
			}
			else if (Application.platform == RuntimePlatform.Android)
			{
				string path = Application.persistentDataPath;
				// On Android the file goes in the parent folder of persistentDataPath.
				path = path.Substring(0, path.LastIndexOf('/'));
				return Path.Combine(path, filename);
			}
			else
			{
				string path = Application.dataPath;
				// Other platforms use the parent folder of dataPath.
				path = path.Substring(0, path.LastIndexOf('/'));
				return Path.Combine(path, filename);
			}
		}
		
		public static void writeStringToFile(string str, string filename)
		{
			string path = pathForDocumentsFile(filename);
			// Any existing file is replaced.
			FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write);
			StreamWriter sw = new StreamWriter(file);
			sw.WriteLine(str);
			sw.Close ();
			file.Close ();
		}
		
		public static string readStringFromFile( string filename ){
			string path = pathForDocumentsFile(filename);
			if (File.Exists(path))
			{	
				FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read);
				StreamReader sr = new StreamReader(file);
				string contents = null;
				
				// Only the first line is returned, and a missing file gives null.
				contents = sr.ReadLine();
				
				sr.Close ();
				file.Close ();
				return contents;
			}
			return null;
		}


	}
}
