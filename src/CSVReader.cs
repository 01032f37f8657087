using System.Collections.Generic;
using System.Text;

/// <summary>
/// Splits CSV text into a grid indexed [column, row]. The grid is as wide as the longest line and
/// has one row per line (a trailing newline gives a last empty row); cells a line does not have
/// are null. A field in double quotes may hold commas, newlines and "" for a quote.
/// </summary>
public static class CSVReader
{
	public static string[,] SplitCsvGrid(string csvText)
	{
		List<List<string>> rows = SplitRows(csvText ?? string.Empty);

		int width = 0;
		foreach (List<string> row in rows)
		{
			if (row.Count > width)
			{
				width = row.Count;
			}
		}

		string[,] grid = new string[width, rows.Count];
		for (int y = 0; y < rows.Count; y++)
		{
			for (int x = 0; x < rows[y].Count; x++)
			{
				grid[x, y] = rows[y][x];
			}
		}
		return grid;
	}

	private static List<List<string>> SplitRows(string text)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool bInQuotes = false;
		bool bLineEmpty = true;

		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			if (bInQuotes)
			{
				if (c == '"')
				{
					if (i + 1 < text.Length && text[i + 1] == '"')
					{
						field.Append('"');
						i++;
					}
					else
					{
						bInQuotes = false;
					}
				}
				else
				{
					field.Append(c);
				}
				continue;
			}

			if (c == '"')
			{
				bInQuotes = true;
				bLineEmpty = false;
			}
			else if (c == ',')
			{
				row.Add(field.ToString());
				field.Length = 0;
				bLineEmpty = false;
			}
			else if (c == '\r')
			{
				// Dropped; the '\n' that follows ends the line.
			}
			else if (c == '\n')
			{
				EndRow(rows, ref row, field, bLineEmpty);
				bLineEmpty = true;
			}
			else
			{
				field.Append(c);
				bLineEmpty = false;
			}
		}
		EndRow(rows, ref row, field, bLineEmpty);
		return rows;
	}

	/// <summary>
	/// An empty line becomes a row of no cells, so all its cells read null.
	/// </summary>
	private static void EndRow(List<List<string>> rows, ref List<string> row, StringBuilder field, bool bLineEmpty)
	{
		if (!bLineEmpty)
		{
			row.Add(field.ToString());
		}
		field.Length = 0;
		rows.Add(row);
		row = new List<string>();
	}
}
