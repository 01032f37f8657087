// Stand-in for the UI kit (NGUI): UIBasicSprite, the base of sprites and textures (type and flip kept).
public abstract class UIBasicSprite : UIWidget
{
	public enum Type
	{
		Simple,
		Sliced,
		Tiled,
		Filled,
		Advanced,
	}

	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
		Both,
	}

	[UnityEngine.SerializeField] protected Type mType = Type.Simple;
	[UnityEngine.SerializeField] protected Flip mFlip = Flip.Nothing;

	public Type type
	{
		get { return mType; }
		set { mType = value; }
	}

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}
}
