/*
 * Fills one scroll cell for a spell card: its name, card image, skill icon and a description line.
 * Each of these is chosen by whether the player owns the spell, its evolution level and whether it
 * can be sealed. SetCardInfo works out the owned, seal and summon flags and stores them. onClicked
 * later uses the same flags to open the seal popup or the info popup through the book manager, or
 * a tooltip through the list.
 */
using UnityEngine;

// 광룡 목록에서 광룡 각인 팝업을 표시하기 위한 정보로 쓰이는 광룡 카드.
public class UI_SpellBook_Card : UIScrollCell
{
    [SerializeField] private UILabel Label_Name;
    [SerializeField] private SRCardObjectCreator _uiCard;
    [SerializeField] private SkillData _skill;
    [SerializeField] private UILabel Label_Description;
    [SerializeField] private Transform _tooltipPos;

    Info_Spell.Master_Spell _spellInfo;
    UI_SpellBook_Manager    _uiSpellBookMgr;
    UI_SpellBook_List       _uiSpellList;
    int  _iSpellPID;
    bool _bEnableSeal;
    bool _isOwnCard;

    protected override void OnDestroy()
    {
        Label_Name = null;
        _uiCard    = null;
        _skill.Clear();
        Label_Description = null;
        _tooltipPos = null;
        _spellInfo = null;
        _uiSpellBookMgr = null;
        _uiSpellList = null;

        base.OnDestroy();
    }

    public void SetCardInfo(Info_Spell.Master_Spell spellInfo, UI_SpellBook_Manager uiSpellBookMgr, UI_SpellBook_List spellList)
    {
        _spellInfo = spellInfo;
        _uiSpellBookMgr = uiSpellBookMgr;
        _uiSpellList = spellList;
        _iSpellPID = _spellInfo.iPID;

        _isOwnCard = _spellInfo.IsExistInMySpell();

        bool bEnableSummon = true;

        byte byEnhanceStatus  = 0;
        byte byEvolutionLevel = 1;

        if (_isOwnCard)
        {
            PlayerSpellInfo psi = _spellInfo.GetMySpellInfo();

            // An owned spell at evolution 0 or below counts as sealable and keeps enhance 0 and
            // evolution 1 for display; above 0 the card shows the player's own enhance and
            // evolution and an empty description.
            if (psi.byEvolution <= 0)
            {
                _bEnableSeal = true;
            }
            else
            {
                _bEnableSeal = false;
                byEnhanceStatus  = psi.byEnhance;
                byEvolutionLevel = psi.byEvolution;

                Label_Description.text = string.Empty;
            }
        }
        else
        {
            // 소환 대상을 보유하고 있지 않을 경우엔 카드 각인이 가능한지 조사한다. (광룡 및 소환사의 레벨)
            // 잠금 상태일 땐 정해진 소환사 카드만 갖고 있으면 잠금 해제가 가능하다.
            _bEnableSeal = _spellInfo.CheckSeal();

            // 각인 관계없이 등급이 잠겨 있는 상태일 땐 무조건 각인이 가능하지만, 하단에 완료 조건을 표시한다.
            if (!_bEnableSeal)
            {
                // 소환 불가능
                bEnableSummon = false;

                // 하단 텍스트 설정. (각인하기 위한 소환사)
                string strCharGradeName = MonoSingleton<Info_Manager>.instance.Char.GetSummonerClassName(_spellInfo.iNeedSummonerPID, _spellInfo.eNeedSummonGrade);
                string strCharName      = MonoSingleton<Info_Manager>.instance.Char.GetCharName(_spellInfo.iNeedSummonerPID);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                // The localized format gets the class name, the required level and the character
                // name as arguments 0, 1 and 2.
                sb.AppendFormat(MonoSingleton<Info_Manager>.instance.String.GetString("SpellInprintDesc1"),
                    strCharGradeName, _spellInfo.iNeedLevel, strCharName);

                Label_Description.text = sb.ToString();
            }
        }
        // Each path either writes Label_Description above or gets the Spell27 text below, so no
        // card keeps an earlier description; the name is drawn as enabled when the spell is owned
        // or summonable.
        IconUtil.SetCardName(Label_Name, _spellInfo.strSpiritName, byEnhanceStatus, _isOwnCard || bEnableSummon);

        if (!bEnableSummon)
        {
            // Unsummonable cards get a gray name with no label effect, on top of the IconUtil
            // styling.
            Label_Name.color = Color.gray;
            Label_Name.effectStyle = UILabel.Effect.None;
        }

        // 카드 설정.
        if (_uiCard != null)
            _uiCard.SetCardData(SRCardObject.ECARD_TYPE.SPELL, _iSpellPID, 0, byEnhanceStatus, byEvolutionLevel, bEnableSummon);

        // 기력 각인 가능 시 문구 바꾸기.
        if (_bEnableSeal)
            Label_Description.text = MonoSingleton<Info_Manager>.instance.String.GetString("Spell27");

        // The skill counts as sealed only for an owned spell that is not sealable, which means one
        // with evolution above 0.
        _skill.SetData(_spellInfo, _isOwnCard && !_bEnableSeal);
    }

