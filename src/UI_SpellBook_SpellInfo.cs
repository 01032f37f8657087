/*
 * Shows the details panel for one owned spell: its spirit name, card image, skill and unlock
 * descriptions, and two action buttons for enhancement and evolution. OpenSpellInfo resolves the
 * player's copy of a master spell. If one exists, it activates the panel and calls
 * RefreshSpellInfo, which pushes that same PlayerSpellInfo into the card, the SkillData struct and
 * both button objects. The evolution button's SetData leaves its cost, max flag and effect flag on
 * the object, and OnEvolution reads those flags later, so a refresh must come before the button is
 * pressed. Evolution is confirmed in a message box and sent to the server; the reply handler plays
 * an effect, opens a result popup and refreshes.
 */
using UnityEngine;
using System.Collections.Generic;
using BrivaFen;

public class UI_SpellBook_SpellInfo : CachingMonoBehaviour
{
	// CachingMonoBehaviour abstract method
	#region [Required] Frequently Accessed UI Object
	[SerializeField] private UILabel Label_SpiritName;
	[SerializeField] private SRCardObjectCreator _uiCard;
	#endregion
	#region [Option] Custom Class
	[SerializeField] private EvolutionButtonData _btnEvolution = new EvolutionButtonData();
	[SerializeField] private EnhanceButtonData _btnEnhance = new EnhanceButtonData();
	#endregion
	[SerializeField] private SkillData _uiSkill;

	// Variables
	private PlayerSpellInfo _mySpellInfo;
	/// <summary>
	/// Enhance panel handed in by the caller; OnEnhance skips opening it when this is null.
	/// </summary>
	private UI_SpellBook_Enhance _uiSpellEnhance;

	#region [System] Unity
	// CachingMonoBehaviour abstract method
	protected override void OnDestroy()
	{
		this.Label_SpiritName = null;
		this._uiCard = null;

		if (this._btnEvolution != null)
		{
			this._btnEvolution.Clear();
			this._btnEvolution = null;
		}

		if (this._btnEnhance != null)
		{
			this._btnEnhance.Clear();
			this._btnEnhance = null;
		}

		// _uiSkill is a struct field, so it cannot be null, and Clear runs on the stored value
		// itself, dropping its label and texture references.
		this._uiSkill.Clear();

		this._mySpellInfo = null;
		this._uiSpellEnhance = null;

		base.OnDestroy();
	}
	#endregion

	#region [Interface]
	public void OpenSpellInfo(Info_Spell.Master_Spell spellInfo, UI_SpellBook_Enhance uiSpellEnhance)
	{
		this._uiSpellEnhance = uiSpellEnhance;

		// When the player does not own this spell the result is null, so the panel is neither
		// activated nor refreshed, and later refreshes do nothing.
		this._mySpellInfo = spellInfo.GetMySpellInfo();

		if (this._mySpellInfo != null)
		{
			this.SetActive(true);
			this.RefreshSpellInfo();
		}
	}
	public void CloseSpellInfo()
	{
		this.SetActive(false);
	}

	public void RefreshSpellInfo()
	{
		// This guard keeps a refresh after a failed OpenSpellInfo from touching the widgets.
		if (this._mySpellInfo != null)
		{
			IconUtil.SetCardName(this.Label_SpiritName, this._mySpellInfo.GetSpiritNameKey(), this._mySpellInfo.byEnhance);

			// 이미지
			this._uiCard.SetCardData(SRCardObject.ECARD_TYPE.SUMMONER, this._mySpellInfo.iSpell_PID, 0, this._mySpellInfo.byEnhance, this._mySpellInfo.byEvolution);

			// 스킬 정보
			this._uiSkill.SetSpellInfo(this._mySpellInfo);
			// 진화 버튼
			this._btnEvolution.SetData(this._mySpellInfo);
			// 강화 버튼
			this._btnEnhance.SetData(this._mySpellInfo);
		}
	}
	#endregion

