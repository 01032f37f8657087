/*
 * Shows a skill name above a HUD set for a fixed time. SetSkillTooltip reparents the label to the
 * owner and colors it. ShowSkillTooltip activates it and schedules ToolTipFinish 1.75 seconds
 * later. ToolTipFinish notifies the owner, clears state and hands the tooltip back to HudMgr.
 */
using UnityEngine;

public class Hud_SkillTooltip : HudInstBase
{
	[SerializeField] private UILabel labelText;

	[SerializeField] private Color _colorBattleCry	= new Color32(255, 218,  0, 255);
	[SerializeField] private Color _colorSkill		= Color.white;

	private HudSet						_ownerHudSet		= null;
	private Info_Skill.Master_Skill		_masterSkillRef		= null;


	protected override void onInit()
	{
		SetActive(false);		
	}

	protected override void OnDestroy()
	{
		_ownerHudSet		= null;
		_masterSkillRef		= null;

		base.OnDestroy();
	}
	
	private void reset()
	{
		_ownerHudSet = null;
		_masterSkillRef = null;
		// Cancelling here drops a pending ToolTipFinish, so an earlier schedule cannot end a
		// reused tooltip.
		CancelInvoke();
	}

	public void SetSkillTooltip(HudSet owner, Info_Skill.Master_Skill skilldata, bool bShowImmediately)
	{
		if (_ownerHudSet != null)
		{
			reset();

			SetActive(false);
		}

		_ownerHudSet		= owner;
		_masterSkillRef		= skilldata;

		SetParent(owner.cachingTR);

		if (skilldata.isBattleCrySkill)
		{
			labelText.color = _colorBattleCry;
		}
		else
		{
			labelText.color = _colorSkill;

			if (MonoSingleton<SkillManager>.instance.bBtnSkill)
			{
				bShowImmediately = false; // if skill uttered forcefully, don't show the tooltip
			}
		}

		MonoSingleton<Info_Manager>.instance.String.SetLabel(labelText, skilldata.strName);

		// When this is false, the caller must call ShowSkillTooltip later for the label to appear.
		if (bShowImmediately) ShowSkillTooltip();
	}

	public void ShowSkillTooltip()
	{
		SetActive(true);
		// Invoke looks the method up by its name string, so renaming ToolTipFinish breaks this
		// without a compile error.
		Invoke("ToolTipFinish", 1.75f);

		if (_ownerHudSet != null && _masterSkillRef != null && _masterSkillRef.isBattleCrySkill)
		{
			MonoSingleton<UI_InGameUI_Manager>.instance.ShowBattleCryTooltip(_ownerHudSet.FollowChar, _masterSkillRef);
		}
	}

	private void ToolTipFinish()
	{
		if (_ownerHudSet != null)
		{
			_ownerHudSet.OnSkillTooltipPlayDone();
		}

		reset();
		HudMgr.UngetSkillTooltip(this);
	}
}
