// The strings the rows name: each row that shows a text gives its key and its words here, and the
// string table (String_Table_<lang>) is written from what was collected.
using System.Collections.Generic;

namespace TableMaker
{
	public static class Text
	{
		public static readonly SortedDictionary<string, string> Strings = new SortedDictionary<string, string>();

		/// <summary>
		/// Keeps the words under the key and gives the key back, for a row's text field.
		/// </summary>
		public static string S(string key, string words)
		{
			Strings[key] = words;
			return key;
		}
	}
}
