// The data maker: builds every table the game's stores load (Info_*.Data_Init through
// InfoType.LoadFile) from the rows in this folder and writes each as a BinaryFormatter file
// <out>/<name>.bytes. Usage: TableMaker [out folder]; the default is Resources/Tables under the repo
// root.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace TableMaker
{
	public static class GameTables
	{
		/// <summary>
		/// Every table by its name under Tables/ (e.g. "Skill/Skill_Table"), as the game deserialises it.
		/// </summary>
		public static SortedDictionary<string, object> Build()
		{
			Text.Strings.Clear();
			MiscRows.DialogStrings.Clear();
			Dictionary<string, object> t = new Dictionary<string, object>();
			CharRows.Add(t);
			SkillRows.Add(t);
			SpellRows.Add(t);
			ItemRows.Add(t);
			MapRows.Add(t);
			ShopRows.Add(t);
			MiscRows.Add(t);
			StringRows.Add(t);
			return new SortedDictionary<string, object>(t, StringComparer.Ordinal);
		}
	}

	public static class Program
	{
		public static int Main(string[] args)
		{
			string outDir = args.Length > 0 ? args[0] : Path.Combine(FindRepoRoot(), "Resources", "Tables");
			SortedDictionary<string, object> tables = GameTables.Build();
			foreach (KeyValuePair<string, object> table in tables)
			{
				string path = Path.Combine(outDir, table.Key + ".bytes");
				Directory.CreateDirectory(Path.GetDirectoryName(path));
				using (FileStream stream = File.Create(path))
				{
#pragma warning disable SYSLIB0011
					new BinaryFormatter().Serialize(stream, table.Value);
#pragma warning restore SYSLIB0011
				}
			}
			Console.WriteLine("TableMaker: wrote {0} tables to {1}", tables.Count, outDir);
			return 0;
		}

		static string FindRepoRoot()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					if (File.Exists(Path.Combine(dir.FullName, "Game.sln")))
					{
						return dir.FullName;
					}
				}
			}
			return Directory.GetCurrentDirectory();
		}
	}
}
