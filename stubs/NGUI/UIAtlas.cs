// Stand-in for the UI kit (NGUI): UIAtlas, a named list of sprites (no images are packed).
using System.Collections.Generic;
using UnityEngine;

public class UIAtlas : MonoBehaviour
{
	public List<UISpriteData> spriteList = new List<UISpriteData>();
	public Texture texture;

	public UISpriteData GetSprite(string name)
	{
		if (string.IsNullOrEmpty(name))
		{
			return null;
		}
		foreach (UISpriteData sp in spriteList)
		{
			if (sp != null && sp.name == name)
			{
				return sp;
			}
		}
		return null;
	}
}

// Stand-in for the UI kit's sprite entry of an atlas: name and size.
[System.Serializable]
public class UISpriteData
{
	public string name = "Sprite";
	public int x;
	public int y;
	public int width;
	public int height;
}
