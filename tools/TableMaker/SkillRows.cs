// Skills (Skill/*: skills, effects, buffs, areas, targets, chains, knock-backs, curves, heals,
// triggers, added objects, non-target skills) and the skill level-up costs.
using System.Collections.Generic;
using static TableMaker.Text;

namespace TableMaker
{
	/// <summary>
	/// Builds every skill row from the character and spell lists, then builds the small side tables
	/// those skills point at by row number. The constants below tie the skill rows to rows of the
	/// effect, heal, buff and area tables, so each constant and its table entry must change
	/// together.
	/// </summary>
	public static class SkillRows
	{
		// Effects the skills name (cast, hit).
		const int EfxCast = 1;
		/// <summary>
		/// Every skill row gets EfxCast and EfxHit. Only the damaging spell skills add EfxSpell.
		/// All three are keys of Skill/SkillEffect_Table.
		/// </summary>
		const int EfxHit = 2;
		const int EfxSpell = 3;

		// Rows of the side tables the skills point at.
		const int HealRow = 1;
		/// <summary>
		/// This is the one row of Skill/Buff_Table, used only by the priest's later skills.
		/// </summary>
		const int BuffRow = 1;
		/// <summary>
		/// This is the smaller area, 300 by 150, given to every spell skill.
		/// </summary>
		const int AreaRow = 1;
		/// <summary>
		/// This is the wider area, 600 by 300, given to close fighters' plain attacks, battle cries
		/// and skills. Units that fight from afar get area 0.
		/// </summary>
		const int BlowAreaRow = 2;

		/// <summary>
		/// Packs a scaling part and a flat part into one value. Damage, buff and heal rows all use
		/// this form.
		/// </summary>
		static Info_Skill.sValue V(float per, float plus)
		{
			return new Info_Skill.sValue { fValPer = per, nValPlus = plus };
		}

		/// <summary>
		/// Builds one skill row from the few values that differ between skills. Everything else is
		/// fixed: white physical damage, one hit, a minimum range of 0, 10 percent more damage per
		/// skill level, and texts registered under keys built from the PID. bDamage is true only
		/// when damage is above 0, so heal and buff skills, which pass 0, deal no damage.
		/// </summary>
		static Info_Skill.Master_Skill Skill(int pid, string words, string desc, Info_Skill.eSKILL_USE_TYPE use, Info_Skill.eSKILL_BASE_TYPE type,
			Info_Skill.eSKILL_RANGE_TYPE range, Info_Skill.eTARGET_TYPE target, SpriteAniName.E_TYPE motion, float cool, float damage, int rangeMax,
			int heal = 0, int buff = 0, int area = 0, int skillEfx = 0, int needGauge = 0, int addGauge = 0)
		{
			// The description text is registered under three keys (SkillDesc_, SkillCry_ and
			// SkillSpell_), all with the same words.
			return Row.Make<Info_Skill.Master_Skill>(new
			{
				iPID = pid,
				strName = S("SkillName_" + pid, words),
				strDesc = S("SkillDesc_" + pid, desc),
				strIconName = "Icon_Skill_" + pid,
				eMotionName = motion,
				strSkillData_PrefebName = string.Empty,
				eSkillBaseType = type,
				eRangeType = range,
				eTagetType = target,
				fCoolTime = cool,
				iSkillNeedUseGauge = needGauge,
				iSkillAddGauge = addGauge,
				eUseType = use,
				TargetCharType = new Info_Char.CharCardType(),
				CostOptionBenefitCardType = new Info_Char.CharCardType(),
				iAreaTable_Index = area,
				iBuffTable_Index = buff,
				iHealingTable_Index = heal,
				bDamage = damage > 0,
				eDamageColor = CharColors.DAMAGE_COLOR.WHITE,
				eDamageStyle = Info_Skill.eDAMAGE_STYLE.PHYSIC,
				fSkillLevel_Damage = 0.1f,
				sDamage = V(damage, 0),
				sMagicDamage = V(0, 0),
				iDamageCount = 1,
				iAttackEffect_Count = 1,
				nRangeMin = (ushort)0,
				nRangeMax = (ushort)rangeMax,
				CastEfxPID = EfxCast,
				HitEfxPID = EfxHit,
				SkillEfxPID = skillEfx,
				fRemoteSpeed = 800f,
				// A shot from afar flies as an arrow (WeaponManager's remote effects).
				iRemoteIndex = range == Info_Skill.eSKILL_RANGE_TYPE.RANGE ? (int)WeaponManager.REMOTE_EFFECT_ID.REMOTE_ARROW : 0,
				ETC_iAddSkill_Index = new int[0],
				strBattleCryDesc = S("SkillCry_" + pid, desc),
				strAbilityText = string.Empty,
				strSepllSkillDesc = S("SkillSpell_" + pid, desc),
			});
		}

