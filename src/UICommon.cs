/*
 * Static helpers that build a localized stage or deck title for a game mode, pick its display
 * color and write both to UILabels. GetDeckName either sets a finished name directly in its switch
 * or chooses a string key that is looked up once after the switch. Colors differ only for heroic
 * campaign and main-stage normal campaign; every other mode is white.
 */
using UnityEngine;

public static class UICommon
{
    // 스테이지 명 구하기
    public static string GetDeckName(Info_Map.EGAME_MODE_TYPE eGameMode, bool bInGame, int iStagePID = 0)
    {
        string strStageName = string.Empty;
        string strKey = null;
        string strSubKey = null;

		switch( eGameMode )
		{
		case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL :
		case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC :
			{
				// A PID of 0 or less, including the default, falls back to the stage currently
				// held by StageManager.
				if ( iStagePID <= 0 )
				{
					strKey = MonoSingleton<StageManager>.instance.GetCurrentStageNameKey();
				}
				else
				{
					strKey = MonoSingleton<Info_Manager>.instance.Map.GetStageNameKey( eGameMode, iStagePID );
				}
			}
			break;
			
		case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT1 :
        case Info_Map.EGAME_MODE_TYPE.DIMENSIONAL_RIFT2:
        case Info_Map.EGAME_MODE_TYPE.HERO_TEST1:
        case Info_Map.EGAME_MODE_TYPE.HERO_TEST2:
        case Info_Map.EGAME_MODE_TYPE.HERO_TEST3:
        case Info_Map.EGAME_MODE_TYPE.TEST_TOWER1:
        case Info_Map.EGAME_MODE_TYPE.TEST_TOWER2:
			{
                Info_Map.Master_Stage stageInfo = null;
                // The table lookup runs only for a positive PID; if it is skipped or fails, the
                // current stage info is used instead.
                bool b = iStagePID > 0 && MonoSingleton<Info_Manager>.instance.Map.TryGetStageInfo( eGameMode, iStagePID, out stageInfo );
				if (!b)
				{
					stageInfo	= MonoSingleton<StageManager>.instance.Get_CurrentStageInfo();
				}

				if ( stageInfo != null )
				{
					string str = MonoSingleton<Info_Manager>.instance.String.GetString( stageInfo.StageNameKey );
					// The localized string serves as a format pattern with the chapter index as
					// {0}; for example, a pattern ending in "{0}" and chapter 3 yields that text
					// ending in "3".
					strStageName = string.Format( str, stageInfo.iChapterIndex );
				}
			}
			break;
			
		case Info_Map.EGAME_MODE_TYPE.RAID :
			{
				// Raid sets the final name directly and leaves strKey null, so the lookup after
				// the switch is skipped.
				strStageName = MonoSingleton<Info_Manager>.instance.String.GetString("Raid_Aka1");
			}
			break;

		// This mode, and any mode not listed, leaves the result as an empty string.
		case Info_Map.EGAME_MODE_TYPE.GUILD_RAID_NotUsed :
			break;
			
		case Info_Map.EGAME_MODE_TYPE.ARENA :
			{
                // In game the attack title is always used; outside the game it depends on whether
                // the arena deck is the attack deck.
                if ( bInGame )
                {
					strKey = "Arena1";
				}
				else
				{
					if ( MonoSingleton<Info_Manager>.instance.Arena.isArenaDeckAtk )
					{
						strKey = "Arena1";
					}
					else
					{
						strKey = "Arena7";//대전
					}
				}
			}
			break;
			
		case Info_Map.EGAME_MODE_TYPE.FRIEND_MATCH :
			{
                strKey = "Friend16";
			}
			break;

        case Info_Map.EGAME_MODE_TYPE.SUMMONERS_WAR:
            {
                strKey = "SummonersWar1";
            }
            break;

		case Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM:
			{
				strKey = "Explore10";
			}break;

		case Info_Map.EGAME_MODE_TYPE.EXPLORE_ATTACK_NotUsed:
			{
				strKey = "Explore37";
			}break;
		}

        // A null or empty key keeps whatever the switch assigned directly, or the empty string.
        if ( strKey != null && strKey.Length > 0 )
        {
            strStageName = MonoSingleton<Info_Manager>.instance.String.GetString(strKey);

            if ( strSubKey != null && strSubKey.Length > 0 )
            {
                strStageName = string.Format( "{0}{1}", strStageName, strSubKey );
            }
        }

        return strStageName;
    }

	public static Color GetStageNameColor()
	{
		return UICommon.GetStageNameColor( MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode() );
	}

	public static Color GetStageNameColor( Info_Map.EGAME_MODE_TYPE eGameMode )
	{
        return GetStageNameColor(eGameMode, true);
	}

    /// <summary>
    /// Unknown byte values match neither branch and come out white.
    /// </summary>
    public static Color GetStageNameColor(byte byGameMode, bool bMainStage)
    {
        return GetStageNameColor((Info_Map.EGAME_MODE_TYPE)byGameMode, bMainStage);
    }
    
	/// <summary>
	/// bMainStage only matters for CAMPAIGN_NORMAL; a non-main normal stage stays white.
	/// </summary>
	public static Color GetStageNameColor( Info_Map.EGAME_MODE_TYPE eGameMode, bool bMainStage )
	{
		Color color = Color.white;
		
		if ( eGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC )
		{
			color = new Color32( 255, 139, 119, 255 );
		}
		else if ( eGameMode == Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL )
		{
			if ( bMainStage )
			{
				color = new Color32( 255, 241, 119, 255 );
			}
		}
		
		return color;
	}
	
	private static void SetStageNameLabel( UILabel uiLabel, string strStageName, Info_Map.EGAME_MODE_TYPE eGameMode )
	{
		if ( uiLabel == null )
		{
			return;
		}
		
		uiLabel.text		= strStageName;
		// Goes through the one-argument overload, so the color is always taken as a main stage.
		uiLabel.color		= GetStageNameColor( eGameMode );
	}

	public static void SetDeckName( UILabel uiLabel,  Info_Map.EGAME_MODE_TYPE eGameMode, int iStagePID = 0 )
	{
		// Passes bInGame false, so arena titles follow the deck attack flag.
		UICommon.SetStageNameLabel( uiLabel, UICommon.GetDeckName(eGameMode, false, iStagePID), eGameMode );
	}

	public static string GetInGameStageName()
	{
		Info_Map.EGAME_MODE_TYPE eGameMode = MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();		
		return UICommon.GetDeckName( eGameMode, true );
	}
	
	public static void		SetInGameStageNameLabel( UILabel uiLabel )
	{
		// The name comes from StageManager, while the color follows the last game mode from
		// Info_Map.
		string strStageName						= MonoSingleton<StageManager>.instance.GetInGameStageName();
		Info_Map.EGAME_MODE_TYPE	eGameMode	= MonoSingleton<Info_Manager>.instance.Map.GetLastGameMode();
		
		SetStageNameLabel( uiLabel, strStageName, eGameMode );
	}
	
	public static void		SetInGameStageNameLabel( Transform trOwnerLabelStageName )
	{
		// If no "Label_StageName" child exists, the call does nothing.
		Transform trLabel				= trOwnerLabelStageName.FindChild( "Label_StageName" );
		if ( trLabel != null )
		{
	        UILabel uiLabelStageName	= trLabel.gameObject.GetComponent<UILabel>();
			SetInGameStageNameLabel( uiLabelStageName );
		}
	}
}
