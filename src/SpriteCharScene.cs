/*
 * Attaches a character's sprite to its owner and builds a chain of controllers beneath it: a shake
 * controller on this GameObject, a position controller under this transform, a scale controller
 * under that, and the sprite data pack under the scale controller. Create, then Init, then
 * InitHierarchy must run before anything else, because most members dereference _ctrlPosY and
 * _ctrlScale without checks. A scale change flows through OnCharScaleChanged, which rescales the
 * radius, the HUD height, the collider radius, the effect roots and the shadow. OnLateUpdate
 * recomputes the boundary info from the active data pack and re-places the collider and effect
 * roots from it. A sheep transform swaps _spriteDataPack between _charDataPack and a pooled sheep
 * pack, and HUD calls forward to a HudSet borrowed from HudMgr.
 */
using UnityEngine;
using System.Collections.Generic;


public class SpriteCharScene : SpriteChar {
	/// <summary>
	/// Local offsets produced by the data pack, in CalcLocalBoundaryInfo and UpdateDamageCircle;
	/// the x values assume an unflipped sprite and readers negate them when _dirScaleX is negative.
	/// </summary>
	public struct LOCAL_BOUNDARY_INFO {
		public float topX;
		public float topY;
		public float centerX;
		public float centerY;
		public float bottomY;
	};

	/// <summary>
	/// Holds references to one effect root. Because this is a struct, Create must be called on the
	/// stored field (as _effectRoots does) or the references are lost with the copy; every setter
	/// checks for null, so calls before Create or after Clear do nothing and the getters return
	/// Vector3.zero.
	/// </summary>
	protected struct EFFECT_ROOT {
		public GameObject go;
		public Transform tr;

		/// <summary>
		/// Places the new root at (0, initPosY, 0) under the given parent.
		/// </summary>
		public void Create(string strName, Transform trParent, float initPosY = 0f) {
			this.go = new GameObject(strName);
			this.tr = this.go.transform;
			this.tr.parent = trParent;
			this.tr.localPosition = new Vector3(0f, initPosY, 0f);
		}
		/// <summary>
		/// Only drops the references; the GameObject itself is not destroyed here.
		/// </summary>
		public void Clear() {
			this.go = null;
			this.tr = null;
		}
		public void SetActive(bool bActive) {
			if(this.go != null)
				this.go.SetActive(bActive);
		}
		public void SetLocalPosition(ref Vector3 pos) {
			if(this.tr != null)
				this.tr.localPosition = pos;
		}
		public void SetLocalPosition(float x, float y) {
			if(this.tr != null)
				this.tr.localPosition = new Vector3(x, y, 0f);
		}
		/// <summary>
		/// Resets x and z to 0 along with setting y.
		/// </summary>
		public void SetLocalPositionY(float y) {
			if(this.tr != null)
				this.tr.localPosition = new Vector3(0f, y, 0f);
		}
		public void SetLocalScale(ref Vector3 scale) {
			if(this.tr != null)
				this.tr.localScale = scale;
		}
		public void SetRendererSortingOrder(int sortingOrder) {
			if(this.go != null)
				SortingOrderUtil.SetOrder(this.go, sortingOrder);
		}
		public Vector3 GetLocalPostion() {
			return (this.tr == null ? Vector3.zero : this.tr.localPosition);
		}
		public Vector3 GetWorldPostion() {
			return (this.tr == null ? Vector3.zero : this.tr.position);
		}
	}
	/// <summary>
	/// hudTarget and ground are parented to the character object's transform, while top, center and
	/// bottom sit under the position controller's transform and inherit its offsets.
	/// </summary>
	protected struct EFFECT_ROOT_GROUP {
		public EFFECT_ROOT hudTarget;
		public EFFECT_ROOT top;
		public EFFECT_ROOT center;
		public EFFECT_ROOT bottom;
		public EFFECT_ROOT ground;

		public void Init(Transform trPos, Transform trChar, float hudFixedPosY) {
			// The HUD target starts at the unscaled height; HUD_RecalcPosition later overwrites it
			// with _fixedHudPosScaledY.
			this.hudTarget.Create("HudTarget", trChar, hudFixedPosY);
			this.top.Create("Effect_Top", trPos);
			this.center.Create("Effect_Center", trPos);
			this.bottom.Create("Effect_Bottom", trPos);
			this.ground.Create("Effect_Ground", trChar);
		}
		public void Clear() {
			this.hudTarget.Clear();
			this.top.Clear();
			this.center.Clear();
			this.bottom.Clear();
			this.ground.Clear();
		}
		/// <summary>
		/// One uniform scale is applied to all five roots, hudTarget and ground included.
		/// </summary>
		public void SetLocalScale(float scale) {
			Vector3 v = new Vector3(scale, scale, scale);
			this.hudTarget.SetLocalScale(ref v);
			this.top.SetLocalScale(ref v);
			this.center.SetLocalScale(ref v);
			this.bottom.SetLocalScale(ref v);
			this.ground.SetLocalScale(ref v);
		}
	}


	// ==============================
	// Shake
	// ==============================
	public void ShakeByState(float x, float time) {

		// Every shake method forwards to _ctrlShakeX and does nothing once it is null, for example
		// after OnDestroy.
		if(_ctrlShakeX != null) {
			_ctrlShakeX.ShakeByState(x, time);
		}
	}
	public void ShakeByTriggerEvent(float x, float time) {

		if(_ctrlShakeX != null) {
			_ctrlShakeX.ShakeByTriggerEvent(x, time);
		}
	}
	public void ShakeSetPause(bool bPause) {

		if(_ctrlShakeX != null) {
			_ctrlShakeX.ShakeSetPause(bPause);
		}
	}
	public void ShakeCancelByState() {

		if(_ctrlShakeX != null) {
			_ctrlShakeX.ShakeCancelByState();
		}
	}
	public void ShakeCancelByTriggerEvent() {

		if(_ctrlShakeX != null) {
			_ctrlShakeX.ShakeCancelByTriggerEvent();
		}
	}



