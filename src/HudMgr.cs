/*
 * Keeps one HUD manager per scene and exposes static entry points that forward to it. checkThis
 * finds an existing HudMgr or creates one under the given parent. Its init then loads the HUD
 * prefab set and builds pools for HP bar sets, damage text and skill tooltips. Depending on the
 * map mode, it also builds battle-cry target states and a boss mark. Every static method except
 * Preload does nothing, or returns null, while no manager exists. Preload should run first. UnLoad
 * destroys the GameObject, and its OnDestroy cleans up the pools.
 */
using System;
using UnityEngine;

public class HudMgr : CachingMonoBehaviour
{
	GameObject _goHudRoot;
	Transform  _trHudRoot;

	HudSetReusableMgr          _mgrHudSet;
	HudDamageTextMgr           _mgrDamageText;
	/// <summary>
	/// The skill tooltip pool creates its tooltips as NGUI children of the HUD root.
	/// </summary>
	HudReusableInst2DMgr<Hud_SkillTooltip> _mgrSkillTooltip;

	HudBattleCryTargetStateInstMgr _mgrBattleCryTargetState;

	/// <summary>
	/// The boss mark is a single instance, reparented onto whichever HudSet ShowBossMark names.
	/// </summary>
	Hud_BossMark _bossMark;

	/// <summary>
	/// The shared instance stays null until checkThis runs, and UnLoad resets it.
	/// </summary>
	private static HudMgr This = null;
	/// <summary>
	/// init runs only when This was null on entry, and that includes a HudMgr that was already in
	/// the scene. The method returns false only if no instance could be found or made.
	/// </summary>
	static bool checkThis(GameObject goParent)
	{
		if(This == null)
		{
			This = UnityEngine.Object.FindObjectOfType<HudMgr>();
			
			if(This == null)
			{
				GameObject go = NGUITools.AddChild(goParent);
				go.name = "__HudMgr__";
				This = go.AddComponent<HudMgr>();
			}
			
			if( This != null)
				This.init();
		}
		
		return This != null;
	}
	
	/// <summary>
	/// Default counts are 5 HP bar sets, 1 skill tooltip and 2 battle-cry target states.
	/// </summary>
	public static void Preload(GameObject goParent, int cntHudSet = 5, int cntSkillTooltip = 1, int cntBattleCryTaret = 2, int cntItemDropBox = 1)
	{
		if(checkThis(goParent))
			This.preload(cntHudSet, cntSkillTooltip, cntBattleCryTaret, cntItemDropBox);
	}

	/// <summary>
	/// Moves the manager under a UIAnchor found in the newly loaded scene. If there is none, the
	/// parent is left unchanged.
	/// </summary>
	public static void PostChangeScene()
	{
		if(This != null)
		{
			UIAnchor uiAnchor = UnityEngine.Object.FindObjectOfType<UIAnchor>();
			
			if(uiAnchor != null)
			{
				This.SetParent(uiAnchor.transform);
			}
		}
	}

	/// <summary>
	/// Destroying the GameObject triggers OnDestroy, which cleans up the pools. This is cleared so
	/// that the next Preload builds a new manager.
	/// </summary>
	public static void UnLoad()
	{
		if(This != null)
		{
			GameObject.Destroy( This.cachingGO );

			This = null;
		}
	}

	public static void OnGameEnd()
	{
		if(This != null)
		{
			This.onGameEnd();
		}
	}
	
	public static void SetShow(bool bShow)
	{
		if(This != null)
		{
			This.SetActive(bShow);
		}
	}

	/// <summary>
	/// Returns an HP bar set already linked to charObj, or null when there is no manager or no
	/// pool.
	/// </summary>
	public static HudSet GetHudSet(ICharObj charObj)
	{
		HudSet _obj = null;

		if (This != null)
		{
			_obj = This.HudSet_Get(charObj);
		}

		return _obj;
	}
	
	public static void UngetHudSet(HudSet set)
	{
		if(This != null)
		{
			This.HudSet_Unget(set);
		}
	}

	public static Hud_SkillTooltip GetSkillTooltip()
	{
		return This == null ? null : This.SkillTooltip_Get();
	}

	public static void UngetSkillTooltip(Hud_SkillTooltip tip)
	{
		if(This != null)
		{
			This.SkillTooltip_Unget(tip);
		}
	}

	public static Hud_BattleCryTargetState GetBattleCryTargetState()
	{
		return This == null ? null : This.BattleCryTargetState_Get();
	}

	public static void UngetBattleCryTargetState(Hud_BattleCryTargetState bcts)
	{
		if(This != null)
		{
			This.BattleCryTargetState_Unget(bcts);
		}
	}

	public static void SetActiveBattleCryOneselfState(bool bActive)
	{
		if(This != null)
		{
			This.BattleCryOnselfState_SetActive(bActive);
		}
	}
	
