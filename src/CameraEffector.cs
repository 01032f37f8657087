using System.Collections;
using UnityEngine;

/// <summary>
/// Camera effects hub. The static members forward to the single live instance in This and fall back
/// to defaults when it is null.
/// </summary>
public class CameraEffector : CachingMonoBehaviour {
	static public CameraEffector This = null;
	
	static public float GetScreenWidth () {
		// 1280 is the virtual UI width also used by the rate helpers below.
		return This == null ? 1280.0f : This.screenWidth;
	}
	
	static public float GetCameraVelocity () {
		return This == null ? 0.0f : This.cameraVelocity;
	}
	
	static public Camera GetGameCamera () {
		return This == null ? Camera.main : This._gameCamera;
	}
	
	static public Camera GetUICamera () {
		return This == null ? UICamera.mainCamera : This._uiCamera;
	}
	
	static public void GetGameCameras (out Camera gameCamera, out Camera uiCamera) {
		if ( This == null ) {
			gameCamera = Camera.main;
			uiCamera = UICamera.mainCamera;
		}
		else {
			gameCamera = This._gameCamera;
			uiCamera = This._uiCamera;
		}
	}
	
	// UI의 Virtual Resolution(1280 * 720) / pixelResolution 값을 반환
	static public void GetCameraRateXY (out float rateX, out float rateY) {
		Camera uiCamera = GetUICamera ();
		
		// Virtual over pixel size, e.g. a 1920-pixel-wide camera gives rateX = 1280 / 1920 ≈
		// 0.667.
		rateX = 1280.0f / uiCamera.pixelWidth;
		rateY = 720.0f / uiCamera.pixelHeight;
	}
	
	// pixelResolution(currPixelWidth, currPixelHeight) / VirtualResolution(1280 * 720) 값을 반환
	static public void GetScreenRateXY (out float rateX, out float rateY, out int pixelWidth, out int pixelHeight) {
		Camera uiCamera = GetUICamera ();
		
		pixelWidth = uiCamera.pixelWidth;
		pixelHeight = uiCamera.pixelHeight;
		
		// Inverse of GetCameraRateXY, e.g. 1920 / 1280 = 1.5.
		rateX = pixelWidth / 1280.0f;
		rateY = pixelHeight / 720.0f;
	}
	
	// posWorld의 UI 볼 수 있는지 체크한 후 posUI 정규화된 UI거리로 변환하는 함수
	static public bool CheckVisibility (ref Vector3 posWorld, out Vector3 posUI) {
		return HUDText.CheckVisibility (This == null ? Camera.main : This._gameCamera, posWorld, out posUI);
	}
	
	// posUI를 갖고 보이는지 체크
	static public bool CheckVisibility (ref Vector3 posUI) {
		return HUDText.CheckVisibility (This == null ? Camera.main : This._gameCamera, ref posUI);
	}
	
	// posUI를 카메라 위치로 사정거리를 재조정함.
	static public void AdjustPosUI (Transform tr, ref Vector3 posUI) {
		HUDText.AdjustPosUI (This == null ? UICamera.mainCamera : This._uiCamera, tr, ref posUI);
	}
	
	// posWorld -> posUI로 변환 ( posWorld를 UITransform 로컬위치로 변환해줌)
	static public void CalcPosUI(Transform tr, ref Vector3 posWorld) 
	{
		Camera cameraInGame;
		Camera cameraInUI;
		GetGameCameras(out cameraInGame, out cameraInUI);
		// Viewport coordinates run from 0 to 1 across the game camera, and AdjustPosUI maps them
		// into tr's UI space.
		Vector3 vPos = cameraInGame.WorldToViewportPoint(posWorld);
		HUDText.AdjustPosUI(cameraInUI, tr, ref vPos);
		posWorld = vPos;
	}
	