	// ==============================
	// HUD
	// ==============================
	private void HUD_RecalcPosition() {
		// Boundary x values describe an unflipped sprite, so they are mirrored when facing left.
		// Example: centerX 12 with _dirScaleX -1 puts the center root at x -12 and the bottom root
		// at (-12, bottomY); with _fixedHudPosY 190 at scale 1.5 the HUD target sits at y 285.
		Vector3 topLP = new Vector3(_localBoundaryInfo.topX, _localBoundaryInfo.topY, 0f);
		Vector3 centerLP = new Vector3(_localBoundaryInfo.centerX, _localBoundaryInfo.centerY, 0f);
		float bottomY = _localBoundaryInfo.bottomY;

		if(_dirScaleX < 0f) {
			topLP.x = -topLP.x;
			centerLP.x = -centerLP.x;
		}

		_effectRoots.hudTarget.SetLocalPositionY(_fixedHudPosScaledY);
		_effectRoots.top.SetLocalPosition(ref topLP);
		_effectRoots.center.SetLocalPosition(ref centerLP);
		_effectRoots.bottom.SetLocalPosition(centerLP.x, bottomY);
	}
	/// <summary>
	/// The scale argument is not used; positions are rebuilt from the current boundary info and
	/// scaled HUD height.
	/// </summary>
	private void HUD_OnScaleChanged(float scaleTotal) {
		HUD_RecalcPosition();
	}
	/// <summary>
	/// Returns the HudSet to HudMgr; HUD_Resurrection borrows a new one only when none is held, so
	/// repeated deaths or revivals do not double up.
	/// </summary>
	private void HUD_OnDead() {
		if(_hudSet != null) {
			HudMgr.UngetHudSet(_hudSet);
			_hudSet = null;
		}
	}
	private void HUD_Resurrection(Char ownerChar) {
		if(_hudSet == null) {
			_hudSet = HudMgr.GetHudSet(ownerChar);
		}
	}
	// public func
	public void HUD_DestroyObjects() {
		// Same release as HUD_OnDead, exposed for outside callers and used by OnDestroy.
		if(_hudSet != null) {
			HudMgr.UngetHudSet(_hudSet);
			_hudSet = null;
		}
	}
	public void HUD_SetBattleCryTarget(Info_Skill.Master_Skill skillData = null, int nSkillType = 0) {
		// 완전히 Hud생성하지 않고 끝나는 경우가 있나?
		if(_hudSet != null) {
			// Each HUD_ method from here on is a no-op when no HudSet is held.
			_hudSet.SetBattleCryTarget(skillData, nSkillType);
		}
	}
	public bool HUD_IsBattleCryTarget() {
		return _hudSet != null && _hudSet.IsBattleCryTarget();
	}
	public void HUD_SetShow(bool bShow) {
		if(_hudSet != null) {
			_hudSet.SetActive(bShow);
		}
	}
	public void HUD_SetHP(float currHP, float maxHP) {
		if(_hudSet != null) {
			_hudSet.SetHP(currHP, maxHP);
		}
	}
	public void HUD_HideSheild() {
		if(_hudSet != null) {
			_hudSet.HideSheild();
		}
	}
	public void HUD_SetSheildValue(float currVal, float maxVal) {
		if(_hudSet != null) {
			_hudSet.SetSheildValue(currVal, maxVal);
		}
	}
	/// <summary>
	/// The boss mark goes through HudMgr with the set rather than through the set itself.
	/// </summary>
	public void HUD_ShowBossMark() {
		if(_hudSet != null) {
			HudMgr.ShowBossMark(_hudSet);
		}
	}
	public void HUD_SetDebugText(string str) {
		if(_hudSet != null) {
			_hudSet.SetDebugText(str);
		}
	}
	public void HUD_SetDamage(int iHP, bool bCritical) {
		// iHP >  0 : HP회복
		// iHP <  0 : 데미지
		if(iHP > 0) {
			if(_hudSet != null) {
				_hudSet.SetRecoveryHPText(iHP);
			}
		} else if(iHP < 0) {
			if(_hudSet != null) {
				_hudSet.SetDamageText(-iHP, bCritical);
			}
		}
	}
	public void HUD_AddDamage(int iDamage) {
		if(_hudSet != null) {
			// Unlike HUD_SetDamage, the argument is negated before passing, so a positive iDamage
			// reaches the HudSet as a negative number; HUD_DelDamage does the same.
			_hudSet.AddDamageText(-iDamage);
		}
	}
	public void HUD_DelDamage(int iDamage) {
		if(_hudSet != null) {
			_hudSet.DelDamageText(-iDamage);
		}
	}
	public void HUD_SetHealText(int iHP) {
		if(_hudSet != null) {
			_hudSet.SetHealText(iHP);
		}
	}
	public void HUD_SetVariationMP(int iMP) {
		if(_hudSet != null) {
			_hudSet.SetVariationMPText(iMP);
		}
	}
	public void HUD_SetMissText(string text, bool bPlayer) {
		if(_hudSet != null) {
			_hudSet.SetMissText(text, bPlayer);
		}
	}
	public void HUD_SetVariationState(string text, bool bBuff) {
		if(_hudSet != null) {
			_hudSet.SetVariationStateText(text, bBuff);
		}
	}
	public void HUD_SetBattleEndRewardText(int ivalue, bool bPlayer) {
		if(_hudSet != null) {
			_hudSet.SetBattleEndText(ivalue, bPlayer);
		}
	}

	public void HUD_SetGoldText(int ivalue) {
		if(_hudSet != null) {
			_hudSet.SetGoldText(ivalue);
		}
	}

	public void HUD_Set_AbilitySkillText(string idString) {
		if(_hudSet != null) {
			_hudSet.SetAbilitySkillText(idString);
		}
	}

	public void HUD_SkillTooltip(int skillPID) {
		if(_hudSet != null) {
			_hudSet.ShowSkillTooltip(skillPID);
		}
	}



