/*
 * Keeps summoners war state: the player's step and reset count as static values set from server
 * data, and the currently matched opponent. CheckMatchUser asks the game server for a new opponent
 * only when the held opponent UID is 0 and the step is below MAX_WAR_STEP - 1. Recv_Rpy_War_Failed
 * zeroes the UID, so the next check asks again. SetMatchUserInfo stores the opponent and converts
 * its characters into enemy states for the deck info under the SUMMONERS_WAR mode.
 */
using System.Collections.Generic;

using UnityEngine;

using BrivaFen;

public class Info_SummonersWar : InfoType
{
    #region Constants...

    const string strPrevMatchedPath = "SaveGameData/SummonersWar/";

	public const int MAX_WAR_STEP = 30;
	public const int MAX_WAR_MATCHUSER_COUNT = 15;
    const int c_MatchUserDeckSlotMaxCount = 10;



    #endregion

    /// <summary>
    /// Static, so one value is shared across instances and survives Data_Init; only this class can
    /// set it.
    /// </summary>
    public static byte byMyWarMatch_Step { private set; get; }  // 1 ~ max
    public static byte byWarResetCnt = 0;                       // Server Data

    SWarMatchUser sSummonersWar_Match_User;

    public void SetBattleStep(byte byStep)
    {
        byMyWarMatch_Step = byStep;
    }

    public override void Data_Init()
    {
        sSummonersWar_Match_User = (new SWarMatchUser());
    }

    public override void Data_Release()
    {
        Util.ListDeleteAll(ref sSummonersWar_Match_User.lstWarMatchChar);
    }

    public void CheckMatchUser()
    {
        if(GetMatchUserUID() == 0)
        {
			// With MAX_WAR_STEP at 30, a request is sent for steps up to 28; at 29 or above
			// nothing is sent.
			if(byMyWarMatch_Step < MAX_WAR_STEP - 1)
            Singleton<NetManager_GS>.instance.Send_Req_War_MatchUser();
        }
    }

    public void SetUserData(byte ResetCount, byte MyWarMatch_Step)
    {
        byMyWarMatch_Step = MyWarMatch_Step;
        byWarResetCnt = ResetCount;
    }

    public void SetMatchUserData(SWarMatchUser data)
    {
        this.sSummonersWar_Match_User = new SWarMatchUser(data);
    }

    public SWarMatchUser GetMatchUserData()
    {
        return sSummonersWar_Match_User;
    }

    public void Recv_Rpy_War_Reward(List<UI_RewardInfo_Popup.SRewardInfo> sRewardList)
    {
        // The opponent check runs before the panel receives the rewards, so a zeroed opponent is
        // requested again while the reward reply is handled.
        CheckMatchUser();
        UI_SummonersBattle panel = MonoSingleton<PanelManager>.instance.SummonersBattle;
        panel.Recv_Rpy_War_Reward(sRewardList);
    }

    public void SetMatchUserInfo(SWarMatchUser _sWarMatchUser)
    {
        sSummonersWar_Match_User = _sWarMatchUser;

        List<Info_Deck.SEnermy_State> lst_MatchUser = new List<Info_Deck.SEnermy_State>();

        // Without a character list, an empty state list is still passed on to the deck info.
        if (sSummonersWar_Match_User.lstWarMatchChar != null)
        {
            for (int i = 0; i < sSummonersWar_Match_User.lstWarMatchChar.Count; ++i)
            {
                Info_Deck.SEnermy_State sMatchUser_State = new Info_Deck.SEnermy_State();

                sMatchUser_State.byDeckType = sSummonersWar_Match_User.lstWarMatchChar[i].byDeckType;
                sMatchUser_State.iPID = sSummonersWar_Match_User.lstWarMatchChar[i].iChar_PID;
                sMatchUser_State.sState = sSummonersWar_Match_User.lstWarMatchChar[i].sMatchChar_State;
                lst_MatchUser.Add(sMatchUser_State);
            }
        }

        MonoSingleton<Info_Manager>.instance.Deck.SetMatchUserCharState(lst_MatchUser, Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR);
    }

    public long GetMatchUserUID()
    {
        return sSummonersWar_Match_User.lUser_UID;
    }

    public Info_Deck.SMatchCharInfo GetMatchUserCharInfo(int iChar_PID)
    {
        Info_Deck.SMatchCharInfo sMatchCharInfo = new Info_Deck.SMatchCharInfo();

        // With no list, the default-constructed info is returned. Find only considers entries with
        // the User deck sort type and the given PID.
        if (sSummonersWar_Match_User.lstWarMatchChar != null)
        {
            SWarMatchChar sMacthCharInfo = sSummonersWar_Match_User.lstWarMatchChar.Find(item => (item.byDeckType == (byte)Info_Map.EDeckSortType.User && item.iChar_PID == iChar_PID));

            sMatchCharInfo.byDeckType = sMacthCharInfo.byDeckType;
            sMatchCharInfo.iPID = sMacthCharInfo.iChar_PID;
            sMatchCharInfo.iExp = sMacthCharInfo.iExp;
            sMatchCharInfo.byEnhance = sMacthCharInfo.byEnhance;
            sMatchCharInfo.byEvolution = sMacthCharInfo.byEvolution;
        }

        return sMatchCharInfo;
    }

    public void Recv_Rpy_War_Failed()
    {
        // A zero UID is what CheckMatchUser treats as having no opponent.
        this.sSummonersWar_Match_User.lUser_UID = 0;
    }

}
