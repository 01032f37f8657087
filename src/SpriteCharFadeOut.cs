/*
 * Fades out a character's sprite after taking over its data pack and switches it to the lying-down
 * death pose unless told not to; the caller then calls DecAlpha step by step until it reports the
 * fade finished.
 */
using UnityEngine;

//============================================================================================
// 주인공들은 Die 처리가 아닌 Fade Out(remove) 기능이 필요하다.
//============================================================================================
public class SpriteCharFadeOut : SpriteCharOutBase
{
    private Color _color;

    SpriteCharFadeOut(int iPID, SpriteDataPack sdp)
        : base(iPID, sdp)
    {
        // Starts white at full alpha, so DecAlpha changes only the transparency.
        _color = Color.white;
    }
    public static SpriteCharFadeOut Create(ICharObj charObj, bool bChangeMotion = true)
    {
        SpriteCharFadeOut ret = null;
        SpriteDataPack sdp = charObj.HandOverSpriteDataPack();
        if (sdp != null)
        {
            ret = new SpriteCharFadeOut(charObj.GetPID(), sdp);

            // 이미 DeadMotion으로 바꿨으면 다시 할 필요가 없다.
            if (charObj.currentAniNameType != SpriteAniName.E_TYPE.Dead && bChangeMotion)
                sdp.Anim_Play(SpriteAniName.E_TYPE.Dead_LieDown, false, true);
        }
        return ret;
    }

    // 완전히 사라지면 true 반환
    public bool DecAlpha(float decAlpha)
    {
        if (_spriteDataPack == null)
            return true;

        float alpha = _color.a - decAlpha;
        // Example: from alpha 1.0 with steps of 0.3, alpha goes 0.7, 0.4 and 0.1; then -0.2 is
        // clamped to 0, this call returns true and the pack is released, and later calls return
        // true at once.
        bool bDelete = (alpha <= 0f);
        _color.a = Mathf.Max(0f, alpha);
        _spriteDataPack.SetSpriteColor(ref _color);
        if (bDelete)
            CleanUp();

        return bDelete;
    }
} // class SpriteCharFadeOut