	public static void SetBattleCryOneselfStatePos(ref Vector3 posWorld)
	{
		if(This != null)
		{
			This.BattleCryOnselfState_SetWorldPos(ref posWorld);
		}
	}
	
	public static void SetBattleCryOneselfState(Info_Skill.Master_Skill skillData, int skillType)
	{
		if(This != null)
		{
			This.BattleCryOnselfState_Set(skillData, skillType);	
		}
	}
	
	
	/// <summary>
	/// Passing null detaches the boss mark from every set.
	/// </summary>
	public static void ShowBossMark(HudSet set)
	{
		if(This != null)
		{
			This.BossMark_LinkTo(set);
		}
	}
	
	/// <summary>
	/// With this overload, the damage text chooses a player or enemy colour. The Color overload
	/// below uses the colour given.
	/// </summary>
	public static void AddDamageText(ICharObj charObj, byte byAniType, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		if(This != null)
		{
			This.DamageText_Add(charObj, byAniType, text, bPlayer, useBackgroundEffect);
		}
	}
	
	public static void AddDamageText(ICharObj charObj, byte byAniType, string text, Color color, bool useBackgroundEffect = false)
	{
		if(This != null)
		{
			This.DamageText_Add(charObj, byAniType, text, ref color, useBackgroundEffect);
		}
	}

	public static void PlayGoldDrop(ICharObj charObj)
	{
		if(This != null)
		{
			This.DamageText_PlayGoldDrop(charObj);
		}
	}

	/// <summary>
	/// Passes the current game and UI cameras to the damage-text manager so that it can update the
	/// visibility of text and gold drops.
	/// </summary>
	public static void UpdateHudTexVisiblity()
	{
		if(This != null)
		{
			This.DamageText_UpdateVisiblity();
		}
	}

	/// <summary>
	/// If the HUD resource or its HudPrefab component is missing, this returns before any pool is
	/// made, so every later pool call through this manager is skipped.
	/// </summary>
	void init()
	{
		var objHudProto = SR_Global.Resource_Load_Test("Prefab/UI/InGame/HUDs") as GameObject;
		
		if(objHudProto == null)
		{
			return;
		}
		
		var hudPrefab = objHudProto.GetComponent<HudPrefab>();
		
		if(hudPrefab == null)
			return	; 
			

		GameObject goMe = this.cachingGO;
		
		// Every pool parents its instances under this child, so onGameEnd can hide all HUD
		// elements with one deactivation.
		_goHudRoot = NGUITools.AddChild(goMe);
		_goHudRoot.name = "HudRoot";
		
		_trHudRoot = _goHudRoot.transform;

		_mgrHudSet         = HudSetReusableMgr     .Create(_goHudRoot, hudPrefab.hpBar);
		_mgrDamageText     = HudDamageTextMgr      .Create(_goHudRoot, hudPrefab.damageText, hudPrefab.goldDrop);

		_mgrSkillTooltip   = new HudReusableInst2DMgr<Hud_SkillTooltip>(_goHudRoot, hudPrefab.skillTooltip);

		// With no map info, neither the battle-cry pool nor the boss mark is created.
		var infoMap = MonoSingleton<Info_Manager>.instance.Map;
		if(infoMap != null)
		{
			// The battle-cry pool is created only when Check_NotSummonerMode returns false.
			if(!infoMap.Check_NotSummonerMode())
			{
				_mgrBattleCryTargetState  = HudBattleCryTargetStateInstMgr.Create(_goHudRoot, hudPrefab.battleCry);
			}

			if(infoMap.Check_InGameNeedBossMarkMode())
			{
				_bossMark = HudInstT<Hud_BossMark>.CreateInst(_goHudRoot, hudPrefab.bossMark);
			}
		}
	}
	
	/// <summary>
	/// Each pool is cleaned up and then its reference is dropped. The damage-text manager and the
	/// boss mark are only dereferenced.
	/// </summary>
	protected override void OnDestroy ()
	{
		_goHudRoot = null;
		_trHudRoot = null;
		
		if(_mgrHudSet != null)
		{
			_mgrHudSet.CleanUp();
			_mgrHudSet = null;
		}
		
		_mgrDamageText = null;
		
		if(_mgrSkillTooltip != null)
		{
			_mgrSkillTooltip.CleanUp();
			_mgrSkillTooltip = null;
		}

		if(_mgrBattleCryTargetState != null)
		{
			_mgrBattleCryTargetState.CleanUp();
			_mgrBattleCryTargetState = null;
		}
		
		_bossMark = null;
		
		base.OnDestroy ();
	}