	// ==============================
	// DamageHitTest
	// ==============================
	public bool DamageHitTest(ref Vector3 pos, float radius) {
		bool bDamage = false;
		// Damage circles are refreshed from the current data pack, scale and transform before
		// testing; if no pack is set they keep their previous contents.
		UpdateDamageCircle();

		int iCount = _damageCircles.Count;
		if(iCount > 0) {
			// Any one circle hit is enough; with no circles the test falls back to the 3D distance
			// from the transform pivot, so z counts there.
			for(int i = 0; i < iCount; ++i) {
				if(_damageCircles[i].DamageHitTest(ref pos, radius)) {
					bDamage = true;
					break;
				}
			}
		} else {
			// pivot체크로
			bDamage = Vector3.Distance(cachingTR.position, pos) <= radius;
		}

		return bDamage;
	}
	public bool DamageHitTest(ref Rect rt) {
		bool bDamage = false;
		UpdateDamageCircle();

		if(_damageCircles.Count > 0) {
			foreach(RealtimeCircle2D circle in _damageCircles) {
				if(circle.DamageHitTest(ref rt)) {
					bDamage = true;
					break;
				}
			}
		} else {
			// pivot체크로
			bDamage = rt.Contains(cachingTR.position);
		}

		return bDamage;
	}
	public bool DamageHitTest(ref Vector3 pos0, ref Vector3 pos1, float radius0, float radius1, ref Rect areaRectXY, float areaMinZ, float areaMaxZ) {
		// Three stages: the pivot's z band and the XY rect, then projecting the character onto the
		// pos0 to pos1 segment, then a circle test at that point.
		if(!this.IsAreaIn(ref areaRectXY, areaMinZ, areaMaxZ))
			return false;


		Vector3 center;
		float radius;
		if(!this.GetValidDamamgeCircle(ref pos0, ref pos1, radius0, radius1, out center, out radius))
			return false;


		return this.DamageHitTest(ref center, radius);
	}
	public void ResetDamageCircles() {
		if(_damageCircles != null)
			_damageCircles.Clear();
	}
	private bool IsAreaIn(ref Rect areaRectXY, float areaMinZ, float areaMaxZ) {
		bool bAreaIn = false;

		// The z band is inclusive at both ends and uses the pivot's world z; only then are the
		// damage circles tested against the rect.
		float charZ = cachingTR.position.z;
		if(charZ >= areaMinZ && charZ <= areaMaxZ) {
			bAreaIn = this.DamageHitTest(ref areaRectXY);
		}
		
		return bAreaIn;
	}
	/// <summary>
	/// Treats pos0 to pos1 as a tapered capsule. Example: pos0 (0,0,0), pos1 (100,0,0), radii 10
	/// and 30, pivot (40,30,0): lineLen 100, dmgLen 50, dot 0.8, innerCos 40, rate 0.4, center
	/// (40,0,0), radius 18. A pivot behind pos0 (dot not above 0) stays valid but keeps pos0 and
	/// radius0; a zero-length line is always invalid.
	/// </summary>
	private bool GetValidDamamgeCircle(ref Vector3 pos0, ref Vector3 pos1, float radius0, float radius1, out Vector3 center, out float radius) {
		// [out] center, radius

		bool bValid = false;
		center = pos0;
		radius = radius0;

		Vector3 charPos = this.cachingTR.position;
		Vector3 vLine = pos1 - pos0;
		Vector3 vDmgCen = charPos - pos0;

		float lineLen = vLine.magnitude;
		float dmgLen = vDmgCen.magnitude;

		// Only the distance from pos0 is compared, so a pivot inside that reach but off to the
		// side still counts as valid.
		if(dmgLen < lineLen) {
			bValid = true;

			vLine.Normalize();
			vDmgCen.Normalize();
			float dot = Vector3.Dot(vLine, vDmgCen);
			if(0f < dot) {
				float innerCos = dmgLen * dot;
				float rate = innerCos/lineLen;

				center = pos0 + lineLen*rate*vLine;
				radius = radius0 + (radius1-radius0)*rate;
			}
		}


		return bValid;
	}
	private void UpdateDamageCircle() {
		if(_spriteDataPack != null) {
			// Uses charScale from the position controller, not the product computed in
			// OnCharScaleChanged.
			_spriteDataPack.UpdateDamageCircle(this.charScale, cachingTR, ref _localBoundaryInfo, ref _damageCircles);
		}
	}