	static public void CalcPosUI(Transform trHudSet, Transform trHudTarget, out Vector2 pos2D) 
	{
		Camera cameraInGame;
		Camera cameraInUI;
		GetGameCameras(out cameraInGame, out cameraInUI);
		Vector3 vPos = cameraInGame.WorldToViewportPoint(trHudTarget.position);
		HUDText.AdjustPosUI(cameraInUI, trHudSet, ref vPos);
		pos2D.x = vPos.x;
		pos2D.y = vPos.y;
	}
	
	// 월드 트랜스폼을 스크린 포인트로 반환
	static public Vector3 WorldToScreenPoint(Transform tr)
	{
		Camera cameraInUI = GetUICamera();
		return cameraInUI.WorldToScreenPoint(tr.position);
	}
	
	// 캐릭터의 ground cull을 위한 정규화된 좌표값을 반환함 (초기에 호출될 수 있으니 유의하여 호출)
	// 동일한 루틴이라 공통화시킴.
	static public float CalcGroundCullNormalizedY (Transform trChar, float fGroundCullOffsetY) {
		// Returns 0 before Start has set This, since this may be called early.
		return This == null ? 0.0f : CalcGroundCullNormalizedY (This._gameCamera, trChar, fGroundCullOffsetY);
	}
	
	static public float CalcGroundCullNormalizedY (Camera camera, Transform trChar, float fGroundCullOffsetY) {
		if ( camera == null ) {
			return 0.0f;
		}
		
		Vector3 vPos = trChar.position;
		vPos.y += fGroundCullOffsetY;
		// Viewport y of the character's point raised by the offset: 0 at the bottom of the view, 1
		// at the top.
		return camera.WorldToViewportPoint (vPos).y;
	}
	
	// 화면을 카메라 스크린 끝에서부터 화면 중앙으로 좁게 만듬
	static public void FlashBackStart () {
		if ( This != null ) {
			This.flashBackStart ();
		}
	}
	
	// 액티브 스킬 발동 시 추가된 화면 효과 시작
	static public void ActiveSkillPauseBack (bool bFadeIn) {
		if ( This != null ) {
			This.activeSkillPauseBack (bFadeIn);
		}
	}
	
	// 액티브 스킬 발동 시 추가된 화면 효과 판별
	static public bool IsBlackScreenVisible () {
		return This == null ? false : This.isBlackScreenVisible;
	}
	
	// 위 아래로 카메라 흔듬
	static public void ShakePositionY (float amountVal, float time, bool bIgnorable = false) {
		// A zero amount or a non-positive time is a no-op, so no running shake is cancelled for
		// it.
		if ( time <= 0.0f || amountVal == 0.0f ) {
			return;
		}
		
		if ( This != null ) {
			This.shakePositionY (amountVal, time, bIgnorable);
		}
	}
	
	// XY 카메라 흔듬
	static public void ShakePosition (float amountValXY, float time, bool bIgnorable = false) {
		if ( time <= 0.0f || amountValXY == 0.0f ) {
			return;
		}
		
		if ( This != null ) {
			This.shakePosition (amountValXY, time, bIgnorable);
		}
	}
	
	// vec3로 각 축마다 카메라 흔듬
	static public void ShakePosition (Vector3 amount, float time, bool bIgnorable = false) {
		// Only time is checked here; a zero vector still replaces any current shake.
		if ( time <= 0.0f ) {
			return;
		}
		
		if ( This != null ) {
			This.shakePosition (ref amount, time, bIgnorable);
		}
	}
	
	// 카메라 흔들기, 줌등 멈추게함
	static public void Pause () {
		if ( This != null ) {
			This.pause ();
		}
	}
	
	// 카메라 흔들기, 줌등 다시 시작하게함
	static public void Resume () {
		if ( This != null ) {
			This.resume ();
		}
	}
	
	// 시네마틱 - 뽀샤시 필터 시작 알림
	static public void OnCineBattleCryEfxStart () {
		if ( This != null ) {
			This.onCineBattleCryEfxStart ();
		}
	}
	
