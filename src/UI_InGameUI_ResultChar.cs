/*
 * Scroll cell for one deck card on the win panel, showing the card, its experience bar, the gain
 * label and a level-up badge.
 */
using System.Collections;
using UnityEngine;

public class UI_InGameUI_ResultChar : UIScrollCell
{
	[SerializeField]
	private SRCardObjectCreator _uiCard;

	[SerializeField]
	private UISlider Slider_Exp;

	[SerializeField]
	private UILabel Label_AddExp;

	[SerializeField]
	private UISprite Sprite_LvUp;

	private long nUID;

	private int iPID;

	private byte byEnhance;

	private byte byEvolution;

	private int iLevel;

	protected override void OnDestroy()
	{
		_uiCard = null;
		Slider_Exp = null;
		Label_AddExp = null;
		Sprite_LvUp = null;
		base.OnDestroy();
	}

	public void Init(long uid, int exp, bool bLevelUp)
	{
		nUID = uid;
		PlayerMyCharInfo myCard = MonoSingleton<Info_Manager>.instance.Card.GetMyCard(nUID, false);
		iPID = myCard.iCard_PID;
		SetActive(true);
		byEnhance = myCard.byEnhance;
		byEvolution = myCard.byEvolution;
		iLevel = myCard.iLevel;
		_uiCard.SetCardData(SRCardObject.ECARD_TYPE.PLAYER, iPID, iLevel, byEnhance, byEvolution);
		// Uses the card's current iExp, which SetCharList has already raised by the reward, so the
		// bar shows the state after the reward.
		Slider_Exp.value = MonoSingleton<Info_Manager>.instance.Card.GetNextLevel_ExpRatio(myCard.iExp);
		Label_AddExp.text = $"EXP +{exp}";
		Sprite_LvUp.SetActive(bLevelUp);
		// The level-up badge slides to local y -45 over one second after a one second delay.
		if (bLevelUp)
		{
			Hashtable hashtable = new Hashtable();
			hashtable.Add("y", -45);
			hashtable.Add("islocal", true);
			hashtable.Add("delay", 1f);
			hashtable.Add("time", 1f);
			iTween.MoveTo(Sprite_LvUp.gameObject, hashtable);
		}
	}
}
