/*
 * Scroll cell for the summoner list that shows one summoner's full-body image, filled through
 * SetSummonerIcon by UI_SpellBook_SummonerList.SetCellData.
 */
using UnityEngine;

public class UI_SpellBook_Summoner : UIScrollCell
{	
	#region [Required] Frequently Accessed UI Object
	[SerializeField] private UITexture Tex_Char;
	#endregion
	private int iCard_PID;

	#region [System]
	// UIScrollCell 자료형 선언(:UIScrollCell)시에 필요한 메소드
	protected override void OnDestroy()
	{
		this.Tex_Char = null;
		base.OnDestroy();
	}
	#endregion
	public void SetSummonerIcon(PlayerCharInfo sCardInfo)
	{
		this.iCard_PID = sCardInfo.iCard_PID;
		IconUtil.SetCharFullBodyImage(this.Tex_Char, sCardInfo.iCard_PID);
	}
}