	// 시네마틱 - 뽀샤시 필터 종료 알림
	static public void OnCineBattleCryEfxFinish (ICharObj battleCryCharObj) {
		if ( This != null ) {
			This.onCineBattleCryEfxFinish (battleCryCharObj);
		}
	}
	
	// 도전 중 옵션 변경 관련 델리게이트 처리를 위한 함수들
	static public void Notify_OptionChanged_CameraShake (bool useCameraShake) {
		if ( This != null ) {
			This.onOptionChanged_CameraShake (useCameraShake);
		}
	}
	
	static public void Notify_FollowCameraStart () {
		if ( This != null ) {
			This.onFollowCameraMoveStart ();
		}
	}
	
	static public void Notify_FollowCameraComplete () {
		if ( This != null ) {
			This.onFollowCameraMoveComplete ();
		}
	}
	
	[System.Serializable]
	public class ScreenPlaneSetting {
		public Color	color;
		public float	fadeInTime	= 0.0f;
		public float	fadeOutTime	= 0.0f;
		
		// 페이드인 속도
		public float fadeInSpeed {
			// Speed is the inverse of duration, e.g. 0.2 s gives 5 per second; zero or negative
			// time gives speed 0.
			get { return fadeInTime <= 0.0f ? 0.0f : 1.0f / fadeInTime; }
		}
		
		// 페이드아웃 속도
		public float fadeOutSpeed {
			get { return fadeOutTime <= 0.0f ? 0.0f : 1.0f / fadeOutTime; }
		}
		
		public ScreenPlaneSetting (byte r, byte g, byte b, byte a, float inTime, float outTime) {
			color = new Color32 (r, g, b, a);
			fadeInTime = inTime;
			fadeOutTime = outTime;
		}
	}
	
	[System.Serializable]
	public class FlashBackSetting : ScreenPlaneSetting {
		public float fadeInRemainTime = 0.0f;
		
		public FlashBackSetting (byte r, byte g, byte b, byte a, float inTime, float remainTime, float outTime) : base (r, g, b, a, inTime, outTime) {
			fadeInRemainTime = remainTime;
		}
	}
	
	private Transform		_parentTR		= null;
	
	private tk2dCamera		_gameCameraTK2D		= null;
	private Camera		_gameCamera		= null;
	private GameObject	_gameCameraGO		= null;
	private Transform	_gameCameraTR		= null;
	private Camera		_uiCamera		= null;
	private BlackScreenPlane _backScreen		= null;
	private FlashBackPlane	_flashBackScreen	= null;
	private iTween		_shaker			= null;
	
	[SerializeField]
	[HideInInspector]
	private ScreenPlaneSetting	_blackScreenSetting	= new ScreenPlaneSetting ( 0, 0, 0, 200, 0.2f, 0.2f );
	
	[HideInInspector]
	[SerializeField]
	private FlashBackSetting	_flashBackSetting	= new FlashBackSetting ( 255, 255, 255, 255, 0.1f, 0.05f, 0.5f );
	
	/// <summary>
	/// 640 is half the 1280 virtual width, the centre x used before Start reads the real position.
	/// </summary>
	private float		_cameraPosPrevX		= 640.0f;
	private float		_cameraVelocityX	= 0.0f;
	private bool		_isEnableCameraEffect	= true;
	private bool		_puased			= false;
	
	// 게임에서 보여지는 화면의 폭을 반환
	private float screenWidth {
		get { return _gameCameraTK2D == null ? 1280 : _gameCameraTK2D.nativeResolutionWidth; }
	}
	
	// 게임에서 보여지는 화면의 실제 폭을 반환, 필터 등의 크기에 사용
	private float visibleScreenWidth {
		get { return _gameCameraTK2D == null ? 1280 : _gameCameraTK2D.nativeResolutionWidth; }
	}
	
	// 게임에서 보여지는 화면의 실제 높이 반환, 필터 등의 크기에 사용
	private float visibleScreenHeight {
		get { return _gameCameraTK2D == null ? 720 : _gameCameraTK2D.nativeResolutionHeight; }
	}
	