	// ==============================
	// Init
	// ==============================
	public static SpriteCharScene Create(Char ownerChar, int iPID) {
		// 캐릭터 생성에서 쓰는 것
		GameObject go = new GameObject("SpriteCharScene(SpriteCtrlShakeX)");
		// AddComponent runs before Init so cachingTR and cachingGO refer to the new object.
		SpriteCharScene scs = go.AddComponent<SpriteCharScene>();
		scs.Init(ownerChar, iPID);
		return scs;
	}
	private void Init(Char ownerChar, int iPID) {

		// attach
		Transform thisTR = cachingTR;
		// Parented under the owner with an identity local transform; the owner is then passed both
		// as ICharObj and as ICharAniCtrl.
		thisTR.parent = ownerChar.cachingTR;
		thisTR.localPosition = Vector3.zero;
		thisTR.localScale = Vector3.one;
		thisTR.localRotation = Quaternion.identity;

		// .
		InitHierarchy(ownerChar, ownerChar, iPID);
	}
	/// <summary>
	/// Order matters: the controllers are created before the sprite instance because OnInitBase
	/// calls OnCharScaleChanged, which dereferences _ctrlPosY and _ctrlScale. The effect roots come
	/// last and read _fixedHudPosY, which keeps its default of 190 unless OnInitBase replaced it.
	/// </summary>
	protected void InitHierarchy(ICharObj charObj, ICharAniCtrl charAniCtrl, int iPID) {
		_charObj = charObj;
		_charAniCtrl = charAniCtrl;

		_damageCircles = new List<RealtimeCircle2D>();

		_ctrlShakeX = SpriteCtrlShake.Create(this.cachingGO);
		_ctrlPosY = SpriteCtrlPos.Create(charObj, this, this.cachingTR);

		Transform trPos = _ctrlPosY.cachingTR;
		_ctrlScale = SpriteCtrlScale.Create(trPos);

		// SpriteDataPack생성으로 _spriteDataPack, _pivotZ 초기화
		this.CreateSpriteInst(_charObj, iPID, _ctrlScale.cachingTR);
		// _charDataPack keeps the character's own pack so it can be restored after a sheep swap.
		_charDataPack = _spriteDataPack; // 원본변수 보관
		_sheepDataPack = null;

		// 이펙트 루트 및 HUD
		Transform trChar = _charObj.trCharObj;
		_effectRoots.Init(trPos, trChar, _fixedHudPosY);
	}
	protected virtual void CreateSpriteInst(ICharObj charObj, int iPID, Transform trParent) {
		// When no pack is found InitBase is skipped and _spriteDataPack stays unset; later calls
		// guard against that.
		SpriteDataPack sdp = SpriteDataPackMgr.Get(iPID, trParent);
		if(sdp != null) {
			InitBase(iPID, sdp);
		}
	}
	/// <summary>
	/// Copies radius and HUD height from the pack, refreshes the boundary info, then derives every
	/// scaled value.
	/// </summary>
	protected override void OnInitBase() {
		// sprite
		_spriteRadius = _spriteDataPack.spriteRadius;

		_fixedHudPosY = _spriteDataPack.spriteInfo.GetHudFixedPosY();
		_isFixedInTheGround = _spriteDataPack.isFixedInTheGround;

		// for update
		this.UpdateBoundaryCircle2D();
		OnCharScaleChanged();
	}
	/// <summary>
	/// The HudSet goes back to HudMgr and the sheep pack back to CharEffectInstMgr; _charDataPack
	/// is only dropped here, since HandOverSpriteDataPack is the path that passes it on.
	/// </summary>
	protected override void OnDestroy() {

		HUD_DestroyObjects();

		if(_damageCircles != null) {
			_damageCircles.Clear();
			_damageCircles = null;
		}
		_charDataPack = null;

		if(_sheepDataPack != null) {
			CharEffectInstMgr.Sheep_Return(_sheepDataPack);
			_sheepDataPack = null;
		}

		_ctrlPosY = null;
		_ctrlShakeX = null;
		_ctrlScale = null;

		_colSphere = null;

		_shadow = null;

		_hudSet = null;

		_effectRoots.Clear();


		base.OnDestroy();
	}


#region Propertys ==============================
	private ICharObj _charObj;
	/// <summary>
	/// Rewritten on every OnLateUpdate and by each damage circle update.
	/// </summary>
	private LOCAL_BOUNDARY_INFO _localBoundaryInfo;
	private List<RealtimeCircle2D> _damageCircles;
	// Current Sprite
	protected SpriteDataPack _charDataPack;
	/// <summary>
	/// Borrowed from CharEffectInstMgr only while in sheep state and always returned through
	/// Sheep_Return.
	/// </summary>
	private SpriteDataPackSheep _sheepDataPack;

	// Controller Sprites
	private SpriteCtrlPos _ctrlPosY;
	private SpriteCtrlShake _ctrlShakeX;
	protected SpriteCtrlScale _ctrlScale;

	// 조건 충족시 활성화
	protected SphereCollider _colSphere;
	protected ShadowSimple _shadow;
	
	// HUD - 조건 충족시 활성화
	protected HudSet _hudSet;

	// EFFECT - Prefab들 종류에 따라 부착하기 위한 Root GameObject들
	protected EFFECT_ROOT_GROUP _effectRoots;


	protected bool _isFixedInTheGround;
	/// <summary>
	/// Starts at 0, so a first SetRendererSortingOrder(0) returns at the early check and changes
	/// nothing.
	/// </summary>
	private int _renderSortingOrder;


	/// <summary>
	/// Used both as the collider radius and as its y offset; keeps 30 until a data pack supplies a
	/// value.
	/// </summary>
	private float _colliderRadiusScaled = 30f;

	/// <summary>
	/// Multiplied by scaleRealTime to give the scale used in OnCharScaleChanged.
	/// </summary>
	private float _scaleSpriteInit = 1f;
	private float _fixedHudPosY = 190f;
	private float _fixedHudPosScaledY = 190f;
	protected float _spriteRadius = 50f;

	/// <summary>
	/// Only the sign is read: a negative value mirrors x offsets for the HUD, collider and attack
	/// positions.
	/// </summary>
	private float _dirScaleX = 1f;
	private float _spriteRadiusScaled = 50f;

	private bool _isSheepState;



	// ==============================
	// sprite
	// ==============================
	public float spriteRadius { get { return _spriteRadiusScaled; } }

	public bool isFixedInTheGround { get { return _isFixedInTheGround; } }

	// ==============================
	// transform
	// ==============================
	// local
	public float scaleRealTime { get { return _ctrlScale.scaleRealTime; } }
	/// <summary>
	/// Read from the position controller, which receives the product of initial and real-time scale
	/// in OnCharScaleChanged.
	/// </summary>
	public float charScale { get { return _ctrlPosY.charScale; } }

	public GameObject goCtrlPosY { get { return _ctrlPosY.cachingGO; } }
	public GameObject goCtrlScale { get { return _ctrlScale.cachingGO; } }
	public Transform trCtrlScale { get { return _ctrlScale.cachingTR; } }
	// effect
	public Transform trEffectTopHudRoot { get { return _effectRoots.hudTarget.tr; } }
	public Transform trEffectTopRoot { get { return _effectRoots.top.tr; } }
	public Transform trEffectCenterRoot { get { return _effectRoots.center.tr; } }
	public Transform trEffectBottomRoot { get { return _effectRoots.bottom.tr; } }
	public Transform trEffectGroundRoot { get { return _effectRoots.ground.tr; } }
	/// <summary>
	/// Returns the same transform as trEffectTopHudRoot.
	/// </summary>
	public Transform trHudTarget { get { return _effectRoots.hudTarget.tr; } } //pause

	public bool isSheepState { get { return _isSheepState; } }

	private Color _spriteColor = Color.white;
	private Color _additiveColor = Color.clear;



	// ==============================
	// shadow
	// ==============================
	private float shadowWidth { get { return _spriteRadiusScaled*2f; } }