		public static List<Info_Skill.Master_Skill> Skills()
		{
			// Character skills come first, in the order of CharRows.Chars(), and spell skills
			// follow. The skill PIDs are taken from those rows, not chosen here.
			List<Info_Skill.Master_Skill> list = new List<Info_Skill.Master_Skill>();
			const Info_Skill.eSKILL_USE_TYPE None = Info_Skill.eSKILL_USE_TYPE.NONE;
			const Info_Skill.eSKILL_USE_TYPE Active = Info_Skill.eSKILL_USE_TYPE.ACTIVE_SKILL;
			const Info_Skill.eSKILL_BASE_TYPE Damage = Info_Skill.eSKILL_BASE_TYPE.SKILL_DAMAGE;
			const Info_Skill.eTARGET_TYPE Enemy = Info_Skill.eTARGET_TYPE.ENEMY;
			foreach (Info_Char.Master_Char c in CharRows.Chars())
			{
				// The range is strictly greater than 200, so a unit with exactly 200 counts as
				// close.
				bool far = c.AttackRange > 200;
				Info_Skill.eSKILL_RANGE_TYPE range = far ? Info_Skill.eSKILL_RANGE_TYPE.RANGE : Info_Skill.eSKILL_RANGE_TYPE.NONE;
				// A close blow hits what stands in its area (Weapon_Area).
				int area = far ? 0 : BlowAreaRow;
				// A unit's first skill is its gauge skill (Char.Init_Use_Skill_List; no cooldown): it takes a full gauge (MaxMP
				// 1000), a quarter of which each plain attack gives (and damage taken, Char.AddSkillUseNeedGauge_Damage).
				list.Add(Skill(c.BaseSkillPID, "Attack", "A plain attack.", None, Damage, range, Enemy, SpriteAniName.E_TYPE.Attack, 1f, 1f, c.AttackRange, area: area, addGauge: 250));
				// Only a character with a battle cry PID above 0 gets this row. It has no cooldown
				// and does 1.5 times damage.
				if (c.BattleCrySkillPID > 0)
				{
					list.Add(Skill(c.BattleCrySkillPID, "Battle Cry", "Shouts and hits the nearest foe.", Info_Skill.eSKILL_USE_TYPE.BATTLE_CRY, Damage, range, Enemy, SpriteAniName.E_TYPE.BattleCry, 0f, 1.5f, c.AttackRange, area: area));
				}
				// One row is built for each unit skill PID, and the slot index i chooses the name,
				// the motion and the numbers.
				for (int i = 0; i < c.UnitSkillPIDs.Count; i++)
				{
					int pid = c.UnitSkillPIDs[i];
					// The priest's first slot is a heal on the friend with the lowest HP, and it
					// needs a full 1000 gauge.
					if (c.PID == Ids.Priest && i == 0)
					{
						list.Add(Skill(pid, "Mend", "Heals a friend.", Active, Info_Skill.eSKILL_BASE_TYPE.SKILL_LIFEHEAL, Info_Skill.eSKILL_RANGE_TYPE.RANGE, Info_Skill.eTARGET_TYPE.MY_TEAM_LOWER_HP, SpriteAniName.E_TYPE.Skill1, 8f, 0f, 400, heal: HealRow, needGauge: 1000));
					}
					else if (c.PID == Ids.Priest)
					{
						// Every priest slot after the first becomes this buff, all sharing the
						// Skill2 motion and BuffRow.
						list.Add(Skill(pid, "Blessing", "Makes friends stronger.", Active, Info_Skill.eSKILL_BASE_TYPE.SKILL_BUFF, Info_Skill.eSKILL_RANGE_TYPE.RANGE, Info_Skill.eTARGET_TYPE.MY_TEAM, SpriteAniName.E_TYPE.Skill2, 12f, 0f, 400, buff: BuffRow));
					}
					else
					{
						// These arrays hold four entries each, so a character other than the
						// priest with more than four unit skills would index past their end.
						string[] names = { "Power Strike", "Whirl", "Rally", "Finisher" };
						string[] descs = { "A strong blow.", "Hits all foes around.", "A blow that lifts the team.", "A last great blow." };
						SpriteAniName.E_TYPE[] motions = { SpriteAniName.E_TYPE.Skill1, SpriteAniName.E_TYPE.Skill2, SpriteAniName.E_TYPE.Skill3, SpriteAniName.E_TYPE.Skill4 };
						// The cooldown is 6 + 4i and the damage is 2 + i. Slot 2, for example, is
						// "Rally", with a 14 second cooldown and 4 times damage. Only slot 0 needs
						// the 1000 gauge; later slots rely on their cooldown alone.
						list.Add(Skill(pid, names[i], descs[i], Active, Damage, range, Enemy, motions[i], 6f + 4f * i, 2f + i, c.AttackRange, area: area, needGauge: i == 0 ? 1000 : 0));
					}
				}
			}
			foreach (Info_Spell.Master_Spell spell in SpellRows.Spells())
			{
				// Each spell gets one skill row for every evolution, and Ids.SpellSkill picks the
				// PID from the spell and the evolution step.
				for (int evolution = 0; evolution < SpellRows.Evolutions; evolution++)
				{
					int pid = Ids.SpellSkill(spell.iPID, evolution);
					// Only HealingLight heals. It deals no damage, uses HealRow and has no blast
					// effect. Every other spell hits all foes in AreaRow, for 2 times damage at
					// evolution 0 and 3 times at evolution 1.
					bool heal = spell.iPID == Ids.HealingLight;
					list.Add(Skill(pid, SpellRows.Words(spell.iPID), heal ? "Heals every friend." : "Hurts foes in an area.", Active,
						heal ? Info_Skill.eSKILL_BASE_TYPE.SKILL_LIFEHEAL : Info_Skill.eSKILL_BASE_TYPE.SKILL_DAMAGE, Info_Skill.eSKILL_RANGE_TYPE.AREA,
						heal ? Info_Skill.eTARGET_TYPE.MY_TEAM : Info_Skill.eTARGET_TYPE.ENEMY_ALL, SpriteAniName.E_TYPE.Cast_Once, 0f, heal ? 0f : 2f + evolution, 1000,
						heal: heal ? HealRow : 0, area: AreaRow, skillEfx: heal ? 0 : EfxSpell));
				}
			}
			return list;
		}