	/// <summary>
	/// Pools that are null are skipped, so preloading after a failed init does nothing. HP bar sets
	/// are preloaded with a null parent argument.
	/// </summary>
	void preload(int cntHudSet, int cntSkillTooltip, int cntBattleCryTaret, int cntItemDropBox)
	{
		if(_mgrHudSet           != null) { _mgrHudSet                       .Preload(cntHudSet, null); }		
		
		if(_mgrSkillTooltip     != null) { _mgrSkillTooltip                 .Preload(cntSkillTooltip); }

		if(_mgrBattleCryTargetState != null) { _mgrBattleCryTargetState     .Preload(cntBattleCryTaret); }
	}

	void onGameEnd()
	{
		if(_goHudRoot != null)
		{
			_goHudRoot.SetActive(false);
		}
	}

	HudSet HudSet_Get(ICharObj charObj)
	{
		HudSet hudSet = null;

		if(_mgrHudSet != null)
		{
			hudSet = _mgrHudSet.Get(charObj);
		}
		
		return hudSet;
	}
	
	/// <summary>
	/// set must be non-null. Its Unuse clears its follower and deactivates it before it goes back
	/// to the pool.
	/// </summary>
	void HudSet_Unget(HudSet set)
	{
		set.Unuse();
		
		if(_mgrHudSet != null)
		{
			_mgrHudSet.Unuse(set);
		}
	}
	
	Hud_BattleCryTargetState BattleCryTargetState_Get()
	{
		Hud_BattleCryTargetState tip = null;

		if(_mgrBattleCryTargetState != null)
		{
			tip = _mgrBattleCryTargetState.Get();
		}
		
		return tip;
	}
	
	/// <summary>
	/// The state is moved back under the HUD root before pooling, because HudSet.SetBattleCryTarget
	/// parented it to a set while it was in use.
	/// </summary>
	void BattleCryTargetState_Unget(Hud_BattleCryTargetState bcts)
	{
		bcts.SetParent(_trHudRoot, false);

		if(_mgrBattleCryTargetState != null)
		{
			_mgrBattleCryTargetState.Unuse(bcts);
		}
	}

	void BattleCryOnselfState_SetActive(bool bActive)
	{
		if(_mgrBattleCryTargetState != null)
		{
			_mgrBattleCryTargetState.Oneself_SetActive(bActive);
		}
	}

	void BattleCryOnselfState_SetWorldPos(ref Vector3 posWorld)
	{
		if(_mgrBattleCryTargetState != null)
		{
			_mgrBattleCryTargetState.Oneself_SetWorldPos(ref posWorld);
		}
	}
	
	void BattleCryOnselfState_Set(Info_Skill.Master_Skill skillData, int skillType)
	{
		if(_mgrBattleCryTargetState != null)
		{
			_mgrBattleCryTargetState.Oneself_SetState(skillData, skillType);
		}
	}

	Hud_SkillTooltip SkillTooltip_Get()
	{
		Hud_SkillTooltip tip = null;
		
		if(_mgrSkillTooltip != null)
		{
			tip = _mgrSkillTooltip.Get();
		}

		return tip;
	}
	
	/// <summary>
	/// The tooltip is moved back under the HUD root before it returns to the pool.
	/// </summary>
	void SkillTooltip_Unget(Hud_SkillTooltip tip)
	{
		tip.SetParent(_trHudRoot, false);
		
		if(_mgrSkillTooltip != null)
		{
			_mgrSkillTooltip.Unuse(tip);
		}
	}

	void BossMark_LinkTo(HudSet set)
	{
		if(_bossMark != null)
		{
			_bossMark.LinkToHudSet(set);
		}
	}

	void DamageText_Add(ICharObj charObj, byte byAniType, string text, bool bPlayer, bool useBackgroundEffect = false)
	{
		if(_mgrDamageText != null)
		{
			_mgrDamageText.AddText(charObj, byAniType, text, bPlayer, useBackgroundEffect);
		}
	}

	void DamageText_Add(ICharObj charObj, byte byAniType, string text, ref Color color, bool useBackgroundEffect = false)
	{
		if(_mgrDamageText != null)
		{
			_mgrDamageText.AddText(charObj, byAniType, text, ref color, useBackgroundEffect);
		}
	}

	void DamageText_PlayGoldDrop(ICharObj charObj)
	{
		if(_mgrDamageText != null)
		{
			_mgrDamageText.PlayGoldDrop(charObj);
		}
	}

	/// <summary>
	/// The cameras are fetched on every call, so a camera switch is picked up on the next update.
	/// </summary>
	void DamageText_UpdateVisiblity()
	{
		if(_mgrDamageText != null)
		{
			Camera gameCamera;
			Camera uiCamera;
			CameraEffector.GetGameCameras(out gameCamera, out uiCamera);
			
			_mgrDamageText.UpdateVisiblity(gameCamera, uiCamera);
		}
	}

}