	public override void SetActive(bool bActive) {
		base.SetActive(bActive);
		// The ground root lives under trCharObj, so it is switched here alongside the base
		// activation.
		_effectRoots.ground.SetActive(bActive);
	}
#endregion // Propertys




#region CharObj
/// <summary>
/// Passes the character's pack to the caller and clears both references so neither OnDestroy nor a
/// sheep swap touches it again; any sheep pack is returned to its pool. OnResurrection accepts such
/// a pack and reparents it.
/// </summary>
public SpriteDataPack HandOverSpriteDataPack() {
	SpriteDataPack sdp = _charDataPack;
	_spriteDataPack = null;
	_charDataPack = null;

	if(_sheepDataPack != null) {
		CharEffectInstMgr.Sheep_Return(_sheepDataPack);
		_sheepDataPack = null;
	}

	return sdp;
}
#endregion // CharObj


#region Shdow
	public void CreateHudAndShadow(Char ownerChar, bool bHideHudSet) {
		// Shadow
		this.Shadow_Create();

		// Hud
		_hudSet = HudMgr.GetHudSet(ownerChar);
		// Shadow width comes from the current scaled radius; the HudSet is borrowed here, and
		// bHideHudSet hides only its HP bar.
		if(bHideHudSet) {
			_hudSet.ShowHpBar(false);
		}
	}

	protected void Shadow_Create() {
		_shadow = ShadowSimple.CreateShadowSimple(cachingTR, shadowWidth);
	}
	/// <summary>
	/// Keeps the shadow in step with scale; called from OnCharScaleChanged.
	/// </summary>
	private void Shadow_OnScale() {
		if(_shadow != null) {
			_shadow.SetWidth(shadowWidth);
		}
	}
#endregion // Shadow

	/// <summary>
	/// Death and card reset both just release the HudSet.
	/// </summary>
	public void OnDead() {
		HUD_OnDead();
	}
	public void OnResetCard() {
		HUD_OnDead();
	}
	public void OnResurrection(Char ownerChar, int iPID, SpriteDataPack sdp) {
		// The sprite is restored before the HUD is borrowed again.
		resetSpriteData(iPID, sdp);
		HUD_Resurrection(ownerChar);
	}

	protected void resetSpriteData(int iPID, SpriteDataPack sdp) {
		// A provided pack is reparented under the scale controller; otherwise a fresh one is
		// fetched. ChangeSpriteDataPack then activates it, and colors end up reset to white with
		// no additive tint.
		SetActive(true);

		Transform trCtrlScale = _ctrlScale.cachingTR;

		// reset
		if(sdp != null) {
			_charDataPack = sdp;
			_charDataPack.SetParent(trCtrlScale);
		} else {
			_charDataPack = SpriteDataPackMgr.Get(iPID, trCtrlScale);
		}
		if(_charDataPack != null) {
			ChangeSpriteDataPack(_charDataPack);
		}

		_ctrlPosY.OnResurrection();
		SetSpriteColor(Color.white);
		ResetAdditiveColor();
	}


	// ==============================
	// public func
	// ==============================
	public Vector3 GetCurrentSpriteCenter() {
		// World position of the center effect root, or Vector3.zero once the roots are cleared.
		return this._effectRoots.center.GetWorldPostion();
	}
	public Vector3 GetLocalCenterPos() {
		return this._effectRoots.center.GetLocalPostion();
	}
	public float GetLocalTopY() {
		return this._effectRoots.top.GetLocalPostion().y;
	}
	public float GetLocalCenterY() {
		return this._effectRoots.center.GetLocalPostion().y;
	}
	public void SetTransformLocalPosY(float posY) {
		_ctrlPosY.SetLocalPosY(posY);
	}

	public void SetRealTimeScale(float fScale) {
		_ctrlScale.scaleRealTime = fScale;
		// Setting the real-time scale alone would not move anything; OnCharScaleChanged propagates
		// it.
		OnCharScaleChanged();
	}
	public void SetSpriteInitScale(float fScale) {
		_scaleSpriteInit = fScale;
		// The initial scale goes to the character pack directly and also into the product used for
		// everything else.
		if(_charDataPack != null)
			_charDataPack.SetScale(fScale);
		OnCharScaleChanged();
	}
	private void OnCharScaleChanged() {
		// Example: initial 0.8 and real-time 1.5 give 1.2, so radius 50 becomes 60 and HUD height
		// 190 becomes 228; the collider radius is only updated when a pack is present.
		float charScale = _scaleSpriteInit*scaleRealTime;
		_spriteRadiusScaled = _spriteRadius*charScale;
		_fixedHudPosScaledY = _fixedHudPosY*charScale;

		if(_spriteDataPack != null) {
			_colliderRadiusScaled = _spriteDataPack.GetColliderRadius()*charScale;
		}

		_ctrlPosY.OnScaleChanged(charScale);
		_effectRoots.SetLocalScale(charScale);
		HUD_OnScaleChanged(charScale);
		Shadow_OnScale();
	}
	/// <summary>
	/// Only stored; HUD and collider positions pick it up in the next OnLateUpdate, attack
	/// positions at their next event.
	/// </summary>
	public void OnSpriteDirectionChanged(float fScaleX) {
		_dirScaleX = fScaleX;
	}


#region Sprite Animation ==============================
	protected override void OnAniPlay() {
		// Starting or stopping an animation cancels any trigger-event shake, while pause and
		// resume only pause it.
		ShakeCancelByTriggerEvent();
		base.OnAniPlay();
	}
	protected override void OnAniPause() {
		ShakeSetPause(true);
		base.OnAniPause();
	}
	protected override void OnAniResume() {
		ShakeSetPause(false);
		base.OnAniResume();
	}
	protected override void OnAniStop() {
		ShakeCancelByTriggerEvent();
		base.OnAniStop();
	}

