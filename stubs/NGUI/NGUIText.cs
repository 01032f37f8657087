// Stand-in for the UI kit (NGUI): NGUIText, text helpers (the kit's [..] markup).
using System.Text;

public static class NGUIText
{
	// Removes the kit's markup: colours [rrggbb] / [rrggbbaa] / [-] and the tags [b] [i] [u] [s] [c] [sub] [sup] [url=..] and their closers.
	public static string StripSymbols(string text)
	{
		if (string.IsNullOrEmpty(text))
		{
			return text;
		}
		StringBuilder sb = new StringBuilder(text.Length);
		int i = 0;
		while (i < text.Length)
		{
			if (text[i] == '[')
			{
				int close = text.IndexOf(']', i + 1);
				if (close > i && IsSymbol(text.Substring(i + 1, close - i - 1)))
				{
					i = close + 1;
					continue;
				}
			}
			sb.Append(text[i]);
			i++;
		}
		return sb.ToString();
	}

	static bool IsSymbol(string s)
	{
		if (s == "-")
		{
			return true;
		}
		string tag = s.StartsWith("/") ? s.Substring(1) : s;
		switch (tag)
		{
			case "b": case "i": case "u": case "s": case "c": case "sub": case "sup": case "url":
				return true;
		}
		if (tag.StartsWith("url="))
		{
			return true;
		}
		if (s.Length != 6 && s.Length != 8)
		{
			return false;
		}
		foreach (char c in s)
		{
			if (!System.Uri.IsHexDigit(c))
			{
				return false;
			}
		}
		return true;
	}
}