	// 부모 카메라 위치 반환 ( 실제 연출에 사용되는 카메라의 위치 반환 )
	public Vector3 cameraPosition {
		get { return _parentTR == null ? Vector3.zero : _parentTR.position; }
	}
	
	// 카메라 속도 반환
	public float cameraVelocity {
		get { return _cameraVelocityX; }
	}
	
	// 액티브 스킬 발동 시 추가된 Black Screen이 보이고 있는지 여부를 반환함
	public bool isBlackScreenVisible {
		get { return _backScreen == null ? false : _backScreen.IsActive (); }
	}
	
	void Start () {
		// Registering before the checks means This points here even if the tk2d camera is missing
		// and this component destroys itself.
		This = this;
		
		_parentTR = cachingTR.parent;
		
		_gameCamera = Camera.main;
		_gameCameraTK2D = _gameCamera.GetComponent<tk2dCamera> ();
		if ( _gameCameraTK2D == null ) {
			Debug.LogError ("There is no tk2dCamera!");
			DestroyImmediate (this);
			return;
		}
		
		_gameCameraGO = _gameCameraTK2D.gameObject;
		_gameCameraTR = _gameCameraTK2D.transform;
		
		_uiCamera = UICamera.mainCamera;
		
		_cameraPosPrevX = cameraPosition.x;
		_cameraVelocityX = 0.0f;
		
		float backScreenZ = 1.0f;
		int backScreenDepth = 5;
		// The dimming plane is made once and kept; the flash plane is created lazily on first use.
		_backScreen = BlackScreenPlane.Create (_gameCameraTR, _gameCameraTK2D, backScreenZ, backScreenDepth, _blackScreenSetting);
		_flashBackScreen = null;
	}
	
	protected override void OnDestroy () {
		This = null;
		
		_parentTR = null;
		
		_gameCameraTK2D = null;
		_gameCamera = null;
		_gameCameraGO = null;
		_gameCameraTR = null;
		_uiCamera = null;
		_backScreen = null;
		
		base.OnDestroy ();
	}
	
	// 카메라 속도 체크
	void LateUpdate () {
		// Reset each frame so paused or motionless frames report zero velocity.
		_cameraVelocityX = 0.0f;
		
		if ( _puased ) {
			return;
		}
		
		// Unscaled time keeps the velocity meaningful while timeScale is changed, e.g. moving 64
		// units in 0.016 s gives 4000 units per second.
		float timeDelta = Time.unscaledDeltaTime;
		if ( timeDelta > 0.0f ) {
			float posX = cameraPosition.x;
			if ( posX != _cameraPosPrevX ) {
				_cameraVelocityX = (posX - _cameraPosPrevX) / timeDelta;
				_cameraPosPrevX = posX;
			}
		}
	}
	
	// 옵션을 실시간으로 변경 시는 해당 옵션에 대한 설정을 바꿈
	void onOptionChanged_CameraShake (bool useCameraShake) {
		if ( !useCameraShake && _shaker != null ) {
			cancelShake ();
		}
	}
	
	// Camera Optimize (HideTile, AutoRadius 등으로 인해)
	void onFollowCameraMoveStart () {
		// Camera.fieldOfView 값 수정시 타일들이 순간적으로 사라짐을 막기 위해 보간처리시에는 비활성화시킴
		_isEnableCameraEffect = false;
		cancelShake ();
		// Refreshes HUD visibility every frame until the move completes.
		StartCoroutine (UpdateHudTexVisiblity());
	}
	
	IEnumerator UpdateHudTexVisiblity() {
		while (true) {
			HudMgr.UpdateHudTexVisiblity ();
			yield return null;
		}
	}
	
	void onFollowCameraMoveComplete () {
		_isEnableCameraEffect = true;
		// This stops every coroutine on this component, not only the HUD refresh loop.
		StopAllCoroutines ();
	}
	
