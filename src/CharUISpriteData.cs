/*
 * Wraps one UI character sprite and tracks whether it is playing its idle motion. Create picks the
 * sound or mute subclass, whose constructor builds the sprite and stores it through setSrite. Init
 * then applies the sort order and idle clip, so _sprite is already set when Init uses it. The
 * motion methods switch between the idle clip and other clips and keep _isIdle in step, which
 * CharUI checks so a tap motion starts only from idle.
 */
using UnityEngine;

public class CharUISpriteData
{
    private SpriteCharUI _sprite = null;

    private SpriteAniName.E_TYPE _eIdleAniName;
    private bool _isIdle;
    public bool isIdle { get { return _isIdle; } }

    public static CharUISpriteData Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker, int renderSortingOrder, SpriteAniName.E_TYPE eIdleAniName, bool bSoundPlay)
    {
        CharUISpriteData newObject = null;
        if (bSoundPlay)
        {
            newObject = CharUISpriteDataWithSound.Create(uiChar, iPID, prefab, spriteLinker);
        }
        else
        {
            newObject = CharUISpriteDataMute.Create(uiChar, iPID, prefab, spriteLinker);
        }
        
        newObject.Init(renderSortingOrder, eIdleAniName);
        return newObject;
    }

    private void Init(int renderSortingOrder, SpriteAniName.E_TYPE eIdleAniName)
    {
        _eIdleAniName = eIdleAniName;
        _isIdle = true;

        _sprite.SetSortOrder(renderSortingOrder);

        // If the requested idle clip is missing from the sprite, the plain Idle clip is used
        // instead.
        if (!_sprite.Ani_IsValidClip(_eIdleAniName))
            _eIdleAniName = SpriteAniName.E_TYPE.Idle;
    }

    protected void setSrite(SpriteCharUI sp)
    {
        _sprite = sp;
    }

	public virtual bool Destroy()
	{
        bool isSpriteExist = (_sprite != null);
        if (isSpriteExist)
        {
            // Destroys the sprite's GameObject and asks GameManager to release memory. The return
            // value tells the caller whether anything was destroyed.
            GameObject.Destroy(_sprite.cachingGO);
            _sprite = null;
            GameManager.MemoryRelease();
        }

        return isSpriteExist;
    }

    public virtual void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
    {
    }

    public bool IsValidClip(SpriteAniName.E_TYPE eAniName)
    {
        return _sprite == null ? false : _sprite.Ani_IsValidClip(eAniName);
    }

    public bool IsPlayClip(SpriteAniName.E_TYPE eAniName)
    {
        return _sprite == null ? false : _sprite.Ani_IsPlaying(eAniName);
    }

	public void PlayStart(bool bStartWithSocialMotion)
	{
		if (_sprite == null)
			return;

		// Plays the social motion when requested and the sprite accepts it. If it was not
		// requested or fails to play, the idle clip plays instead.
		if (bStartWithSocialMotion && _sprite.Ani_PlaySocial())
            _isIdle = false;
        else
        {
            _sprite.Ani_Play(_eIdleAniName, true, false, false);
            _isIdle = true;
        }
	}

	#region set_motions
	
	public void RotateSprite(float rotY)
	{
		if (_sprite != null)
		{
            _sprite.RotateSprite(rotY);
		}
	}

    public bool PickingTest(ref Vector2 posPick)
    {
		if (_sprite == null)
			return true;

        return _sprite.PickingTest(ref posPick);
    }

    public void DoMotion(SpriteAniName.E_TYPE eAniName)
    {
        if (_sprite.Ani_Play(eAniName, true, false, false))
		{
            _isIdle = false;
		}
    }

    public void SetMotion(SpriteAniName.E_TYPE eAniName)
    {
        // Asking for the idle clip goes through SetIdle, which does nothing if the character is
        // already idle.
        if (eAniName == _eIdleAniName)
        {
            SetIdle();
            return;
        }

        if (_sprite != null)
        {
            // Requesting the clip that is already current while not idle stops it and resets its
            // frame rather than playing it again.
            if (!_isIdle && _sprite.Ani_IsCurrentName(eAniName))
            {
                _sprite.Ani_StopAndResetFrame();
            }
            else
            {
                DoMotion(eAniName);
            }
        }
    }

    public void SetIdle()
    {
        // Only switches when not idle, so calling it repeatedly does not restart the idle clip.
        if (_sprite != null && !_isIdle)
        {
            _sprite.Ani_Play(_eIdleAniName, true, false, false);
            _isIdle = true;
        }
    }
    #endregion
    }
