// Stand-in for the UI kit (NGUI): UILabel, a text widget; keeps its text, font settings and effect.
using UnityEngine;

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Shadow,
		Outline,
		Outline8,
	}

	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[SerializeField] protected string mText = "";
	[SerializeField] protected Object mFont;
	[SerializeField] protected int mFontSize = 16;
	[SerializeField] protected FontStyle mFontStyle = FontStyle.Normal;
	[SerializeField] protected Effect mEffectStyle = Effect.None;
	[SerializeField] protected Color mEffectColor = Color.black;
	[SerializeField] protected Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] protected bool mApplyGradient;

	/// <summary>
	/// Only stores the text (null as empty) and raises onChange; NGUI also reprocesses the glyphs
	/// and, under ResizeFreely or ResizeHeight, resizes the label.
	/// </summary>
	public string text
	{
		get { return mText; }
		set
		{
			string t = value ?? "";
			if (mText == t)
			{
				return;
			}
			mText = t;
			if (onChange != null)
			{
				onChange();
			}
		}
	}

	// The label's font, whichever kind it is.
	public Object ambigiousFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	public FontStyle fontStyle
	{
		get { return mFontStyle; }
		set { mFontStyle = value; }
	}

	public Effect effectStyle
	{
		get { return mEffectStyle; }
		set { mEffectStyle = value; }
	}

	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; }
	}

	public bool applyGradient
	{
		get { return mApplyGradient; }
		set { mApplyGradient = value; }
	}
}
