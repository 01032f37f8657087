using UnityEngine;

// The game's shared callback types, with the signatures of the methods bound to them.
// (DelegateEffectScalerAttachPrefab is declared by the FXMaker stand-in in stubs/Plugins, which uses it.)

public delegate void deleCallBackFunction();

public delegate void delegateWeaponDamageEnd(GameObject weaponGO, GameObject castChar, bool bStartWeapon = false);

public delegate void deleDisableObjectCallBack(Char_Object charObject);

public delegate void delegateBezierEnd(CustomBezier bezier, Char targetChar);

public delegate void delegateBezierEnd_Void();

public delegate float deleAccountSkillDamage_Calculate(float fA, float fB);

public delegate void deleCharacterDeadState();

public delegate void deleDeadTimeCallBack();

public delegate bool deleStaticSkillProcess(Char castChar, Char targetChar, bool bPermissionUseSkill, params object[] objEvents);

public delegate void deleTargetTypeFunction(ref Char[] TargetChar, string castCharString, GameObject castChar, Char_Skill_Object charObj, float rangeMin, float rangeMax, Info_Skill.Master_Skill skillBase, Char HitSkillCreateSkillChar, Skill_Base skill_base, Char HitTarget);

public delegate void deleUpdatePositionType();