	#region [Private Method]
	// 소환 등급 상승시에 혼인 각인 이펙트
	private void OpenEvolveEffect(int iSpellPID)
	{
		// PlayEvolutionEfx returns false when no effect object is assigned; the popup is then
		// opened at once instead of from the effect's end callback, so it appears in either case.
		if (this._btnEvolution.PlayEvolutionEfx(iSpellPID, this.OnCloseEvolveEffect) == false)
		{
			this.OnCloseEvolveEffect();
		}
	}
	private void OnCloseEvolveEffect()
	{
		// Passes the same PlayerSpellInfo object the panel shows.
		MonoSingleton<UI_PopupManager>.instance.Popup_LevelUp.OpenSpellEvolutionPopup(this._mySpellInfo);
	}
	#endregion

	#region [UGUI Callback]
	/// <summary>
	/// Requires a spell opened by OpenSpellInfo, since it reads _mySpellInfo directly.
	/// </summary>
	public void OnEnhance()
	{
		// At full enhancement only the Toast48 toast is shown; otherwise the enhance panel is
		// opened for this spell's PID.
		if (Def.ValCheck.IsSpellFullEnhance(this._mySpellInfo.byEnhance) == true)
		{
			// Cannot enhance anymore (include shortcut)
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast48");
			return;
		}
		else
		{
			if (this._uiSpellEnhance != null)
			{
				// Open Enhance
				this._uiSpellEnhance.OpenEnhance(this._mySpellInfo.iSpell_PID);
			}
		}
	}
	/// <summary>
	/// Both checks below use state left by the last EvolutionButtonData.SetData: bMaxEvolution and
	/// evolCost from GetEvolutionCost, and bEfxActive, which is true only when another evolution is
	/// allowed and enough stones are held.
	/// </summary>
	public void OnEvolution()
	{
		// Check Item(SpellStone)
		if (this._btnEvolution.bMaxEvolution == true || this._btnEvolution.evolCost == null)
		{
			// Cannot evolution anymore
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast50");
			return;
		}

		if (this._btnEvolution.bEfxActive == false)
		{
			// Insufficient item
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Toast51");
			return;
		}

		// Open MsgBox
		int iNeedGold = this._btnEvolution.evolCost.iGold;
		string strCost = Util.ConvNumberToStringWithComma(iNeedGold);
		// The message body is the Popup46 string, a line break, the cost formatted by
		// Util.ConvNumberToStringWithComma, and the Item_Name2 string.
		string strBody = string.Format("{0}\n{1}{2}",
			MonoSingleton<Info_Manager>.instance.String.GetString("Popup46"),
			strCost,
			MonoSingleton<Info_Manager>.instance.String.GetString("Item_Name2")
			);

		MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenBoxMsg(UI_MsgBoxManager.EBOX_TYPE.YES_NO, strBody,
			funcMsgEvent: delegate
			{
				// Gold is checked only after the player confirms; with too little, the buy-gold
				// popup opens and no request is sent.
				if (MonoSingleton<Info_Manager>.instance.User.sUser.Gold < iNeedGold)
				{
					MonoSingleton<UI_PopupManager>.instance.OpenBuyGold(UI_MsgBoxManager.EBOX_TYPE.YES_NO, null);
					return;
				}

				// The request uses the spell's UID, not its PID; the result arrives through
				// Recv_Rpy_Spell_Evolution.
				Singleton<NetManager_GS>.instance.Send_Req_Spell_Evolution(this._mySpellInfo.lSpell_UID);
			});
	}
	#endregion

	#region [Recv Packet]
	/// <summary>
	/// Server reply for an evolution request. It starts the effect first and then refreshes, so the
	/// button and skill widgets update while the effect plays and the result popup opens only when
	/// it ends.
	/// </summary>
	public void Recv_Rpy_Spell_Evolution(int iSpell_PID)
	{
		// Open Evolve Effect
		this.OpenEvolveEffect(iSpell_PID);
		// Refresh Spell Info
		this.RefreshSpellInfo();
	}
	#endregion


