/*
 * Shows a skill tooltip at a given anchor and fills its description label. For an owned card, the
 * label joins the skill description with a stat summary built from master skill data and the
 * card's final stats; otherwise it shows the skill's stored tooltip text. GetSkillStat assembles
 * that summary in fixed blocks: damage, shield, extinction or random damage, heal, then buffs. It
 * uses a one-based skill level and calls the two recovery methods for heals. Init must run first:
 * it calls the onInit hook and hides the object. Subclasses add behaviour through onInit and
 * through onOpen, which runs after position and text are set.
 */
using UnityEngine;
using System.Text;

public class UI_Unit_SkillTooltipBase : UI_TooltipBase
{
	/// <summary>
	/// Optional anchor that gets moved; when it is unassigned, the tooltip's own cached transform
	/// is moved instead.
	/// </summary>
	[SerializeField] private Transform _rootToolTip;

	[SerializeField] private UILabel Label_Description;

	public bool isOpen => activeSelf;

	virtual protected void onInit() {}

	public void Init()
	{
		onInit();

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		_rootToolTip = null;
		Label_Description = null;
		base.OnDestroy();
	}

	virtual protected void onOpen(UI_Unit_CardInfoData.SkillData skillData) {}

	/// <summary>
	/// The object is activated before it is moved and filled, so onOpen in subclasses always sees a
	/// visible, positioned tooltip with its final text.
	/// </summary>
	public void OpenSkillToolTip(UI_Unit_CardInfoData cardData, UI_Unit_CardInfoData.SkillData skillData, Transform trPos)
	{
		SetActive(true);

		if (_rootToolTip != null)
		{
			_rootToolTip.position = trPos.position;	
		}
		else
		{
			cachingTR.position = trPos.position;
		}

		if (cardData.bHaveCard)
		{
			StringBuilder strBuild = new StringBuilder();
			// Description and stat summary are split by a newline; the summary can be empty,
			// leaving only the description and the break.
			strBuild.AppendFormat("{0} \n {1}", skillData.GetSkillDesc(), GetSkillStat(skillData, cardData));
			Label_Description.text = strBuild.ToString();
		}
		else
		{
			Label_Description.text = skillData.strTooltip;
		}

		onOpen(skillData);
	}