	/// <summary>
	/// Seal availability wins over ownership, so an owned spell at evolution 0 opens the seal
	/// popup, not the info popup.
	/// </summary>
	protected override void onClicked()
	{
		// 각인 가능 여부는 서버에서 처리되므로 클라이언트로 검사할 필요 없음.
		if (_bEnableSeal)
		{
			_uiSpellBookMgr.OpenSpellSealPop(_spellInfo);
		}
		else
		{
			if (_isOwnCard)
			{
				_uiSpellBookMgr.OpenSpellInfoPop(_spellInfo);
			}
			else
			{
				_uiSpellList.OpenSpellTooltip(_tooltipPos, _spellInfo);
			}
		}
	}

    /// <summary>
    /// Held in the _skill field, and SetData and Clear are called on that field itself, so the
    /// lazily made texSkillColorScaled persists between calls.
    /// </summary>
    [System.Serializable]
    private struct SkillData
    {
        [SerializeField] private UILabel Label_SkillNameTitle;
        [SerializeField] private UILabel Label_SkillName;
        [SerializeField] private UITexture Tex_Skill;
        [SerializeField] private GameObject Frame_Def;
        [SerializeField] private GameObject Frame_Sealed;

        private UITextureColorScaled texSkillColorScaled;

        public void Clear()
        {
            Label_SkillNameTitle = null;
            Label_SkillName      = null;
            Tex_Skill           = null;
            Frame_Def = null;
            Frame_Sealed = null;
            
            if (texSkillColorScaled != null)
            {
                texSkillColorScaled.Clear();
                texSkillColorScaled = null;
            }
        }

        /// <summary>
        /// 스킬 데이터 설정.
        /// </summary>
        public void SetData(Info_Spell.Master_Spell si, bool bSkillSealed)
        {
            // Created around Tex_Skill on the first SetData and reused after that; Clear releases
            // it.
            if (texSkillColorScaled == null)
                texSkillColorScaled = new UITextureColorScaled(Tex_Skill);

            // 스킬 아이콘 설정.
            texSkillColorScaled.SetSpellIcon(si);
            texSkillColorScaled.SetActiveColored(bSkillSealed); // 보유한 스킬이 각인되지 않았을 경우에는 흑백 표시.

            Label_SkillName.text = MonoSingleton<Info_Manager>.instance.String.GetString(si.strSpellName);

            // Sealed skills show the sealed frame and white labels; otherwise the default frame
            // and labels at 35% gray.
            Frame_Def.SetActive(!bSkillSealed);
            Frame_Sealed.SetActive(bSkillSealed);

            Color col = bSkillSealed ? Color.white : new Color(.35f, .35f, .35f, 1f);
            Label_SkillNameTitle.color = col;
            Label_SkillName.color      = col;
        }
    }
}
