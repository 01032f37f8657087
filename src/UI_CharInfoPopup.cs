/*
 * Fills the character info popup from one of three sources: master data by PID, an owned card by
 * UID, or a character shown as a stage monster. Each path fills the name, level label, card
 * object, ability tooltip and a summary line built by GetCharInfo. A failed PID or UID lookup
 * closes the popup, while the PID form of SetMonsterInfo does nothing on a failed lookup. The data
 * setters leave the popup hidden (Awake hides it), so a SetPosition variant must be called
 * afterwards to place and show it.
 */
using UnityEngine;
using System.Text;

/// <summary>
/// 캐릭터 정보 팝업(PID 기준)
/// </summary>
public class UI_CharInfoPopup : PopupBase
{
	[SerializeField]		private Transform		trRoot = null;
	[SerializeField]		private UILabel			Label_Name = null;
	[SerializeField]		private UILabel			Label_Level = null;
	[SerializeField]		private UILabel			Label_Info = null;
	[SerializeField]		private UILabel			Label_Ability = null;
	[SerializeField]		private SRCardObjectCreator cardObject = null;

	protected void Awake()
	{
		// Starts hidden so the popup only appears once a SetPosition call activates it.
		SetActive(false);
	}

	protected override void OnDestroy()
	{
		trRoot = null;
		Label_Name = null;
		Label_Level = null;
		Label_Info = null;
		Label_Ability = null;

		base.OnDestroy();
	}

	public void SetCharInfo(int iPID)
	{
		Info_Char.Master_Char	sCharInfo = null;
		if(Info_Manager.instance.Char.TryGetCharData(iPID, out sCharInfo))
		{
			// 캐릭터 이름
			Info_Manager.instance.String.SetLabel(Label_Name, sCharInfo.Name);
			// A PID-only view has no owned card, so it shows level 1, enhance 0 and the first
			// evolution from the master data.
			Label_Level.text = Info_String.FormatLevelString(1);

			cardObject.SetCardData(SRCardObject.ECARD_TYPE.INFO, iPID, 1, 0, sCharInfo.byFirstEvolution);

			// ability
			if (sCharInfo.AbilitySkillPID > 0)
				Label_Ability.text = Info_Manager.instance.Skill.GetSkillTooltip(sCharInfo.AbilitySkillPID);
			else
				Label_Ability.text = string.Empty;

			Label_Info.text = GetCharInfo(ref sCharInfo);
		}
		else
		{
			// A PID with no character data goes through ClosePopup, which also drops the popup
			// from the manager's call stack if it is there.
			ClosePopup();
		}
    }

	public void SetCardInfo(long _UID)
	{
		var sCardData = Info_Manager.instance.Card.GetMyCard(_UID);
		if(sCardData != null)
		{
			// An owned card supplies its own level, enhance and evolution instead of defaults, and
			// its master record supplies the name, ability and summary.
			var sCharInfo = sCardData.charMasterRef;
			int	iLevel = sCardData.iLevel;

			// 캐릭터 이름
			Info_Manager.instance.String.SetLabel(Label_Name, sCharInfo.Name);
			Label_Level.text = Info_String.FormatLevelString(iLevel);

			cardObject.SetCardData(SRCardObject.ECARD_TYPE.INFO, sCardData.iCard_PID, iLevel, sCardData.byEnhance, sCardData.byEvolution);

			// ability
			if (sCharInfo.AbilitySkillPID > 0)
				Label_Ability.text = Info_Manager.instance.Skill.GetSkillTooltip(sCharInfo.AbilitySkillPID);
			else
				Label_Ability.text = string.Empty;

			Label_Info.text = GetCharInfo(ref sCharInfo);
		}
		else
		{
			ClosePopup();
		}
    }

    /// <summary>
    /// Stage 정보를 이용 해당 스테이지 몬스터 정보 보기
    /// </summary>
    /// <param name="charPID"></param>
    /// <param name="stageInfo"></param>
    public void SetMonsterInfo(int charPID, Info_Map.Master_Stage stageInfo)
    {
		Info_Char.Master_Char charMasterRef;
		// If the PID is unknown nothing is changed, so any earlier contents and visibility stay as
		// they were.
		if( Info_Manager.instance.Char.TryGetCharData(charPID, out charMasterRef) )
		{
			SetMonsterInfo(charMasterRef, stageInfo);
        }
    }