	public override void OnAniEvent_CharShakeX(int dx, float lifetime) {
		// Pixel offsets are scaled by charScale, e.g. dx 8 at scale 1.5 shakes by 12; a zero
		// offset or non-positive lifetime is ignored. The camera shakes below follow the same
		// rule.
		if(dx != 0f && lifetime > 0f) {
			ShakeByTriggerEvent(dx*charScale, lifetime);
		}
	}
	public override void OnAniEvent_CameraShakeY(int dy, float lifetime) {
		if(dy != 0f && lifetime > 0f) {
			CameraEffector.ShakePositionY(dy*charScale, lifetime, false);
		}
	}
	public override void OnAniEvent_CameraShakeXY(int dxy, float lifetime) {
		if(dxy != 0f && lifetime > 0f) {
			CameraEffector.ShakePosition(dxy*charScale, lifetime, false);
		}
	}
	public override void OnAniEvent_FlashBack() {
		// No flash-back after the stage has ended.
		if(MonoSingleton<StageManager>.instance.isGameEnd) { return; }
		CameraEffector.FlashBackStart();
	}


	public override void OnAniEvent_SoundUnit(Info_Sound.E_FX_UNIT eType, int efxFixedPID, bool bExclusiveSound) {
		// Sound events are forwarded unchanged to the base sound helpers.
		Sound_PlayFxUnit(eType, efxFixedPID, bExclusiveSound);
	}
	public override void OnAniEvent_SoundBattleAtk(Info_Sound.E_FX_BATTLE_ATTACK eType, int efxFixedPID, bool bExclusiveSound) {
		Sound_PlayFxBattleAtk(eType, efxFixedPID, bExclusiveSound);
	}
	public override void OnAniEvent_SoundBattleSkill(int pidUnit, int idxSkill, Info_Sound.E_FX_BATTLE_SKILL_SUB eSubType, bool bExclusiveSound) {
		Sound_PlayFxBattleSkill(pidUnit, idxSkill, eSubType, bExclusiveSound);
	}
	public override void OnAniEvent_SoundBattleHit(Info_Sound.E_FX_BATTLE_HIT eType, int efxFixedPID, bool bExclusiveSound) {
		Sound_PlayFxBattleHit(eType, efxFixedPID, bExclusiveSound);
	}
	public override void OnAniEvent_SoundFxEtc(Info_Sound.E_FX_ETC eType, bool bExclusiveSound) {
		Sound_PlayFxEtc(eType, bExclusiveSound);
	}

	private bool checkEnableAniEvent_Attack() {
		// Attack events need an animation controller and a running stage; otherwise they are
		// dropped.
		return _charAniCtrl != null && !MonoSingleton<StageManager>.instance.isGameEnd;
	}
	public override void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY) {
		if(checkEnableAniEvent_Attack()) {
			// Animation data gives positions in unscaled, unflipped units, so they are converted
			// before reaching the controller.
			recalcAttackLocalPos(ref attackLocalPosX, ref attackLocalPosY);
			_charAniCtrl.OnAniEvent_AttackNormal(attackLocalPosX, attackLocalPosY);
		}
	}
	public override void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY) {
		if(checkEnableAniEvent_Attack()) {
			recalcAttackLocalPos(ref attackLocalPosX, ref attackLocalPosY);
			_charAniCtrl.OnAniEvent_AttackBattleCry(attackLocalPosX, attackLocalPosY);
		}
	}
	public override void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY) {
		if(checkEnableAniEvent_Attack()) {
			recalcAttackLocalPos(ref attackLocalPosX, ref attackLocalPosY);
			_charAniCtrl.OnAniEvent_AttackSkill(idSkill, attackLocalPosX, attackLocalPosY);
		}
	}
	public override void OnAniEvent_SummonerSpawn() {
		if(checkEnableAniEvent_Attack()) {
			// Uses the same gate as the attacks but carries no position.
			_charAniCtrl.OnAniEvent_SummonerSpawn();
		}
	}
	public float GetWidth() {
		// Returns the scaled radius, i.e. half the width, same as spriteRadius.
		return _spriteRadiusScaled;
	}

	/// <summary>
	/// Example: (20, 40) at scale 1.5 facing left becomes (-30, 60).
	/// </summary>
	private void recalcAttackLocalPos(ref float attackLocalPosX, ref float attackLocalPosY) {
		float charScale = this.charScale;
		attackLocalPosX = attackLocalPosX*charScale;
		attackLocalPosY = attackLocalPosY*charScale;
		if(_dirScaleX < 0f) {
			attackLocalPosX = -attackLocalPosX;
		}
	}
#endregion // Sprite Animation


