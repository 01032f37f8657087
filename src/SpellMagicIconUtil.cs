/*
 * Loads a spell's spirit icon into a UITexture, found by spell PID or by skill table PID, and
 * loads the empty icon when the spell lookup fails.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 주술 icon을 로드하는 util
/// </summary>
public static class SpellMagicIconUtil
{
	// 주술 icon 단순 로드
	public static void SetSpellMagicIcon( UITexture	tex , int spellPID )
	{
		Info_Spell.Master_Spell data;

		if( Info_Manager.instance.Spell.TryGetSpellInfo( spellPID , out data ) )
		{
			StringBuilder sb = new StringBuilder();

			sb.Append("Icon/Spirit/");
			sb.Append( data.strSpiritIcon );
			
			tex.mainTexture = SR_Global.Resource_Load_Texture2D( sb.ToString() );
		}
		else
		{
			// 아닐 경우 빈 아이콘으로..
			tex.mainTexture = SR_Global.Resource_Load_Texture2D( "Icon/Char/empty" );
		}
	}

	public static void SetSpellMagicIcon_FromSkillTablePID( UITexture tex , int skillTablePID )
	{
		// The converted spell PID goes through the same lookup and empty-icon fallback.
		SetSpellMagicIcon( tex , Info_Manager.instance.Spell.GetSpellInfoBySkillPID(skillTablePID) );
	}
}