	private string GetSkillStat(UI_Unit_CardInfoData.SkillData skillData, UI_Unit_CardInfoData cardData)
	{
		// The stored level is zero-based, so even level 0 adds one step of per-level growth; a
		// stored 2 becomes 3 in every formula below.
		int iSkillLevel = skillData.iSkillLevel + 1;
		Info_Skill.Master_Skill skillInfo = skillData.masterSkillInfo;

		StringBuilder strBuild = new StringBuilder();

		if (skillData.fSkillDamage > 0)
		{
			string strName = MonoSingleton<Info_Manager>.instance.String.GetString("Stat48");
			strBuild.AppendFormat("({0} : {1})", strName, skillData.fSkillDamage);
		}

		if (skillInfo.iDefensiveMatrixHP > 0)
		{
			int iShieldVal = skillInfo.iDefensiveMatrixHP;
			float fAddVal = skillInfo.sShield_SkillLevel_Value.nValPlus;
			float fPer = skillInfo.sShield_SkillLevel_Value.fValPer;
			// Example: base 100, nValPlus 20, fValPer 0.5 and stored level 2 (used as 3) give 100
			// + 20 × 3 × 0.5 = 130.
			float fShieldHpMax = iShieldVal + (fAddVal * iSkillLevel * fPer);
			string strName = MonoSingleton<Info_Manager>.instance.String.GetString("Stat63");
			strBuild.AppendFormat("({0} : {1})", strName, fShieldHpMax);
		}

		// Both damage-type branches return at once, so heal and buff text is never added for these
		// types; damage and shield text already appended is kept.
		if (skillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_EXTINCTION)
		{
			float fRate = skillInfo.fHPDamageValueRate;
			float fAddLevelRate = skillInfo.fHPDamageValue_SkillLevel;
			// Example: rate 10, per-level 2 and level 3 give 10 + 6 = 16, shown as a percent.
			float fResult = fRate + (fAddLevelRate * iSkillLevel);

			string strName1 = MonoSingleton<Info_Manager>.instance.String.GetString("Stat64");
			string strName2 = MonoSingleton<Info_Manager>.instance.String.GetString("Stat65");
			string strName3 = MonoSingleton<Info_Manager>.instance.String.GetString("Stat66");

			strBuild.AppendFormat("({0} : {1} {2}% {3})", strName1, strName2, fResult, strName3);
			return strBuild.ToString();
		}
		else if (skillInfo.eSkillBaseType == Info_Skill.eSKILL_BASE_TYPE.SKILL_RANDOM_DAMAGE)
		{
			float fMinRate = skillInfo.fHPDamageValueRate;
			float fAddLevelRate = skillInfo.fHPDamageValue_SkillLevel;
			float fMaxRate = fMinRate + (fAddLevelRate * iSkillLevel);

			string strName1 = MonoSingleton<Info_Manager>.instance.String.GetString("Stat48");
			string strName2 = MonoSingleton<Info_Manager>.instance.String.GetString("Stat65");

			// The base rate is the lower bound and the level-scaled rate the upper; with 5 and 1.5
			// per level at level 2 the range reads 5% ~ 8%.
			strBuild.AppendFormat("({0} : {1} {2}% ~ {3}%)", strName1, strName2, fMinRate, fMaxRate);
			return strBuild.ToString();
		}

		if (skillInfo.iHealingTable_Index > 0)
		{
			Info_Skill.cSkill_Heal skillHealInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillHeal(skillInfo.iHealingTable_Index);

			// HP and MP values are computed separately, and each is appended only when it is
			// positive.
			int iHpRecovery = Get_HP_Recovery_Value(cardData, iSkillLevel, skillHealInfo);
			int iMpRecovery = Get_MP_Recovery_Value(cardData, iSkillLevel, skillHealInfo);

			string strName = MonoSingleton<Info_Manager>.instance.String.GetString("Stat49");

			if (iHpRecovery > 0)
			{
				strBuild.AppendFormat("({0} : +{1})", strName, iHpRecovery);
			}

			if (iMpRecovery > 0)
			{
				strBuild.AppendFormat("({0} : +{1})", strName, iMpRecovery);
			}
		}

		// An aura buff table takes precedence; the plain buff table is read only when no aura
		// index is set, and the two are never both shown.
		if (skillInfo.iAuraBuffTable_Index > 0)
		{
			Info_Skill.Master_SkillBuff buffInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(skillInfo.iAuraBuffTable_Index);
			for (int i = 0; i < buffInfo.iBuff_Count; i++)
			{
				int iBuffIndex = buffInfo.sBuffInfo[i].iIndex;
				string strStatName = Info_Stat.GetCharStatusName(iBuffIndex);
				// Entry value is base plus level times per-level amount, e.g. 5 + 3 × 2 = 11; zero
				// or negative results are skipped.
				float fStatValue = buffInfo.sBuffInfo[i].sBuffStatus.nValPlus + (iSkillLevel * buffInfo.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus);
				if (fStatValue > 0)
				{
					string strKey = MonoSingleton<Info_Manager>.instance.String.GetString("Stat50");
					string strName = MonoSingleton<Info_Manager>.instance.String.GetString("Stat51");
					strBuild.AppendFormat("({0} : {1} {2} {3})\n", strKey, strName, strStatName, fStatValue);
				}
			}
		}
		else
		{
			if (skillInfo.iBuffTable_Index > 0)
			{
				Info_Skill.Master_SkillBuff buffInfo = MonoSingleton<Info_Manager>.instance.Skill.GetSkillBuffClone(skillInfo.iBuffTable_Index);
				for (int i = 0; i < buffInfo.iBuff_Count; i++)
				{
					int iBuffIndex = buffInfo.sBuffInfo[i].iIndex;
					string strStatName = Info_Stat.GetCharStatusName(iBuffIndex);
					float fStatValue = buffInfo.sBuffInfo[i].sBuffStatus.nValPlus + (iSkillLevel * buffInfo.sBuffInfo[i].sSkillLevel_AddStatus.nValPlus);
					if (fStatValue > 0)
					{
						// bBuff picks the sign shown, while the value itself stays positive.
						if (buffInfo.bBuff)
						{
							strBuild.AppendFormat("({0} : +{1})", strStatName, fStatValue);
						}
						else
						{
							strBuild.AppendFormat("({0} : -{1})", strStatName, fStatValue);
						}
					}
				}
			}
		}
		return strBuild.ToString();
	}