		public static void Add(Dictionary<string, object> t)
		{
			// The skill table is keyed by iPID, so the character and spell PIDs must not collide.
			t["Skill/Skill_Table"] = Row.Dic(Skills(), s => s.iPID);

			t["Skill/Skill_Table_Account"] = new Dictionary<int, Info_Skill.cSkill_Account>
			{
				{ 1, Row.Make<Info_Skill.cSkill_Account>(new { iSkillNum = 1, listStrValue = new List<string> { "10" }, listbyCalculate = new List<byte> { 0 } }) },
			};

			Dictionary<int, Info_Skill.Master_SkillEffect> effects = new Dictionary<int, Info_Skill.Master_SkillEffect>();
			// Each single-element array carries only an effect id, and the id selects the prefab
			// name below.
			foreach (int[] e in new[] { new[] { EfxCast }, new[] { EfxHit }, new[] { EfxSpell } })
			{
				string name = e[0] == EfxCast ? "Efx_Cast" : e[0] == EfxHit ? "Efx_Hit" : "Efx_Spell";
				effects.Add(e[0], Row.Make<Info_Skill.Master_SkillEffect>(new
				{
					strPrefabPath = "Effect/", strPrefabName = name, fFadeInTime = 0f, fLoopTime = 0.5f, fFadeOutTime = 0f, fEffect3D_DestoryTime = 1f,
					// A spell's blast lands at the foe's feet (its area is laid there).
					eEffectOrder = e[0] == EfxSpell ? EffectManager.ORDERTYPE.CUSTOM_ENEMY_LOW : EffectManager.ORDERTYPE.MID_CENTER, vEffectPos = new Vector3ex(), fEffectScale = 1f, bEffect_ParticleDirection = false,
				}));
			}
			t["Skill/SkillEffect_Table"] = effects;

			// The buff lasts 10 seconds, raises attack by 20 percent and adds 1 percent for each
			// skill level.
			t["Skill/Buff_Table"] = new Dictionary<int, Info_Skill.Master_SkillBuff>
			{
				{
					BuffRow, Row.Make<Info_Skill.Master_SkillBuff>(new
					{
						nBuffNum = BuffRow, strBuffName = S("BuffName_1", "Blessed"), strToolTip = S("BuffTip_1", "Attack is higher for a while."), bBuff = true,
						fEndTime = 10f, fTickTime = 1f, fDebuff_Prob = 100f, iBuffType = (byte)1,
						sState = new[] { V(0.2f, 0) }, iBuff_Count = 1,
						sBuffInfo = new[] { new Info_Skill.sBuffValue { iIndex = (int)Info_Stat.ECHAR_STAT_TYPE.ATK, sBuffStatus = V(0.2f, 0), sSkillLevel_AddStatus = V(0.01f, 0) } },
						listAddSkill_Index = new List<int>(), strCastEffectName = string.Empty, fChangeSpriteScale = 1f,
					})
				},
			};

			// Both rows are keyed by the same constants the skill rows store in iAreaTable_Index.
			t["Skill/Area_Table"] = new Dictionary<int, Info_Skill.cSkill_Area>
			{
				{ AreaRow, Row.Make<Info_Skill.cSkill_Area>(new { iAreaNum = (ushort)AreaRow, strAreaName = "Circle", iAreaX = 300, iAreaY = 150, vecCenterPos = new Vector2ex(0, 0), vecTargetPos = new Vector2ex(0, 0), fTotalTime = 1f }) },
				{ BlowAreaRow, Row.Make<Info_Skill.cSkill_Area>(new { iAreaNum = (ushort)BlowAreaRow, strAreaName = "Blow", iAreaX = 600, iAreaY = 300, vecCenterPos = new Vector2ex(0, 0), vecTargetPos = new Vector2ex(0, 0), fTotalTime = 0.5f }) },
			};

			t["Skill/Skill_TargetTable"] = new Dictionary<int, Info_Skill.Master_SkillTarget>
			{
				{
					1, Row.Make<Info_Skill.Master_SkillTarget>(new
					{
						iIndex = 1, TribeTypes = new List<Info_Char.E_TRIBE> { Info_Char.E_TRIBE.HUMAN }, JobClassTypes = new List<Info_Char.E_JOB_CLASS>(),
						AttrTypes = new List<Def.E_ATTRIBUTE> { Def.E_ATTRIBUTE.LIGHT },
					})
				},
			};

			t["Skill/Chain_Table"] = new Dictionary<int, Info_Skill.cSkill_Chain>
			{
				{ 1, Row.Make<Info_Skill.cSkill_Chain>(new { iChainNum = 1, iChain_Style = 0, fTotalTime = 1f, iChain_AttackCount = 3 }) },
			};

			t["Skill/Buff_KnockBackTable"] = new Dictionary<int, Info_Skill.cSkill_Buff_KnockBack>
			{
				{ 1, Row.Make<Info_Skill.cSkill_Buff_KnockBack>(new { iNum = 1, strName = "Push", fSpeed = 5f, fGoalTime = 0.3f, iKnockBackFlag = 1, KnockBackStyle = Info_Skill.eKnockBackStyle.DIR_FLIP, fKnockBackRange = 100f, fPointB_Height = 20f, fPointC_Height = 0f, fKnockBackDamage = 0f }) },
			};

			t["Skill/BezierTable"] = new Dictionary<int, Info_Skill.cSkill_BezierData>
			{
				{
					1, Row.Make<Info_Skill.cSkill_BezierData>(new
					{
						iNum = 1, fSpeed = 5f, fAcc = 0f, eBezierAngleType = Info_Skill.eBEZIER_ANGLE_TYPE.DIRECTION, iBezierCount = 1,
						listVecPointList = new List<List<Vector2ex>> { new List<Vector2ex> { new Vector2ex(0, 0), new Vector2ex(0.5f, 1), new Vector2ex(1, 0) } },
						bNewVersionBezier = true,
					})
				},
			};

			// A heal restores 20 percent plus 50 HP, adds 1 percent plus 5 for each skill level
			// and 2 for each character level, and restores no energy.
			t["Skill/Skill_Heal_Table"] = new Dictionary<int, Info_Skill.cSkill_Heal>
			{
				{
					HealRow, Row.Make<Info_Skill.cSkill_Heal>(new
					{
						iIndex = HealRow, iHealCount = 1, fHealTickTime = 0f, fMagicAttackRate = 1f,
						sHPRecovery = V(0.2f, 50), sHPAddSkillLevel = V(0.01f, 5), sHPAddCharLevel = V(0, 2),
						sEnergyRecovery = V(0, 0), sEnergyAddSkillLevel = V(0, 0), sEnergyAddCharLevel = V(0, 0),
						fSpellSkill_StrengthenMultiplyValue = 1f, fSpellSkill_CalcValueRate = 1f,
					})
				},
			};

			t["Skill/Trigger_Table"] = new Dictionary<int, Info_Trigger.Master_Trigger>
			{
				{ 1, Row.Make<Info_Trigger.Master_Trigger>(new { TriggerID = 1, Target = 1, DetailTargetCardType = new Info_Char.CharCardType(), Value = 0.1f, iUseCount = 1 }) },
			};

			t["Skill/AddObject_Table"] = new Dictionary<int, Info_AddObject.cAddObject_Base>
			{
				{
					1, Row.Make<Info_AddObject.cAddObject_Base>(new
					{
						iID = 1, iChar_PID = Ids.Goblin, eActionPattern = Info_AddObject.eACTION_PATTERN.PIXED_POSITION, eSkillUsePattern = Info_AddObject.eSKILL_USE_PATTERN.ORDER,
						iSkill_ID1 = Ids.BaseSkill(Ids.Goblin), fSkill_CoolTime = 2f, fObject_DeleteTime = 10f, fObjectAlphaValue = 1f, fMoveSpeed = 0f,
						movePatternList = new List<Vector3ex>(),
					})
				},
			};

			t["Skill/NonTargetSkill_Table"] = new Dictionary<int, Info_NonTargetSkill.cNonTargetSkillInfo>
			{
				{ 1, Row.Make<Info_NonTargetSkill.cNonTargetSkillInfo>(new { iSkill_Index = 1, vecEffectDirection = new Vector2ex(1, 0), vecGoalPosition = new Vector2ex(500, 0), fSustainmentTime = 1f, fGoalRangeWidth = 100f, fGoalRangeHeight = 100f }) },
			};

			// Gold to raise a unit skill (row = skill level, one value per skill slot).
			List<Info_SkillLevel.sSkillNeedGold> levelUp = new List<Info_SkillLevel.sSkillNeedGold>();
			// The loop runs from 0 up to Ids.Levels, both ends included, so there is one more row
			// than there are levels above 0.
			for (int level = 0; level <= Ids.Levels; level++)
			{
				int gold = 100 * level;
				// The four values are the gold cost for each of the four skill slots. At level 5
				// they are 500, 1000, 1500 and 2000, and at level 0 every slot costs nothing.
				levelUp.Add(new Info_SkillLevel.sSkillNeedGold { SkillLevel = level, NeedGold = new[] { gold, gold * 2, gold * 3, gold * 4 } });
			}
			t["Char_Skill_LevelUp_Table"] = levelUp;
		}
	}
}