	#region Custom Data Class
	/// <summary>
	/// Shared part of the two action buttons: a sprite whose name marks the state, and a list of
	/// effect objects switched on together with bEfxActive.
	/// </summary>
	[System.Serializable]
	abstract class ButtonData
	{
		public Transform trans;
		public UISprite uiSprite;
		public List<GameObject> lstBtnEfx;
		/// <summary>
		/// NonSerialized, so Unity does not store it; it starts false and is changed only through
		/// SetEfxActive.
		/// </summary>
		[System.NonSerialized] public bool bEfxActive = false;

		// Interface
		public abstract void SetData(PlayerSpellInfo mySpellInfo);

		#region [System]
		public virtual void Clear()
		{
			this.trans = null;
			this.uiSprite = null;
			Util.ListDeleteAll(this.lstBtnEfx);
			this.lstBtnEfx = null;
		}
		#endregion

		/// <summary>
		/// Keeps the flag and the effect objects in step; a null list only updates the flag.
		/// </summary>
		protected void SetEfxActive(bool bActive)
		{
			this.bEfxActive = bActive;

			if (this.lstBtnEfx != null)
			{
				foreach (GameObject goEfx in this.lstBtnEfx)
				{
					goEfx.gameObject.SetActive(bActive);
				}
			}
		}
	}
	/// <summary>
	/// Evolution button: star count, stone progress bar, stone icon and name, glow, and the
	/// evolution effect played after a successful request.
	/// </summary>
	[System.Serializable]
	class EvolutionButtonData : ButtonData
	{
		[SerializeField] private GameObject goStarsRoot;
		[SerializeField] private UILabel Label_SpiritStoneQty;
		[SerializeField] private UIProgressBar Bar_Spiritstone;
		[SerializeField] private UISprite Sprite_Bar;
		[SerializeField] private GameObject StoneFrame;
		[SerializeField] private UITexture Tex_Stone;
		[SerializeField] private UILabel Label_StoneName;
		[SerializeField] private UI_SpellEffect efxSpellEvolution;

		/// <summary>
		/// Filled by SetData through GetEvolutionCost; null when no cost entry exists, which
		/// OnEvolution treats like maximum evolution.
		/// </summary>
		[System.NonSerialized] public Info_Spell.SpellEvolutionCost evolCost;
		[System.NonSerialized] public bool bMaxEvolution;

		#region [System]
		public override void Clear()
		{
			this.goStarsRoot = null;
			this.Label_SpiritStoneQty = null;
			this.Bar_Spiritstone = null;
			this.Sprite_Bar = null;
			this.StoneFrame = null;
			this.Tex_Stone = null;
			this.Label_StoneName = null;
			this.efxSpellEvolution = null;

			base.Clear();
		}
		#endregion

