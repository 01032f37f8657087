/*
 * Mute variant of the UI sprite data. Its private constructor builds a SpriteCharUIMute and
 * registers it as the base sprite, and Create is the only way to get one.
 */
using UnityEngine;

public class CharUISpriteDataMute : CharUISpriteData
{
    private CharUISpriteDataMute(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        SpriteCharUIMute sprite = SpriteCharUIMute.Create(uiChar, iPID, prefab, spriteLinker);
        setSrite(sprite);
    }

    public static CharUISpriteDataMute Create(CharUI uiChar, int iPID, GameObject prefab, SpriteLinker spriteLinker)
    {
        CharUISpriteDataMute newObject = new CharUISpriteDataMute(uiChar, iPID, prefab, spriteLinker);
        return newObject;
    }
}
