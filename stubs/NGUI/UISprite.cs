// Stand-in for the UI kit (NGUI): UISprite, a sprite of an atlas; keeps its atlas and sprite name.
using UnityEngine;

public class UISprite : UIBasicSprite
{
	[SerializeField] protected UIAtlas mAtlas;
	[SerializeField] protected string mSpriteName;
	[SerializeField] protected Texture mTexture;

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public override Texture mainTexture
	{
		get { return mTexture != null ? mTexture : (mAtlas != null ? mAtlas.texture : null); }
		set { mTexture = value; }
	}

	public UISpriteData GetAtlasSprite()
	{
		return mAtlas != null ? mAtlas.GetSprite(mSpriteName) : null;
	}
}
