/*
 * Shows one character sprite on a UI object, lets the user spin it by dragging and plays a social
 * motion when it is tapped. Create adds the component and builds a child transform for the sprite.
 * SetChar, through a coroutine, or SetCharImmediately clears any previous character, loads the
 * prefab by id and wraps it in the SPRITE_DATA held in _data. PlayStart starts the first motion
 * and a per-frame picking coroutine that reads the mouse, feeds drag rotation into _data and
 * passes taps to its picking test. Animation-complete callbacks return the character to idle.
 */
using UnityEngine;
using System.Collections;
using System.Runtime.InteropServices;




public class CharUI : CachingMonoBehaviour, ICharAniCtrl
{
	private const float c_depthForAdjustLayer = 50f;
	private const SpriteAniName.E_TYPE c_defIdle = SpriteAniName.E_TYPE.Social_Idle;

    private Camera _uiCamera;
	private BoxCollider2D _boxCollider = null;

	/// <summary>
	/// Degrees of rotation per unit of horizontal mouse movement, set to 180 divided by the
	/// collider width. For example, a width of 300 gives 0.6, the default, and a width of 0 gives
	/// 0, which disables drag rotation.
	/// </summary>
	private float rotAreaSizeX { set { _rotSpeed = value == 0f ? 0f : 180f/value; } }
	private float _rotSpeed = 0.6f;
	private Transform _trSpriteParent = null;
	public Transform trSpriteParent { get { return (_trSpriteParent == null) ? cachingTR : _trSpriteParent; } }
	private float _rotDegreeByDrag = 0f;
	private bool _isPushed = false;
	private bool _isRotate = false;
	private float _prevMousePosX = 0f;
	/// <summary>
	/// A struct held in a field, so calls on _data change this field in place. Copying it to a
	/// local first would leave the field's state untouched.
	/// </summary>
	private SPRITE_DATA _data;

    private struct SPRITE_DATA
	{
        private CharUISpriteData _spriteData;

        private bool _doPickingMotion;

        public bool Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker, bool bSetPickingMotions, int renderSortingOrder, SpriteAniName.E_TYPE idleMotion, bool bSoundPlay)
		{
            _spriteData = CharUISpriteData.Create(uiChar, iPID, prefab, spriteLinker, renderSortingOrder, idleMotion, bSoundPlay);
            _doPickingMotion = bSetPickingMotions;

            return true;
		}

        public bool Destroy()
		{
			bool isSpriteExist = false;
			if (_spriteData != null)
			{
                isSpriteExist = _spriteData.Destroy();
                _spriteData = null;
			}
			return isSpriteExist;
		}

        public void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
        {
            if (_spriteData != null)
            {
                _spriteData.LoadMotionAudioClips(eAniName);
            }
        }

        public void PlayStart()
        {
            if (_spriteData != null)
            {
                _spriteData.PlayStart(_doPickingMotion);
            }
        }

        public void RotateSprite(float rotY)
		{
			if (_spriteData != null)
			{
				_spriteData.RotateSprite(rotY);
			}
		}

        /// <summary>
        /// Returns true only when there is no sprite data, which makes Co_PickingTest stop.
        /// Otherwise it returns false so polling continues, and a hit plays the social motion when
        /// picking motions are on.
        /// </summary>
        public bool PickingTest(ref Vector2 posPick)
        {
            if (_spriteData == null)
            {
                return true;
            }

            if (_doPickingMotion)
            {
                if (_spriteData.PickingTest(ref posPick))
                {
                    onCharPicked();
                }
            }

            return false;
        }

        /// <summary>
        /// Only an idle character reacts to a tap, so a tap during another motion is ignored.
        /// </summary>
        private void onCharPicked()
		{
			if (_spriteData == null)
				return;

            if (!_spriteData.isIdle)
				return;

            _spriteData.DoMotion(SpriteAniName.E_TYPE.Social);
		}

        public void SetMotion(SpriteAniName.E_TYPE eAniName)
		{
			if (_spriteData != null)
			{
                _spriteData.SetMotion(eAniName);
				return;
			}
		}

        public void SetIdle()
        {
            if (_spriteData != null)
            {
                _spriteData.SetIdle();
            }
        }

