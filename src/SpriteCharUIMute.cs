/*
 * Instantiates the prefab, attaches this component and runs the inherited Init; it adds nothing on
 * top of SpriteCharUI.
 */
using UnityEngine;

public class SpriteCharUIMute : SpriteCharUI
{
	public static SpriteCharUIMute Create(
		  CharUI					lobbyChar
		, int						iPID
		, GameObject				prefab
		, SpriteLinker				spriteLinker
	) {
        GameObject goInst = GameObject.Instantiate(prefab) as GameObject;
		SpriteCharUIMute script = goInst.AddComponent<SpriteCharUIMute>();
		script.Init(lobbyChar, iPID, spriteLinker);

		return script;
	}
}