public override void SetRendererSortingOrder(int sortOrder) {
		// fast cancel
		if(_renderSortingOrder == sortOrder) { return; }
		_renderSortingOrder = sortOrder;

		// sprite
		base.SetRendererSortingOrder(sortOrder);
		// shodow
		if(_shadow != null) {
			SortingOrderUtil.SetOrder(_shadow.cachingGO, sortOrder);
		}
		// effect
		_effectRoots.top.SetRendererSortingOrder(sortOrder);
		_effectRoots.center.SetRendererSortingOrder(sortOrder);
		_effectRoots.bottom.SetRendererSortingOrder(sortOrder);
		_effectRoots.ground.SetRendererSortingOrder(sortOrder);
	}
	public int GetSortOrder() {
		return _renderSortingOrder;
	}







	// ==============================
	// Sprite Color
	// ==============================
	public void SetSpriteAlpha(float fAlpha) {
		// The color is cached so ChangeSpriteDataPack can reapply it after a pack swap.
		_spriteColor.a = fAlpha;
		if(_spriteDataPack != null) {
			_spriteDataPack.SetSpriteColor(ref _spriteColor);
		}
	}
	public float GetSpriteAlpha() { return _spriteColor.a; }

	public Color GetSpriteColor() { return _spriteColor; }
	public void SetSpriteColor(Color color) {
		_spriteColor = color;
		if(_spriteDataPack != null) {
			_spriteDataPack.SetSpriteColor(ref _spriteColor);
		}
	}
	public void SetAdditiveColor(Color color) {
		// Cached like the sprite color so it survives pack swaps; Color.clear means no additive
		// tint.
		_additiveColor = color;
		if(_spriteDataPack != null) {
			_spriteDataPack.SetAdditiveColor(ref _additiveColor);
		}
	}
	public void ResetAdditiveColor() {
		SetAdditiveColor(Color.clear);
	}





	// ==============================
	// Sheep
	// ==============================
	public void ChangeToSheep(bool toSheep, bool bDead = false) {
		// Requests for the current state are ignored, so the transition effect plays only on a
		// real change.
		if(toSheep == _isSheepState) { return; }
		_isSheepState = toSheep;

		if(toSheep) {
			if(_sheepDataPack == null) {
				// The sheep pack hangs under the position controller, not the scale controller,
				// and the character pack is hidden and stops sending animation events to this
				// object.
				_sheepDataPack = CharEffectInstMgr.Sheep_Get(this, _ctrlPosY.cachingTR);
				if(_charDataPack != null) {
					_charDataPack.SetActive(false);
					_charDataPack.Anim_SetListener(null);
				}
				ChangeSpriteDataPack(_sheepDataPack);

				if(_sheepDataPack != null) {
					this.Ani_Play(SpriteAniName.E_TYPE.BattleCry, true);
				}
			} else {
				// Reached only if a sheep pack is still held; it is reused as is, without the
				// BattleCry animation.
				Debug.LogWarning("SetToSheep() : _sheepDataPack must be NULL!!");
				_spriteDataPack = _sheepDataPack;
				_sheepDataPack.SetActive(true);
			}
		} else {
			if(_sheepDataPack != null) {
				CharEffectInstMgr.Sheep_Return(_sheepDataPack);
				_sheepDataPack = null;
			}
			// Returning restores the character pack and plays Idle, except on death so the death
			// animation chosen by the caller is not replaced.
			ChangeSpriteDataPack(_charDataPack);

			if(!bDead && _charDataPack != null) {
				this.Ani_Play(SpriteAniName.E_TYPE.Idle, true);
			}
		}

		// effect
		CharEffectInstMgr.CreateSheepTransEffect(_charObj);
	}
	/// <summary>
	/// Makes the pack active, routes its animation events to this object, reapplies cached colors,
	/// and recomputes scale even when sdp is null.
	/// </summary>
	private void ChangeSpriteDataPack(SpriteDataPack sdp) {
		_spriteDataPack = sdp;

		if(_spriteDataPack != null) {
			_spriteDataPack.SetActive(true);
			_spriteDataPack.Anim_SetListener(this);

			SpriteColorSet(_spriteColor);
			AdditiveColorSet(_additiveColor);
		}

		OnCharScaleChanged();
	}




	// ==============================
	// Collider/Rigidbody for Input
	// ==============================
	public Rigidbody AddSphereCollider(GameObject go, out SphereCollider sc, bool bCreateRigidBody = true) {
		// Reuses existing components where present; the collider is a trigger and the rigidbody is
		// kinematic without gravity, and the collider is stored so OnLateUpdate keeps it in sync.
		// Returns null when no rigidbody is requested.
		Rigidbody rb = null;

		// collider
		sc = go.GetComponent<SphereCollider>();
		if(sc == null) {
			sc = go.AddComponent<SphereCollider>();
		}
		if(sc != null) {
			sc.isTrigger = true;

			UpdateCollider(ref sc);
		}
		_colSphere = sc;

		// rigidbody
		if(bCreateRigidBody) {
			rb = go.GetComponent<Rigidbody>();
			if(rb == null) {
				rb = go.AddComponent<Rigidbody>();
			}
			if(rb != null) {
				rb.useGravity = false;
				rb.freezeRotation = true;
				rb.isKinematic = true; // 밀리는 문제
			}
		}

		return rb;
	}
	/// <summary>
	/// The center's y equals the radius so the sphere's bottom rests at local y 0, e.g. radius 30
	/// spans y 0 to 60; x follows the mirrored boundary center.
	/// </summary>
	private void UpdateCollider(ref SphereCollider sc) {
		if(sc == null) { return; }

		Vector3 offset;
		offset.x = _localBoundaryInfo.centerX;
		if(_dirScaleX < 0f) {
			offset.x = -offset.x;
		}
		offset.y = _colliderRadiusScaled;
		offset.z = 0f;

		sc.center = offset;
		sc.radius = _colliderRadiusScaled;
	}





#region Boundary circle2D ==============================
	/// <summary>
	/// During BattleCryCine the bottom is clamped into 0 to 100 and top and center shift by the
	/// same amount, keeping the shape: bottomY -20 becomes 0 with everything raised by 20, bottomY
	/// 130 becomes 100 with everything lowered by 30.
	/// </summary>
	private void UpdateBoundaryCircle2D() {
		if(_spriteDataPack != null) {
			_spriteDataPack.CalcLocalBoundaryInfo(this.charScale, ref _localBoundaryInfo);

			// 컷신 배틀크라이 예외처리
			if(this.Ani_IsCurrentName(SpriteAniName.E_TYPE.BattleCryCine)) {
				float bottom = Mathf.Clamp(_localBoundaryInfo.bottomY, 0f, 100f);
				if(bottom != _localBoundaryInfo.bottomY) {
					// offset
					float offset = bottom - _localBoundaryInfo.bottomY;
					_localBoundaryInfo.topY += offset;
					_localBoundaryInfo.centerY += offset;

					// set
					_localBoundaryInfo.bottomY = bottom;
				}
			}
		}
	}
