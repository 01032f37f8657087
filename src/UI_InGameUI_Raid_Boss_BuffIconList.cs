/*
 * Keeps one boss buff icon per skill PID. AddBuff takes an icon from GetOne for a new PID, and
 * DelBuff starts that icon's fade. Only when the fade reports back is the icon handed to Unuse and
 * its entry removed.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_InGameUI_Raid_Boss_BuffIconList : UI_ReusableInstMgr<UI_InGameUI_Raid_Boss_BuffIcon>
{
	[SerializeField] private int _StrideX = -50;

	private Dictionary<int, UI_InGameUI_Raid_Boss_BuffIcon> _dicBuff = new Dictionary<int, UI_InGameUI_Raid_Boss_BuffIcon>();


	protected override void OnDestroy()
	{
		if (_dicBuff != null)
		{
			_dicBuff.Clear();
			_dicBuff = null;
		}

		base.OnDestroy();
	}

	public void Init()
	{
		Preload(1);
	}

	public void AddBuff(Info_Skill.Master_Skill skillData)
	{
		UI_InGameUI_Raid_Boss_BuffIcon buffIcon;
		// A buff with this PID that is still shown, or still fading out, keeps its icon; SetBuff
		// stops the fade.
		if (_dicBuff.TryGetValue(skillData.iPID, out buffIcon) == false)
		{
			buffIcon = GetOne();
			_dicBuff.Add(skillData.iPID, buffIcon);
		}
		buffIcon.SetBuff(skillData);

		AdjustBuffIconPos();
	}

	public void DelBuff(int iSkillPID)
	{
		UI_InGameUI_Raid_Boss_BuffIcon buffIcon;
		if (_dicBuff.TryGetValue(iSkillPID, out buffIcon))
		{
			buffIcon.DelBuff(onDelBuffEffectPlayDone);
		}
	}

	private void onDelBuffEffectPlayDone(UI_InGameUI_Raid_Boss_BuffIcon buffIcon, int iSkillPID)
	{
		Unuse(buffIcon);
		_dicBuff.Remove(iSkillPID);
		AdjustBuffIconPos();
	}

	private void AdjustBuffIconPos()
	{
		// Icons are placed in dictionary enumeration order, one stride apart. With the default -50
		// they sit at x = 0, -50, -100 and so on. The row is rebuilt after every add and every
		// finished removal.
		var pos = 0;

		var itr = _dicBuff.GetEnumerator();
		while(itr.MoveNext())
		{
			var buffIcon = itr.Current.Value;
			buffIcon.SetPositionX(pos);

			pos += _StrideX;
		}
	}
}