    /// <summary>
    ///  Char object를 이용 표시
    /// </summary>
    /// <param name="sCharInfo"></param>
    /// <param name="stageInfo"></param>
    public void SetMonsterInfo(Info_Char.Master_Char sCharInfo, Info_Map.Master_Stage stageInfo)
    {
		// Only sCharInfo is checked; stageInfo and its Monster must be non-null.
		if (sCharInfo != null)
		{
			// Level, enhance and evolution come from the stage's monster entry, not from the
			// character master data.
			byte byEvo = stageInfo.Monster.byEvolution;
			byte byEnhance = stageInfo.Monster.byEnhance;
			int iLevel = stageInfo.Monster.iLevel;

			// 캐릭터 이름
			Info_Manager.instance.String.SetLabel(Label_Name, sCharInfo.Name);
			Label_Level.text = Info_String.FormatLevelString(iLevel);

			cardObject.SetCardData(SRCardObject.ECARD_TYPE.INFO, sCharInfo.PID, iLevel, byEnhance, byEvo);

			// ability
			if (sCharInfo.AbilitySkillPID > 0)
				Label_Ability.text = Info_Manager.instance.Skill.GetSkillTooltip(sCharInfo.AbilitySkillPID);
			else
				Label_Ability.text = string.Empty;
			

			Label_Info.text = GetCharInfo(ref sCharInfo);
		}
    }

    // 캐릭터 상세 정보
    private string GetCharInfo(ref Info_Char.Master_Char sInfo)
	{
		// Builds a comma-separated line of tribe, class, position and attack type, in that order,
		// with the attack type last and no trailing comma.
		Info_String	infoString = Info_Manager.instance.String;

		StringBuilder sbInfo = new StringBuilder();
		
		// tribe
		sbInfo.Append( string.Format("{0}, ", infoString.GetTribeString(sInfo.CardType.TribeType)) );
        // class

        string stringInfo = infoString.GetClassString(sInfo.CardType.JobClassType);

        // The class part is skipped when its string is null or empty, so the line becomes tribe,
        // position, attack type.
        if(stringInfo != null && stringInfo.Length > 0 )
			sbInfo.Append( string.Format("{0}, ", infoString.GetClassString(sInfo.CardType.JobClassType)) );

		// 정/후/진
		string sPosition = string.Empty;
		// Position picks one of three strings by range: below 20000 uses "Popup54", 20000 to 29999
		// uses "Popup55", and 30000 or more uses "Popup56"; for example, 25000 gives "Popup55".
		if (sInfo.Position < 20000)
			sPosition = string.Format("{0}, ", infoString.GetString("Popup54"));
		else if (sInfo.Position < 30000)
			sPosition = string.Format("{0}, ", infoString.GetString("Popup55"));
		else
			sPosition = string.Format("{0}, ", infoString.GetString("Popup56"));

		sbInfo.Append(sPosition);

		sbInfo.Append(infoString.GetAtkTypeString(sInfo.AtkType));

		return sbInfo.ToString();
	}

	/// <summary>
	/// 카드 정보 팝업오픈(기본형태)
	/// </summary>
	public void SetPosition()
	{
		// Resets scale and local position so the popup opens centred on its parent, then shows it.
		trRoot.localScale = Vector3.one;
		trRoot.localPosition = Vector3.zero;
		SetActive(true);
	}
	
	// 월드 포지션 조정
	public void SetPosition_World(Vector3 vec_Pos)
	{
		trRoot.position = vec_Pos;
		SetActive(true);
	}
	
	// 월드포지션 + Padding
	public void SetPosition_World(Vector3 vec_Pos, Vector3 vec_Padding)
	{
		// The world position is set first and the padding is then added in local space, so the
		// padding is measured in the parent's units.
		trRoot.position = vec_Pos;
		trRoot.localPosition += vec_Padding;
		SetActive(true);
	}

	/// <summary>
	/// Popup Close
	/// </summary>
	public override void ClosePopup()
	{
		// Adds nothing to the base close: the popup leaves the call stack and is hidden.
		base.ClosePopup();
	}
}