        public bool Is_PlayMotion(SpriteAniName.E_TYPE eAniName)
        {
            if (_spriteData != null)
            {
                return _spriteData.IsPlayClip(eAniName);
            }
            return false;
        }
	}

	public static CharUI Create(GameObject goCharPos)
	{
		CharUI uiChar = goCharPos.AddComponent<CharUI>();
		uiChar.Init();
		return uiChar;
	}

	private void Init()
	{
		_uiCamera = GameObject.FindGameObjectWithTag("UICamera").GetComponent<Camera>();
		_boxCollider = cachingGO.GetComponent<BoxCollider2D>();
		if (_boxCollider != null)
		{
			rotAreaSizeX = _boxCollider.size.x;
		}

		GameObject goSpriteParent = new GameObject("SpriteAdjustPosAndFlat");
		goSpriteParent.layer = cachingGO.layer;
		_trSpriteParent = goSpriteParent.transform;
		_trSpriteParent.parent = cachingTR;
		// The sprite parent sits 50 units along local z with its z scale at 0.1. This offsets and
		// flattens the depth of the sprite parts placed under it.
		_trSpriteParent.localPosition = new Vector3(0f, 0f, c_depthForAdjustLayer);
		_trSpriteParent.localRotation = Quaternion.identity;
		_trSpriteParent.localScale = new Vector3(1f, 1f, 0.1f);
	}

	public void Remove()
	{
		_data.Destroy();

		if (_trSpriteParent != null)
		{
			Destroy(_trSpriteParent.gameObject);
			_trSpriteParent = null;
		}

		_uiCamera = null;
		_boxCollider = null;

		Destroy(this);
	}

	public void Close()
	{
		// Stops the load and picking coroutines before destroying the sprite, so a pending
		// Co_LoadChar cannot create data afterwards.
		StopAllCoroutines();
		_data.Destroy();
	}

	protected override void OnDestroy()
	{
		Remove();
		base.OnDestroy();
	}

	public void SetMotion(SpriteAniName.E_TYPE eAniName)
	{
		// Skips the call while the clip is already playing, so repeated requests don't restart it.
		if (!_data.Is_PlayMotion(eAniName))
		{
			_data.SetMotion(eAniName);
		}
	}

        public void SetIdle()
        {
            _data.SetIdle();
        }

		private void clearPrevData()
		{
            Close();

            // Resets the drag state and puts the rotation speed back to 0.6, replacing any value
            // Init derived from the collider width.
            _rotSpeed = 0.6f;

			_rotDegreeByDrag = 0f;
			_isPushed = false;
			_isRotate = false;
			_prevMousePosX = 0f;
		}

		private GameObject getSpritePrefab(string prefabName, out SpriteLinker spriteLinker)
		{
            return SpriteDataPackMgr.LoadCharSpritePrefab(prefabName, out spriteLinker);
		}

		/// <summary>
		/// Creates the sprite in the same frame but does not call PlayStart, so the caller has to
		/// start playback and picking. If the prefab fails to load, _data stays empty after the
		/// clear.
		/// </summary>
		public void SetCharImmediately(int iPID, [Optional, DefaultParameterValue(true)] bool bSetPickingMotions, [Optional, DefaultParameterValue(0)] int renderSortingOrder, [Optional, DefaultParameterValue(SpriteAniName.E_TYPE.Social_Idle)] SpriteAniName.E_TYPE idleMotion, bool bSoundPlay = false)
		{
			clearPrevData();

			string prefabName = CharManager.GetCharPrefabName(iPID);

            SpriteLinker spriteLinker;
            GameObject prefab = getSpritePrefab(prefabName, out spriteLinker);
			if (prefab != null)
			{
                _data.Create(this, iPID, prefab, spriteLinker, bSetPickingMotions, renderSortingOrder, idleMotion, bSoundPlay);
			}
		}

		/// <summary>
		/// Loads asynchronously through Co_LoadChar. func runs only if the prefab loads, just
		/// before PlayStart.
		/// </summary>
		public void SetChar (int iPID, [Optional, DefaultParameterValue(true)] bool bSetPickingMotions, [Optional, DefaultParameterValue(0)] int renderSortingOrder, [Optional, DefaultParameterValue(SpriteAniName.E_TYPE.Social_Idle)] SpriteAniName.E_TYPE idleMotion, bool bSoundPlay = false, OnCharLoadingDoneFunc func = null)
		{
			clearPrevData();

			string prefabName = CharManager.GetCharPrefabName(iPID);
            
			StartCoroutine(Co_LoadChar(iPID, prefabName, bSetPickingMotions, renderSortingOrder, idleMotion, bSoundPlay, func));
		}

		public delegate void OnCharLoadingDoneFunc();

        public void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
        {
            _data.LoadMotionAudioClips(eAniName);
        }

        /// <summary>
        /// Picking starts only when Init found a camera tagged UICamera.
        /// </summary>
        public void PlayStart()
		{
            _data.PlayStart();

            // 캐릭터 터치 이벤트
			if (_uiCamera != null)
                StartCoroutine(Co_PickingTest());
		}

		// 캐릭터 스프라이트를 Load 해서 일단 Add 해 둔다!
		IEnumerator Co_LoadChar(int iPID, string prefabName, bool bSetPickingMotions, int renderSortingOrder, SpriteAniName.E_TYPE idleMotion, bool bSoundPlay, OnCharLoadingDoneFunc func)
		{
            SpriteLinker spriteLinker;
            GameObject prefab = getSpritePrefab(prefabName, out spriteLinker);
            if (prefab == null)
                yield break;
			
			// 미리 로딩해 둔다. (아주 약간 렉걸림, 그래도~ -_-;)
            yield return new WaitForFixedUpdate();

            // Waits one fixed update before building the sprite. Create always returns true, so
            // func and PlayStart run whenever the prefab loaded.
            if (_data.Create(this, iPID, prefab, spriteLinker, bSetPickingMotions, renderSortingOrder, idleMotion, bSoundPlay))
			{
				// 여기서 애니메이션이 시작됨
				if (func != null)
					func();

				PlayStart();
			}
		}

		// 캐릭터 터치
		IEnumerator Co_PickingTest()
		{
			// Polls once per frame until the camera is gone or the sprite data reports nothing to
			// pick.
			while (true)
			{
				yield return null;

				if (_uiCamera == null)
					yield break;

				bool bJustReleased = false;
				// checkRotatingByDrag returns whether a drag rotation was already under way before
				// this frame. On those frames the rest is skipped, so the release that ends a drag
				// is not treated as a tap.
				if (false == checkRotatingByDrag(out bJustReleased))
				{
					Vector2 posPick = _uiCamera.ScreenToWorldPoint(Input.mousePosition);

					if (_boxCollider != null)
					{
						// A zero-direction ray tests only the point under the cursor. A press
						// elsewhere is ignored, and a press on this collider only starts drag
						// tracking for this frame.
						RaycastHit2D hit = Physics2D.Raycast(posPick, Vector2.zero);
						if (hit.collider != _boxCollider)
							continue;

						if (checkStartRotateByDrag())
							continue;
					}

					// A tap is a release after a press that did not rotate. If the picking test
					// reports no sprite data, the coroutine ends.
					if (bJustReleased)
					{
						if(_data.PickingTest(ref posPick))
                            yield break;
					}
				}
			}
		}

		public bool checkStartRotateByDrag()
		{
			bool bPushed = false;

			if (Input.GetMouseButtonDown(0))
			{
				bPushed = true;

				_isPushed = true;
				_isRotate = false;
				_prevMousePosX = Input.mousePosition.x;
			}

			return bPushed;
		}

		// 캐릭터 터치 드레그 회전
		private bool checkRotatingByDrag(out bool bJustReleased)
		{
			bool checkedTrue = _isRotate;
			bJustReleased = false;

			if (_isPushed)
			{
				if (Input.GetMouseButton(0))
				{
					// 드래그 회전
					float mousePosX = Input.mousePosition.x;
					float deltaX = mousePosX - _prevMousePosX;

					if (deltaX != 0f)
					{
						// --> 드래그 회전
						_isRotate = true;

						// Example: with _rotSpeed at 0.6, moving the mouse 50 pixels right adds 30
						// degrees.
						_rotDegreeByDrag += deltaX * _rotSpeed;

						// Wraps the angle into the 0 to 360 range: -30 becomes 330 and 370 becomes
						// 10, while exactly 360 is left as is.
						if (_rotDegreeByDrag < 0f)
						{
							while(_rotDegreeByDrag < 0f)
								_rotDegreeByDrag += 360f;
						}
						else
						{
							while(_rotDegreeByDrag > 360f)
								_rotDegreeByDrag -= 360f;
						}

                        _data.RotateSprite(_rotDegreeByDrag);
					}

					_prevMousePosX = mousePosX;
				}
				else
				{
					// The button was released while pushed. The release is reported once and both
					// flags are cleared, so the next press starts fresh.
					bJustReleased = true;

					_isPushed = false;
					_isRotate = false;
				}
			}

			return checkedTrue;
		}

		#region ICharAniCtrl
		/// <summary>
		/// Any finished or canceled animation returns the character to its idle motion.
		/// </summary>
		public void OnAnimationComplete(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled)
		{
			SetIdle();
		}

		public bool IsEnableAniEventProcess()
		{
			return true;
		}

		/// <summary>
		/// The attack and summon animation events are ignored for this UI character.
		/// </summary>
		public void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY)
		{
		}

		public void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY)
		{
		}

		public void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY)
		{
		}

		public void OnAniEvent_SummonerSpawn()
		{
		}
		#endregion

}
