/*
 * Holds summoned characters until the character that created them claims them by PID.
 * PushSummonedChar ignores null. PopSummonedChar removes and returns the first match, or null when
 * nothing matches. Load empties the list.
 */
using System.Collections.Generic;

public class SummonStaticManager : MonoSingleton<SummonStaticManager>
{
    #region MemberVariables
    List<Char> listSummonedCharInfo = new List<Char>();
    #endregion // MemberVariables

    #region Method_Public
    public void PushSummonedChar(Char summonedChar)
    {
        if(summonedChar != null)
        {
            listSummonedCharInfo.Add(summonedChar);
        }
    }

    public Char PopSummonedChar(Char summonCreator, int summonPID)
    {
        Char summonedChar = null;
        for(int i = 0; i < listSummonedCharInfo.Count; ++i)
        {
            // Both creator and PID must match. Only the first match is taken, so a later duplicate
            // stays stored for the next call.
            if(listSummonedCharInfo[i].charCreator == summonCreator &&
                listSummonedCharInfo[i].Info.PID == summonPID)
            {
                summonedChar = listSummonedCharInfo[i];

                listSummonedCharInfo.RemoveAt(i);
                break;
            }
        }

        return summonedChar;
    }

    public override void Load ()
    {
        listSummonedCharInfo.Clear ();
    }

    protected override void OnDestroy ()
    {
        listSummonedCharInfo.Clear();
        listSummonedCharInfo = null;

        base.OnDestroy ();
    }
    #endregion // Method_Public
}
