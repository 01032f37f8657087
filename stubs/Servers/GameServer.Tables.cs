// Stands in for the game's game server: reads the tables the client loads (Resources/Tables/*.bytes) where a rule needs a row.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace Servers
{
	public static partial class GameServer
	{
		private static readonly Dictionary<string, object> s_tables = new Dictionary<string, object>();

		/// <summary>
		/// A table by its name under Tables/ (e.g. "Map/Stage_Table"), from Resources/Tables beside
		/// the program, else from the repo's Resources/Tables; default when there is none.
		/// </summary>
		public static T Table<T>(string name) where T : class
		{
			lock (s_tables)
			{
				object table;
				if (s_tables.TryGetValue(name, out table))
					return table as T;
				table = null;
				string path = Launcher.ResourcePath(Path.Combine("Tables", name + ".bytes"));
				if (path != null)
				{
					try
					{
						using (FileStream stream = File.OpenRead(path))
						{
#pragma warning disable SYSLIB0011
							table = new BinaryFormatter().Deserialize(stream);
#pragma warning restore SYSLIB0011
						}
					}
					catch (Exception e)
					{
						Launcher.Log("table " + name + ": " + e.Message);
					}
				}
				if (table != null)
					s_tables[name] = table;
				return table as T;
			}
		}

		/// <summary>
		/// An item's row of Item_Table, or null.
		/// </summary>
		public static Info_Item.Master_Item ItemRow(int pid)
		{
			Dictionary<int, Info_Item.Master_Item> items = Table<Dictionary<int, Info_Item.Master_Item>>("Item_Table");
			Info_Item.Master_Item row;
			return items != null && items.TryGetValue(pid, out row) ? row : null;
		}

		/// <summary>
		/// The stage row of a mode, or null.
		/// </summary>
		public static Info_Map.Master_Stage StageRow(int mode, int pid)
		{
			Dictionary<Info_Map.EGAME_MODE_TYPE, Dictionary<int, Info_Map.Master_Stage>> stages =
				Table<Dictionary<Info_Map.EGAME_MODE_TYPE, Dictionary<int, Info_Map.Master_Stage>>>("Map/Stage_Table");
			if (stages == null)
				return null;
			Dictionary<int, Info_Map.Master_Stage> byPid;
			Info_Map.Master_Stage row;
			if (stages.TryGetValue((Info_Map.EGAME_MODE_TYPE)mode, out byPid) && byPid.TryGetValue(pid, out row))
				return row;
			foreach (Dictionary<int, Info_Map.Master_Stage> any in stages.Values)
			{
				if (any.TryGetValue(pid, out row))
					return row;
			}
			return null;
		}
	}
}