#endregion // Boundary circle2D




	/// <summary>
	/// Forwards to DoDamageHitMotion and discards its result.
	/// </summary>
	public void SetDamageReaction(bool bBasicAttack, bool bDead, bool bCritical, float dirHit, int iDeadOrDamageKnockBack) {
		// 여기서 비곡예는 죽는 모션. 값은 안되지만 lastStandShield가 돌아가면서 데미지를 입으면 여기로 온다.
		this.DoDamageHitMotion(bBasicAttack, bDead, bCritical, dirHit, iDeadOrDamageKnockBack);
	}
	protected bool DoDamageHitMotion(bool bBasicAttack, bool bDead, bool bCritical, float dirHit, int iDeadOrDamageKnockBack) {
		// The sheep state is captured before any revert so the hit motion still knows the
		// character was a sheep.
		bool bPrevSheepState = _isSheepState;

		// A dying summoner character goes through the position controller's motion instead of
		// being paused at once.
		bool bForceDeadByRevivableMaster = bDead && _charObj.IsSummonerChar();

		// A dying sheep is first turned back, then plays the lie-down death or falls back to the
		// plain death animation, unless it is a summoner.
		if(_isSheepState && bDead) {
			ChangeToSheep(false, bDead);
			if(!bForceDeadByRevivableMaster && !this.Ani_PlayDeadLieDown()) {
				this.Ani_PlayDead();
			}
		}

		bool bActiveInHierarchy = this.cachingGO.activeInHierarchy;
		if(bActiveInHierarchy) {
			// When inactive in the hierarchy nothing further happens and false is returned; a
			// non-summoner death pauses the animation and reports the dead motion as done
			// immediately.
			if(!bDead || bForceDeadByRevivableMaster) {
				_ctrlPosY.DoDamageHitMotion(bBasicAttack, bDead, bCritical, bPrevSheepState, dirHit, _dirScaleX, iDeadOrDamageKnockBack);
			} else {
				// 완료! 진입하면 노틱도, 애니완료 노틱도 오지 않고 꺼진다는 뜻
				this.Ani_Pause();
				_charObj.Notify_DeadMotionDone();
			}
		}

		return bActiveInHierarchy;
	}

	public void Cancel_DamageMotion() {
		_ctrlPosY.CancelDamageUpdates();
	}
	public void SetForceDead() {
		// A summoner is forced dead through the controller and lies down; any other character
		// reports the dead motion as done right away.
		if(_charObj.IsSummonerChar()) {
			_ctrlPosY.SetForceDead();
			Ani_PlayDeadLieDown();
		} else {
			_charObj.Notify_DeadMotionDone();
		}
	}

	protected override void OnLateUpdate() {
		// Boundary info is refreshed first so the collider and HUD placement use this frame's
		// values.
		UpdateBoundaryCircle2D();

		UpdateCollider(ref _colSphere);

		// hp는 스케일이 갱신되지 않아 특별히 갱신해줘야 한다.
		HUD_RecalcPosition();

		base.OnLateUpdate();
	}

	protected override void CalcGroundCullY(float fGroundCullOffsetY) {
		// The normalized ground-cull height is computed from this transform by CameraEffector and
		// handed to the base.
		float normalizedY = CameraEffector.CalcGroundCullNormalizedY(cachingTR, fGroundCullOffsetY);
		SetGroundCullNormalizedY(normalizedY);
	}


#region HPGaugeSet
// HUD를 수동으로 관리할 필요가 있는 곳에서(ex. Buff) ref로 참조시키기 때문에 캡슐화가 망가진 기능
public void CalcPosUI(Transform trHudSet, out Vector2 posUI) {
	// Maps the HUD target transform to a UI position for the given HudSet transform.
	CameraEffector.CalcPosUI(trHudSet, _effectRoots.hudTarget.tr, out posUI);
}
#endregion


#region BattleCry
	public override bool Ani_Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade = true, bool isDamageOrHitPieceMotion = false, bool bCallFromCineBattleCryEfxStart = false) {
		// 예외조건
		bool bRet = true;
		// A BattleCryCine request from ordinary callers only runs the ready step and returns true;
		// only OnCineBattleCryEfxStart passes the flag that plays it for real, and the flag is
		// always sent to the base as false.
		if(eAniName == SpriteAniName.E_TYPE.BattleCryCine && !bCallFromCineBattleCryEfxStart) {
			// 이걸 우선시 한 이유는 오브젝트 생성과 ActiveInHierarchy all for_Seq가 동일하기 때문에 코딩이 바람직하지 않게 된다. (FxData에서 처리하는것도 바람직하지 않은 예외조작인 것은 마찬가지.)
			this.Ani_PlayForCineBattleCryReady();
		} else {
			bRet = base.Ani_Play(eAniName, bCrossFade, isDamageOrHitPieceMotion, false);
		}
		return bRet;
	}
	protected override bool PrecheckOnAnimCompleted(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled) {
		// Reports completion as allowed once the position controller is gone.
		return _ctrlPosY == null? true : _ctrlPosY.PrecheckOnAnimCompleted(eAniNameType, bPlayCanceled);
	}


	public bool IsEnableCineBattleCry() {
		// 해당 프리팹에 VFX프리팹이 등록되어있는지? (애니는 Idle/Run/Attack/BattleCry 4종류 으로 체크한 후 호출한다.)
		return SpriteDataPackMgr.IsExistCineBattleCryEfxData(_charPID);
	}
	public void OnCineBattleCryEfxStart(Transform trTempParent) {
		// 조작
		if(_spriteDataPack != null) {
			// The pack is moved under the temporary parent with the current facing, sorting is set
			// to 0, then the cinematic animation plays without cross-fade.
			_spriteDataPack.OnCineBattleCryEfxStart(trTempParent, _dirScaleX);
			this.SetRendererSortingOrder(0);

			this.Ani_Play(SpriteAniName.E_TYPE.BattleCryCine, false, false, true);
		}
	}
	public void OnCineBattleCryEfxFinish() {
		// 원복
		if(_hudSet != null) {
			_hudSet.OnCineBattleCryEfxFinish();
		}

		if(_spriteDataPack != null) {
			_spriteDataPack.OnCineBattleCryEfxFinish(_ctrlScale.cachingTR);
		}

		// 애니는? SAS가 알아서?
	}
	public void OnCineBattleCryEfxForceQuitByUI() {
		// Acts only while BattleCryCine is the current animation.
		if(!this.Ani_IsCurrentName(SpriteAniName.E_TYPE.BattleCryCine)) { return; }

		if(_spriteDataPack != null) {
			_spriteDataPack.OnCineBattleCryEfxForceQuitByUI();
		}
	}
	public void OnSkillPauseFinish() {
		// Forwards the end of the skill pause to the HudSet when one is held.
		if(_hudSet != null) {
			_hudSet.OnSkillPauseFinish();
		}
	}
#endregion // BattleCry
}