	void activeSkillPauseBack (bool bFadeIn) {
		if ( _backScreen != null ) {
			_backScreen.FadeStart (bFadeIn);
		}
	}
	
	void flashBackStart () {
		// The first call creates the plane, which is passed true for what looks like an immediate
		// start; later calls restart the existing plane.
		if ( _flashBackScreen == null ) {
			float z = 1.0f;
			_flashBackScreen = FlashBackPlane.Create (_gameCameraTR, _gameCameraTK2D, z, _flashBackSetting, true);
		}
		else {
			_flashBackScreen.FlashBackStart ();
		}
	}
	
	bool isEnableShakePosition (bool bIgnorable) {
		if ( !_isEnableCameraEffect ) {
			return false;
		}
		
		if ( !MonoSingleton<Info_Manager>.instance.Option.useCameraShake ) {
			return false;
		}
		
		// An ignorable shake yields to one already running instead of replacing it.
		if ( bIgnorable && _shaker != null ) {
			return false;
		}
		
		return true;
	}
	
	void shakePositionY (float amountVal, float time, bool bIgnorable) {
		if ( !isEnableShakePosition (bIgnorable) ) {
			return;
		}
		
		Vector3 vecAmount = new Vector3 (0.0f, amountVal, 0.0f);
		doShakePosition (ref vecAmount, time);
	}
	
	void shakePosition (float amountValXY, float time, bool bIgnorable) {
		if ( !isEnableShakePosition (bIgnorable) ) {
			return;
		}
		
		Vector3 vecAmount = new Vector3 (amountValXY, amountValXY, 0.0f);
		doShakePosition (ref vecAmount, time);
	}
	
	void shakePosition (ref Vector3 amount, float time, bool bIgnorable) {
		if ( !isEnableShakePosition (bIgnorable) ) {
			return;
		}
		
		doShakePosition (ref amount, time);
	}
	
	void doShakePosition (ref Vector3 amount, float time) {
		// Only one shake runs at a time; a new one resets the camera offset and replaces the old
		// one.
		cancelShake ();
		// Shakes the game camera's local position, and it is reset to zero on completion or
		// cancel, so the parent holds the real camera position.
		iTween.ShakePosition (_gameCameraGO, iTween.Hash("amount", amount, "time", time, "islocal", true, "oncomplete", "onShakeComplete" ) );
		_shaker = _gameCameraGO.GetComponent<iTween> ();
	}
	
	void pause () {
		_puased = true;
		
		if ( _shaker != null ) {
			// Disabling the iTween component freezes the shake in place until resume.
			_shaker.enabled = false;
		}
	}
	
	void resume () {
		_puased = false;
		
		if ( _shaker != null ) {
			_shaker.enabled = true;
		}
	}
	
	void cancelShake () {
		// The local offset is cleared even when no shake exists, so calling this is always
		// harmless.
		_gameCameraTR.localPosition = Vector3.zero;
		if ( _shaker != null) {
			DestroyImmediate (_shaker);
			_shaker = null;
		}
	}
	
	void onShakeComplete () {
		_gameCameraTR.localPosition = Vector3.zero;
		_shaker = null;
	}
	
	void setCameraActive (bool bActive) {
		if ( _gameCameraGO != null ) {
			_gameCameraGO.SetActive (bActive);
		}
	}
	
	void onCineBattleCryEfxStart () {
		setCameraActive (false);
	}
	
	/// <summary> 
	/// 뽀샤시 필터 연출 끝 되면 callback으로 불리는 함수
	/// </summary>
	/// <param name="battleCryCharObj">
	/// A <see cref="ICharObj"/> : 필터 연출 시작 시 보스몹이 나올 경우 입력되는 보스몹번호
	/// reference : CineBattleCryManager.cs
	/// 													  onCineBattleCryFinish
	/// </param>
	void onCineBattleCryEfxFinish (ICharObj battleCryCharObj) {
		setCameraActive (true);
	}
}
