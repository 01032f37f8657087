/*
 * One boss buff icon. SetBuff shows the skill's icon at full color. DelBuff fades it out in a
 * coroutine, then clears it and reports its skill PID to the given callback.
 */
using UnityEngine;
using System.Collections;

public class UI_InGameUI_Raid_Boss_BuffIcon : CachingMonoBehaviour
{
	public  delegate void FuncOnDelEffectDone(UI_InGameUI_Raid_Boss_BuffIcon buffIcon, int skillPID);

	[SerializeField] private UITexture Tex_Buff;
	private Info_Skill.Master_Skill _masterSkill = null;

	private FuncOnDelEffectDone _funcDelEffectDone = null;
	private Color _colBuffIcon;

	public int iSkillPID
	{
		get { return _masterSkill == null ? 0 : _masterSkill.iPID; }
	}

	protected override void OnDestroy()
	{
		Tex_Buff = null;
		_masterSkill = null;
		_funcDelEffectDone = null;

		base.OnDestroy();
	}


	public void SetBuff(Info_Skill.Master_Skill skillData)
	{
		SetActive(true);
		// A fade-out still playing is stopped, so the buff shown again stays.
		StopAllCoroutines();

		_masterSkill = skillData;
		IconUtil.SetSkillIcon(Tex_Buff, skillData.strIconName);
		Tex_Buff.color = Color.white;
	}

	public void DelBuff(FuncOnDelEffectDone func)
	{
		_funcDelEffectDone = func;
		StartCoroutine(co_PlayDelBuffEffect());
	}

	private IEnumerator co_PlayDelBuffEffect()
	{
		_colBuffIcon = Color.white;

		do
		{
			Tex_Buff.color = _colBuffIcon;
			yield return null;
			// Alpha drops by twice the frame time, so the fade lasts about half a second, roughly
			// 0.033 per frame at 60 fps.
			_colBuffIcon.a -= TimeUtil.deltaTime * 2f;
		}
		while (_colBuffIcon.a > 0f);

		// The callback and PID are read before clearing, because iSkillPID reads _masterSkill and
		// returns 0 once it is nulled.
		var func = _funcDelEffectDone;
		var skillPID = iSkillPID;

		Tex_Buff.mainTexture = null;
		_masterSkill = null;
		_funcDelEffectDone = null;

		if (func != null) func(this, skillPID);
	}
}
