/*
 * Holds two forbidden-word collections, one for chat and one for character names, each mapping an
 * integer key to a list of words, and reports the file name each is read from.
 */
using System.Collections.Generic;
using BrivaFen;

/*
금지어 Container
채팅용과 캐릭터 이름용 금지어 목록을 각각 보관한다.
*/
public class Info_ForbiddenWord
{
    public const string c_ForbiddenWord = "Forbidden_Words";

    public Dictionary<int, List<string>> dicForbiddenChatWord = new Dictionary<int, List<string>>();
    public Dictionary<int, List<string>> dicForbiddenCharWord = new Dictionary<int, List<string>>();

    public void Dispose()
    {
        Util.DicDeleteAll<int, List<string>>(ref dicForbiddenChatWord);
        Util.DicDeleteAll<int, List<string>>(ref dicForbiddenCharWord);
    }

    /// <summary>
    /// Yields "&lt;postfix&gt;_Chat" or "&lt;postfix&gt;_Character".
    /// </summary>
    string getForbiddenSheetName(string filePostfix, bool bCharWord)
    {
        string strKind = (false == bCharWord) ? "Chat" : "Character";
        return string.Format("{0}_{1}", filePostfix, strKind);
    }

    /// <summary>
    /// Hands out the live dictionary itself, not a copy, together with its file name
    /// Forbidden_Words_Chat; the character variant pairs with Forbidden_Words_Char.
    /// </summary>
    public string GetForbiddenChatWord_Dictionary(out Dictionary<int, List<string>> dic)
    {
        dic = dicForbiddenChatWord;
        return GetFileName(true);
    }

    public string GetForbiddenCharWord_Dictionary(out Dictionary<int, List<string>> dic)
    {
        dic = dicForbiddenCharWord;
        return GetFileName(false);
    }

    public static string GetFileName(bool bChat)
    {
        if (bChat)
            return string.Format("{0}_Chat", c_ForbiddenWord);
        else
            return string.Format("{0}_Char", c_ForbiddenWord);
    }
}
