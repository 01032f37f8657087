/*
 * Manages a single pooled battle-cry target-state marker on top of the reusable HUD instance pool.
 * Oneself_SetActive takes an instance from the pool when turned on and returns it when turned off.
 * The position and state setters turn the marker on first, so neither needs an earlier activation.
 */
using UnityEngine;

public class HudBattleCryTargetStateInstMgr : HudReusableInst2DMgr<Hud_BattleCryTargetState>
{
	private Hud_BattleCryTargetState _oneSelf;

	/// <summary>
	/// The constructor is private, so instances come only from Create.
	/// </summary>
	private HudBattleCryTargetStateInstMgr(GameObject goParent, GameObject prefab)
		: base(goParent, prefab)
	{
	}

	public static HudBattleCryTargetStateInstMgr Create(GameObject goParent, GameObject prefab)
	{
		return new HudBattleCryTargetStateInstMgr(goParent, prefab);
	}

	public override void CleanUp()
	{
		_oneSelf = null;

		base.CleanUp();
	}

	
    public void Oneself_SetActive(bool bActive)
    {
		bool bOneSelfExist = _oneSelf != null;
		if (bActive != bOneSelfExist)
		{
			if (bActive == true)
	        {
	            _oneSelf = Get() as Hud_BattleCryTargetState;
	            if (_oneSelf != null)
	            {
	                _oneSelf.SetActive(true);
	            }
	        }
	        else
	        {
				_oneSelf.SetActive(false);
	            Unuse(_oneSelf);
	            _oneSelf = null;
	        }
		}
    }
	
    public void Oneself_SetWorldPos(ref Vector3 posWorld)
    {
		Oneself_SetActive(true);
		if (_oneSelf != null)
		{
	        _oneSelf.SetActive(true);

	        // Raises the point by 90 units before the UI projection. Because posWorld is passed by
	        // ref, the caller's vector changes too.
	        posWorld.y += 90f;

	        CameraEffector.CalcPosUI(_oneSelf.cachingTR, ref posWorld);
        }
    }

    public void Oneself_SetState(Info_Skill.Master_Skill skillData, int skillType)
    {
		Oneself_SetActive(true);

		if (_oneSelf != null)
		{
			_oneSelf.SetBattleCryTarget(skillData, skillType);
		}
    }
}
