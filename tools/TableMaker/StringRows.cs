// Languages (StringTableConv), the texts (String_Table_<lang>, DialogString_Table_<lang>) and the
// forbidden words of chat and names (Forbidden_Words_Chat, Forbidden_Words_Char,
// Forbidden_UnicodeBlock). Written last: the texts are those the other rows named, plus the fixed
// keys the code asks for by name.
using System;
using System.Collections.Generic;
using UnityEngine;
using static TableMaker.Text;

namespace TableMaker
{
	public static class StringRows
	{
		const SystemLanguage English = SystemLanguage.English;

		/// <summary>
		/// Keys the code names itself (attribute, tribe, class, stat, position and time words).
		/// </summary>
		static void AddFixedKeys()
		{
			S("Attr1", "Attribute");
			string[] attrs = { "Dark", "Light", "Fire", "Water", "Nature" };
			for (int i = 0; i < attrs.Length; i++)
			{
				S("Attr" + (i + 2), attrs[i]);
			}
			foreach (Info_Char.E_TRIBE tribe in Enum.GetValues(typeof(Info_Char.E_TRIBE)))
			{
				if (tribe != Info_Char.E_TRIBE.NONE)
				{
					string words = tribe.ToString().Replace('_', ' ').ToLowerInvariant();
					S("Tribe" + (int)tribe, char.ToUpperInvariant(words[0]) + words.Substring(1));
				}
			}
			string[] classes = { "Paladin", "Warrior", "Knight", "Berserker", "Wizard", "Thief", "Archer", "Warlock", "Shaman", "Priest", "Druid", "Lord", "Summoner", "Gunner" };
			for (int i = 0; i < classes.Length; i++)
			{
				S("Class" + (i + 1), classes[i]);
			}
			S("Stat1", "Strength");
			S("Stat2", "Agility");
			S("Stat3", "Intellect");
			S("Deck2", "Defense");
			S("Deck3", "Attack");
			S("Deck4", "Support");
			S("Deck5", "Necromancer");
			S("Info18", "Less than a minute");
			S("Info19", "days");
			S("Info20", "hours");
			S("Info21", "minutes");

			// Buttons and the start (title, patch, sign-in, server pick, summoner select).
			S("Popup1", "Yes");
			S("Popup2", "No");
			S("Popup3", "OK");
			S("Popup4", "Cancel");
			S("Patch1", "Could not check the game version.");
			S("Patch2", "A new version is out. Please update the game.");
			S("Patch3", "You are on mobile data. Download anyway?");
			S("Patch4", "Download {0} of new data?");
			S("Patch5", "Quit the game?");
			S("Patch6", "The download was stopped.");
			S("Patch7", "Could not reach the server.");
			S("Patch9", "Downloading");
			S("Patch10", "Loading data");
			S("Patch11", "Checking for updates");
			S("Patch12", "The download broke off. Try again?");
			S("Login1", "ID");
			S("Login2", "Password");
			S("Login7", "Last login");
			S("Login9", "Good");
			S("Login10", "Full");
			S("Login11", "New");
			S("Login12", "Channel");
			S("SummonerSelect4", "Choose a summoner first.");
			S("SummonerSelect5", "Enter a name.");
			S("SummonerSelect7", "Your name");
		}

		public static void Add(Dictionary<string, object> t)
		{
			AddFixedKeys();
			PanelStrings.Add();
			MessageStrings.Add();

			Type conv = Row.Nested(typeof(Info_String), "Master_StringTableConv");
			t["StringTableConv"] = Row.Dic(typeof(Info_String.LANGUAGE), conv,
				Info_String.LANGUAGE.KOREAN, Row.Make(conv, new { sysLangType = SystemLanguage.Korean, filePostfix = "KOR", langName = "한국어" }),
				Info_String.LANGUAGE.ENGLISH, Row.Make(conv, new { sysLangType = English, filePostfix = "ENG", langName = "English" }));

			// The rows are written in English; the Korean table has the same keys, with Korean words for
			// the common ones so that a change of language shows.
			foreach (string postfix in new[] { "KOR", "ENG" })
			{
				Dictionary<string, string> table = new Dictionary<string, string>(Strings);
				if (postfix == "KOR")
				{
					for (int i = 0; i + 1 < Korean.Length; i += 2)
					{
						table[Korean[i]] = Korean[i + 1];
					}
				}
				t["String_Table_" + postfix] = table;
				t["DialogString_Table_" + postfix] = new Dictionary<int, string>(MiscRows.DialogStrings);
			}

			// Forbidden words, keyed by their length.
			t["Forbidden_Words_Chat"] = ByLength("badword", "curse");
			t["Forbidden_Words_Char"] = ByLength("admin", "gm", "badword");
			t["Forbidden_UnicodeBlock"] = new List<Info_String.ForbiddenUnitCodeBlock>
			{
				Row.Make<Info_String.ForbiddenUnitCodeBlock>(new { rangeMin = 0xE000, rangeMax = 0xF8FF }),   // private use area
			};
		}

		static readonly string[] Korean =
		{
			"Popup1", "예", "Popup2", "아니요", "Popup3", "확인", "Popup4", "취소", "Popup7", "다시 시도", "Popup8", "종료",
			"Attr1", "속성", "Attr2", "어둠", "Attr3", "빛", "Attr4", "불", "Attr5", "물", "Attr6", "자연",
			"Stat1", "힘", "Stat2", "민첩", "Stat3", "지능", "Stat4", "생명력", "Stat8", "공격력", "Stat9", "방어력",
			"Info19", "일", "Info20", "시간", "Info21", "분", "Patch10", "데이터 읽는 중", "Login1", "아이디", "Login2", "비밀번호",
			"CharName_1", "루나", "CharName_2", "디아나", "CharName_1001", "기사", "CharName_1002", "궁수", "CharName_1003", "마법사",
			"CharName_1004", "사제", "CharName_1005", "도적", "CharName_1006", "어린 용",
		};

		static Dictionary<int, List<string>> ByLength(params string[] words)
		{
			Dictionary<int, List<string>> dic = new Dictionary<int, List<string>>();
			foreach (string word in words)
			{
				if (!dic.ContainsKey(word.Length))
				{
					dic.Add(word.Length, new List<string>());
				}
				dic[word.Length].Add(word);
			}
			return dic;
		}
	}
}