		#region [Interface]
		public override void SetData(PlayerSpellInfo mySpellInfo)
		{
			// 별 갯수 표시
			IconUtil.SetSpiritEvolution(this.goStarsRoot.transform, mySpellInfo.byEvolution);

			bool bActiveEfx = false;

			Info_Item.Master_Item masterItem = null;
			Color colBar = Color.white;

			// GetEvolutionCost reports the maximum-evolution case through its return value and the
			// next cost through the out parameter, giving three branches: maximum, a cost, or
			// neither.
			this.bMaxEvolution = mySpellInfo.GetEvolutionCost(out this.evolCost);

			if (this.bMaxEvolution == true)
			{
				// 최대 등급
				this.Label_SpiritStoneQty.text = "MAX";
				this.Bar_Spiritstone.value = 1f;
			}
			else if (this.evolCost != null)
			{
				int iHave = 0;
				int iNeed = this.evolCost.iSpritStoneQty;

				// When the stone is held, the item comes from the owned items together with its
				// quantity; otherwise the master table supplies the icon and name, and the held
				// count stays 0.
				Info_Item.HaveItemInfo haveItem = MonoSingleton<Info_Manager>.instance.Item.FindHaveItem(this.evolCost.iSpritStonePID);
				if (haveItem != null)
				{
					masterItem = haveItem.masterRef;
					iHave = haveItem.Qty;
				}
				else
				{
					MonoSingleton<Info_Manager>.instance.Item.TryGetItem(this.evolCost.iSpritStonePID, out masterItem);
				}

				// For example, 3 stones held of 10 needed shows 3/10 and a bar value of 0.3.
				this.Label_SpiritStoneQty.text = string.Format("{0}/{1}", iHave, iNeed);
				this.Bar_Spiritstone.value = (float)iHave / (float)iNeed;

				// Bar color is set only for evolution levels 1 to 4; other levels, and the max and
				// no-cost branches, keep white.
				switch (mySpellInfo.byEvolution)
				{
					case 1:
					case 2:
						colBar = new Color32(20, 188, 115, 255);
						break;
					case 3:
					case 4:
						colBar = new Color32(76, 118, 255, 255);
						break;
				}

				// The glow needs both room for another evolution and enough stones; this flag
				// later decides whether OnEvolution goes on or shows Toast51.
				bActiveEfx = (Def.ValCheck.IsEnableEvolutionMore(mySpellInfo.byEvolution)) && (iHave >= iNeed);
			}
			else
			{
				this.Label_SpiritStoneQty.text = string.Empty;
				this.Bar_Spiritstone.value = 0f;
			}

			this.Sprite_Bar.color = colBar;


			// The stone frame is shown only when a stone item was resolved; in the max branch
			// masterItem stays null, so the frame is hidden.
			if (masterItem != null)
			{
				this.StoneFrame.SetActive(true);
				this.Tex_Stone.mainTexture = IconUtil.LoadItemTexture(masterItem.IconName);
				this.Label_StoneName.text = MonoSingleton<Info_Manager>.instance.String.GetString(masterItem.Name);
			}
			else
			{
				this.StoneFrame.SetActive(false);
				this.Tex_Stone.mainTexture = null;
				this.Label_StoneName.text = string.Empty;
			}

			this.SetEfxActive(bActiveEfx);
			// The sprite swaps between the evolution icon and the plain button icon to match the
			// glow.
			this.uiSprite.spriteName = (bActiveEfx == true) ? "icon_unit_evolution" : "icon_unit_button_01";
		}
		#endregion

		/// <summary>
		/// Returns whether the effect was started; when true, func has been handed to the effect as
		/// its end callback, so the caller must not call it itself.
		/// </summary>
		public bool PlayEvolutionEfx(int iSpellPID, UI_SpellEffect.FuncOnEfxPlayDone func)
		{
			if (this.efxSpellEvolution == null)
			{
				return false;
			}
			this.efxSpellEvolution.Play(iSpellPID, endCallback: func, bOnce: true);
			return true;
		}
	}
	/// <summary>
	/// Enhance button: plain sprite and no glow at full enhancement; otherwise the enhance sprite,
	/// with the glow depending on the master row for the next enhance level.
	/// </summary>
	[System.Serializable]
	class EnhanceButtonData : ButtonData
	{
		#region [Interface]
		public override void SetData(PlayerSpellInfo mySpellInfo)
		{
			if (Def.ValCheck.IsSpellFullEnhance(mySpellInfo.byEnhance) == true)
			{
				// 최대 레벨
				this.uiSprite.spriteName = "icon_unit_button_01";
				this.SetEfxActive(false);
			}
			else
			{
				// 강화 가능
				this.uiSprite.spriteName = "icon_unit_Enhance";

				bool bOpenEnhanceButton = true;

				// Check Spell Enhance Lock
				Info_Spell.Master_SpellEnhance masterEnhance;
				// Looks up the row for byEnhance + 1, so enhance 4 checks row 5. With no row found
				// the glow stays on; with a row it follows IsItemOn.
				if (MonoSingleton<Info_Manager>.instance.Spell.TryGetMaster_SpellEnhance((byte)(mySpellInfo.byEnhance + 1), out masterEnhance) == true)
				{
					bOpenEnhanceButton = masterEnhance.IsItemOn();
				}

				this.SetEfxActive(bOpenEnhanceButton);
			}
		}
		#endregion
	}

	/// <summary>
	/// Holds the skill icon and three label pairs; as a value type it is changed in place through
	/// the owning field.
	/// </summary>
	[System.Serializable]
	struct SkillData
	{
		// Interface
		public UITexture Tex_Icon;
		public LabelData Lable_Skill;
		public LabelData Lable_Prop1;
		public LabelData Lable_Prop2;