	/// <summary>
	/// The result is three parts, each rounded by Convert.ToInt32 (ties to even): flat plus a ratio
	/// of the card's final MP, a skill-level part, and a character-level part. Example: nValPlus
	/// 50, fValPer 0.1 and MP 300 give 80 for the first part.
	/// </summary>
	public int Get_MP_Recovery_Value(UI_Unit_CardInfoData cardData, int iSkillLevel, Info_Skill.cSkill_Heal sHPInfo)
	{
		int iCardLevel = cardData.iCharLevel;
		float MyCardFinalMP = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.MP];

		int finalHPValue = System.Convert.ToInt32((float)sHPInfo.sEnergyRecovery.nValPlus + sHPInfo.sEnergyRecovery.fValPer * MyCardFinalMP);

		// 스트킬 레벨에 따른 추가량 + 비율
		finalHPValue += System.Convert.ToInt32((float)sHPInfo.sEnergyAddSkillLevel.nValPlus * (float)iSkillLevel + sHPInfo.sEnergyAddSkillLevel.fValPer * (float)iSkillLevel);

		// 레벨에 따른 추가량 + 비율
		finalHPValue += System.Convert.ToInt32((float)sHPInfo.sEnergyAddCharLevel.nValPlus * (float)iCardLevel + sHPInfo.sEnergyAddCharLevel.fValPer * (float)iCardLevel);

		// 엄격히 따지면 계산되는 순서에 따라서 장비나 스킬의 옵션까지 복합적으로 적용 해야하지만
		// 그 결과 값은 최종 능력치에 포함 되어 있으므로 생략 한다.

		return finalHPValue;
	}

	/// <summary>
	/// Built like the MP value, plus heals scaled by physical and magic attack, then multiplied by
	/// the card's heal-increase stat. Each part is rounded separately before it is added.
	/// </summary>
	public int Get_HP_Recovery_Value(UI_Unit_CardInfoData cardData, int iSkillLevel, Info_Skill.cSkill_Heal sHPInfo)
	{
		int iCardLevel = cardData.iCharLevel;
		float MyCardFinalHP = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.HP];
		float MyCardFianlATK = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.ATK];
		float MyCardFinalMATK = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.MAGIC_ATK];

		int finalHPValue = System.Convert.ToInt32((float)sHPInfo.sHPRecovery.nValPlus + sHPInfo.sHPRecovery.fValPer * MyCardFinalHP);

		// 스트킬 레벨에 따른 추가량 + 비율
		finalHPValue += System.Convert.ToInt32((float)sHPInfo.sHPAddSkillLevel.nValPlus * (float)iSkillLevel + sHPInfo.sHPAddSkillLevel.fValPer * (float)iSkillLevel);

		// 레벨에 따른 추가량 + 비율
		finalHPValue += System.Convert.ToInt32((float)sHPInfo.sHPAddCharLevel.nValPlus * (float)iCardLevel + sHPInfo.sHPAddCharLevel.fValPer * (float)iCardLevel);

		// 카드 공격력에 의해 회복
		int iAtkHeal = System.Convert.ToInt32(sHPInfo.fPhysicAttackRate * (float)MyCardFianlATK);
		int iMAtkHeal = System.Convert.ToInt32(sHPInfo.fMagicAttackRate * (float)MyCardFinalMATK);

		finalHPValue += (iAtkHeal + iMAtkHeal);

		// 힐증가
		float HPIncreate = cardData.myCharStat[Info_Stat.ECHAR_STAT_TYPE.HEAL_INCREASE];
		// The heal-increase stat is a percent, so 200 with a stat of 10 becomes 200 × 1.1 = 220.
		finalHPValue = System.Convert.ToInt32(finalHPValue * (1 + (HPIncreate/100)));
		
		// 엄격히 따지면 계산되는 순서에 따라서 장비나 스킬의 옵션까지 복합적으로 적용 해야하지만
		// 그 결과 값은 최종 능력치에 포함 되어 있으므로 생략 한다.

		return finalHPValue;
	}
	
}
