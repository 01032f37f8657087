/// <summary>
/// Fills the guild tooltip with the description of the player's guild buff of the given subtype, or
/// with empty text when there is none.
/// </summary>
public class UI_TooltipGuildEtcBuff : UI_TooltipGuildBuffBase
{
    public void SetTooltip(Info_Guild.EGUILD_BUFF_TYPE_ETC_SUB etcSubType)
    {
    	InitTooltip
		(
			()=>
			{
				Info_Guild.PlayerGuildBuff pgEtcBuff = MonoSingleton<Info_Manager>.instance.Guild.GetMyGuildEtcBuff( etcSubType );
				
				return pgEtcBuff == null ? string.Empty : pgEtcBuff.GetDesc();
			}
		);
    }       
}
