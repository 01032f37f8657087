/*
 * Sound-playing variant of the UI sprite data. Besides registering its SpriteCharUIWithSound as
 * the base sprite, it keeps a typed reference so LoadMotionAudioClips can reach the audio-loading
 * method.
 */
using UnityEngine;

public class CharUISpriteDataWithSound : CharUISpriteData
{
	private SpriteCharUIWithSound _spriteWithSound = null;

	private CharUISpriteDataWithSound(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
	{
        _spriteWithSound = SpriteCharUIWithSound.Create(uiChar, iPID, prefab, spriteLinker);
        setSrite(_spriteWithSound);
	}

    public static CharUISpriteDataWithSound Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        CharUISpriteDataWithSound newObject = new CharUISpriteDataWithSound(uiChar, iPID, prefab, spriteLinker);
        return newObject;
    }

    public override bool Destroy()
    {
        // The typed reference is cleared before the base class destroys the sprite's GameObject.
        _spriteWithSound = null;

        return base.Destroy();
    }

    public override void LoadMotionAudioClips(SpriteAniName.E_TYPE eAniName)
	{
		if (_spriteWithSound == null)
			return;

		_spriteWithSound.LoadMotionAudioClips(eAniName);
	}
}
