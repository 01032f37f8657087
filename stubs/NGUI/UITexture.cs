// Stand-in for the UI kit (NGUI): UITexture, a widget showing a texture; keeps texture, material and shader.
using UnityEngine;

public class UITexture : UIBasicSprite
{
	[SerializeField] protected Texture mTexture;
	[SerializeField] protected Material mMat;
	[SerializeField] protected Shader mShader;

	public override Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	public Material material
	{
		get { return mMat; }
		set { mMat = value; }
	}

	public Shader shader
	{
		get { return mShader; }
		set { mShader = value; }
	}
}