		#region [System]
		public void Clear()
		{
			this.Tex_Icon = null;
			this.Lable_Skill.Clear();
			this.Lable_Prop1.Clear();
			this.Lable_Prop2.Clear();
		}
		#endregion

		/// <summary>
		/// Fills the main skill from skillMasterInfo, or empty placeholders when that is null, then
		/// the two unlock lines for evolutions 3 and 5.
		/// </summary>
		public void SetSpellInfo(PlayerSpellInfo mySpellInfo)
		{
			// 현재 진화단계
			byte byEvolution = mySpellInfo.byEvolution;
			Info_Skill.Master_Skill masterSkill = mySpellInfo.skillMasterInfo;
			if (masterSkill != null)
			{
				// 스킬 아이콘
				IconUtil.SetSkillIcon(this.Tex_Icon, masterSkill.strIconName);

				// 스킬 이름
				this.Lable_Skill.lblName.text = masterSkill.GetSkillName();

				// 스킬 툴팁
				this.Lable_Skill.lblDesc.text = mySpellInfo.GetSpellDesc();
			}
			else
			{
				IconUtil.SetEmptySkillData(this.Lable_Skill.lblName, this.Tex_Icon);
				this.Lable_Skill.lblDesc.text = string.Empty;
			}

			// Two description colors, one for unlocked lines and one for locked; they are passed
			// by ref to SetLabel, which only reads them.
			Color colEnableEvalution = new Color(1f, 0.945f, 0.467f);
			Color colDisableEvalution = new Color(0.6f, 0.572f, 0.482f);

			// 스킬1 해금 스탯
			string strProp1Top = MonoSingleton<Info_Manager>.instance.String.GetString("Spell23");
			string strProp1Bot = MonoSingleton<Info_Manager>.instance.String.GetString("Spell25");
			// This line unlocks at evolution 3 or higher, so a spell at evolution 4 shows it as
			// unlocked and the next line, which needs 5, as locked.
			this.Lable_Prop1.SetLabel(mySpellInfo.GetSkillPID(3), (byEvolution >= 3), strProp1Top, strProp1Bot, ref colEnableEvalution, ref colDisableEvalution);

			// 스킬2 해금 스탯
			string strProp2Top = MonoSingleton<Info_Manager>.instance.String.GetString("Spell24");
			string strProp2Bot = MonoSingleton<Info_Manager>.instance.String.GetString("Spell26");
			this.Lable_Prop2.SetLabel(mySpellInfo.GetSkillPID(5), (byEvolution >= 5), strProp2Top, strProp2Bot, ref colEnableEvalution, ref colDisableEvalution);
		}

		/// <summary>
		/// Name and description label pair; SetLabel always sets the description to the skill text
		/// and styles both labels by lock state.
		/// </summary>
		[System.Serializable]
		public struct LabelData
		{
			public UILabel lblName;
			public UILabel lblDesc;

			public void Clear()
			{
				this.lblName = null;
				this.lblDesc = null;
			}

			public void SetLabel(int iSkillPID, bool bOverEvolution, string strTitleMain, string strTitleSub,
				ref Color colEnable, ref Color colDisable)
			{
				this.lblDesc.text = MonoSingleton<Info_Manager>.instance.Skill.GetSpellSkillDesc(iSkillPID);
				if (bOverEvolution == true)
				{
					// [RRGGBB]...[-] is NGUI color markup, so only the subtitle is tinted.
					// Unlocked and locked use different tints, and the description gets a shadow
					// only when unlocked.
					this.lblName.text = string.Format("{0} [90F032]{1}[-]", strTitleMain, strTitleSub);
					this.lblDesc.color = colEnable;
					this.lblDesc.effectStyle = UILabel.Effect.Shadow;
				}
				else
				{
					this.lblName.text = string.Format("{0} [BE4217]{1}[-]", strTitleMain, strTitleSub);
					this.lblDesc.color = colDisable;
					this.lblDesc.effectStyle = UILabel.Effect.None;
				}
			}
		}
	}
	#endregion
}
