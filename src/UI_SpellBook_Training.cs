/*
 * Opening the panel stores the summoner data, fills every widget from it, and only then activates
 * the panel. The gold and diamond buttons pass a payment byte to the data's own
 * Send_Req_Spell_Train. A training reply just refreshes the widgets from the same data. Closing
 * clears that data and hides the panel.
 */
using UnityEngine;

/// <summary>
/// Summoner training panel of the spell book: shows the summoner's class, training exp, the next
/// spell that training opens and the costs, and sends the training request paid in gold or
/// diamonds.
/// </summary>
public class UI_SpellBook_Training : CachingMonoBehaviour
{
	/// <summary> Payment sent as byTryType of Req_Spell_Train. </summary>
	public const byte TRY_TYPE_GOLD = 0;
	public const byte TRY_TYPE_DIA = 1;

	#region [Required] Frequently Accessed UI Object
	[SerializeField] private UILabel Label_ClassName;
	[SerializeField] private UILabel Label_Exp;
	[SerializeField] private UISlider Slider_Exp;
	[SerializeField] private UILabel Label_NextSpellName;
	[SerializeField] private UITexture Tex_NextSpell;
	[SerializeField] private UILabel Label_CostGold;
	[SerializeField] private UILabel Label_CostDia;
	#endregion

	/// <summary>
	/// Set by OpenUpgradeInfo and cleared by CloseUpgradePanel. While it is null, the train buttons
	/// and the reply handler do nothing.
	/// </summary>
	private UI_SpellBook_SummonerData _data;

	#region [System] Unity
	protected override void OnDestroy()
	{
		this.Label_ClassName = null;
		this.Label_Exp = null;
		this.Slider_Exp = null;
		this.Label_NextSpellName = null;
		this.Tex_NextSpell = null;
		this.Label_CostGold = null;
		this.Label_CostDia = null;

		this._data = null;
		base.OnDestroy();
	}
	#endregion

	#region [Interface]
	public void OpenUpgradeInfo(UI_SpellBook_SummonerData data)
	{
		this._data = data;
		// Widgets are filled before activation, so the panel shows current values the moment it
		// appears.
		this.UpdateUpgradeInfo();
		this.SetActive(true);
	}

	public void CloseUpgradePanel()
	{
		this._data = null;
		this.SetActive(false);
	}

	/// <summary>
	/// The summoner data has already taken the new exp; the panel only shows it again.
	/// </summary>
	public void Recv_Rpy_Spell_Train()
	{
		if (this._data != null)
		{
			this.UpdateUpgradeInfo();
		}
	}
	#endregion

	#region [BTN]
	public void OnClickTrainGold()
	{
		this.SendTrain(TRY_TYPE_GOLD);
	}

	public void OnClickTrainDia()
	{
		this.SendTrain(TRY_TYPE_DIA);
	}
	#endregion

	private void SendTrain(byte byTryType)
	{
		// No request is sent while the panel has no data or the card UID is 0.
		if (this._data == null || this._data.nCurrSummonerCardUID == 0L)
		{
			return;
		}
		this._data.Send_Req_Spell_Train(byTryType);
	}

	/// <summary>
	/// Reads _data without a null check, so callers must set it first. Each widget is optional and
	/// is skipped when unassigned.
	/// </summary>
	private void UpdateUpgradeInfo()
	{
		if (this.Label_ClassName != null)
		{
			this.Label_ClassName.text = this._data.summonerClassName;
		}

		Info_Spell.Master_SummonExp infoExp = this._data.infoSummonExp;
		int iExp = this._data.iSummonTrainExp;
		if (infoExp != null)
		{
			// Exp is shown relative to the current band. With iStartExp 100, iEndExp 300 and iExp
			// 150, the label reads 50/200 and the slider reads 0.25.
			int iRange = infoExp.iEndExp - infoExp.iStartExp;
			if (this.Label_Exp != null)
			{
				this.Label_Exp.text = string.Format("{0}/{1}", iExp - infoExp.iStartExp, iRange);
			}
			if (this.Slider_Exp != null)
			{
				// A band of zero or negative width shows a full slider instead of dividing by
				// zero.
				this.Slider_Exp.value = (iRange > 0) ? (float)(iExp - infoExp.iStartExp) / iRange : 1f;
			}
			if (this.Label_CostGold != null)
			{
				Util.SetLabelTextAsSortOfMoney(this.Label_CostGold, infoExp.iGoldCost);
			}
			if (this.Label_CostDia != null)
			{
				Util.SetLabelTextAsSortOfMoney(this.Label_CostDia, infoExp.iCrystalCost);
			}
		}

		// With no next spell, the name label is emptied and the icon texture is removed.
		Info_Spell.Master_Spell nextSpell = this._data.infoNextOpenSpell;
		if (this.Label_NextSpellName != null)
		{
			this.Label_NextSpellName.text = (nextSpell == null) ? string.Empty : MonoSingleton<Info_Manager>.instance.String.GetString(nextSpell.strSpellName);
		}
		if (this.Tex_NextSpell != null)
		{
			if (nextSpell == null)
			{
				this.Tex_NextSpell.mainTexture = null;
			}
			else
			{
				IconUtil.SetSpellIcon(nextSpell, this.Tex_NextSpell);
			}
		}
	}
}
