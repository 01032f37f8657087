/*
 * Tooltip showing a spell's name and skill description; opening it fills the labels, shows it and
 * starts the base class's input check. SetSpellDesc is static and is also used by the seal popup.
 */
using UnityEngine;

public class UI_SpellBook_Tooltip : UI_TooltipBase
{
	// CachingMonoBehaviour abstract method
	#region [Required] Frequently Accessed UI Object
	[SerializeField] private UILabel Label_Name;
	[SerializeField] private UILabel Label_Desc;
	#endregion

	#region [System] Unity
	// CachingMonoBehaviour abstract method
	protected override void OnDestroy()
	{
		this.Label_Name = null;
		this.Label_Desc = null;

		base.OnDestroy();
	}
	#endregion
	#region [Interface]
	public void OpenTooltip(Info_Spell.Master_Spell si)
	{
		this.applyData(si);
		this.SetActive(true);
		this.startCheckAnyInput();
	}
	#endregion
	#region [UGUI 함수 모음]
	protected void applyData(Info_Spell.Master_Spell si)
	{
		if (this.Label_Name != null)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(this.Label_Name, si.strSpellName);
		}

		SetSpellDesc(this.Label_Desc, si);
	}
	#endregion

	/// <summary>
	/// The description is a format string from the skill for the given evolution, with {0} filled
	/// by enhance value 0. An unknown skill clears the label, and a null label is skipped.
	/// </summary>
	public static void SetSpellDesc(UILabel lbl, Info_Spell.Master_Spell si, byte bySpellEvolution = 1)
	{
		if (lbl != null)
		{
			int iSkillPID = si.GetSkillPID(bySpellEvolution);
			Info_Skill.Master_Skill skillData;

			if (MonoSingleton<Info_Manager>.instance.Skill.TryGetSkillData(iSkillPID, out skillData))
			{
				lbl.text = string.Format(skillData.GetSkillDesc(), si.GetEnhanceValue(0));
			}
			else
			{
				lbl.text = string.Empty;
			}
		}
	}
}
