/*
 * Base for guild buff tooltips. InitTooltip hides the tooltip, then fills its label: with the
 * supplied function's text when the player's guild number is above zero, otherwise with a fixed
 * localized message. It returns whether the player is in a guild, so subclasses can decide what
 * else to show.
 */
using UnityEngine;

public class UI_TooltipGuildBuffBase : UI_TooltipBase
{
	[SerializeField] private UILabel Label_Tip;

    protected override void OnDestroy()
    {
    	Label_Tip = null;

    	base.OnDestroy();
    }

    protected delegate string FuncGetGuildUserTipText();

    protected bool InitTooltip( FuncGetGuildUserTipText func )
    {
    	SetActive(false);

    	// Tooltip Desc
    	string guildTip = string.Empty;
    	bool bGuild = MonoSingleton<Info_Manager>.instance.Guild.GetGuildNo() > 0L;
    	if( bGuild == true )
    	{
    		// A null func leaves the tip empty.
    		if( func != null )
    		{
    			guildTip = func();	
    		}
    	}
        else
    	{
			guildTip = MonoSingleton<Info_Manager>.instance.String.GetString("Guild94");
    	}
    	Label_Tip.text = guildTip;

    	return bGuild;
    }
}
