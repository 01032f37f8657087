/*
 * Hides the scroll axis behind one interface. The vertical variant scrolls along y, stacking lines
 * downward and spacing cells rightward. The horizontal variant scrolls along x, placing lines
 * rightward and cells downward. Create picks the variant and stores the base position and the
 * per-unit stride (cell plus gap). CalcRemainScrollLine turns an accumulated scroll offset into a
 * count of whole lines scrolled plus the leftover offset.
 */
using UnityEngine;

public abstract class UIScrollLineCalculator
{
	protected Vector2 _basePos;
	protected Vector2 _cellStride;

	// property.
	public Vector2 basePosition { get { return _basePos; } }

	//------------------------------

	abstract public float GetLineStride();
	abstract public float GetCellStride();

	abstract public float GetMeanValueFromVector2(ref Vector2 vec2);
	abstract public float GetMeanValueFromXY(float x, float y);

	abstract public float GetDeltaFromVector2(ref Vector2 delta);

	abstract public void LinePos_IncStride(ref Vector2 linePos);
	abstract public void CellPos_IncStride(ref Vector2 cellPos);

	abstract public void LinePos_AddOffset(ref Vector2 panelPos, float delta);

	//------------------------------

	static public UIScrollLineCalculator Create(bool isVerticalScroll, ref Vector2 basePos, ref Vector2 cellStride) {
		UIScrollLineCalculator calc = null;
		if (isVerticalScroll) {
			calc = new UIVerticalScrollLineCalculator();
		} else {
			calc = new UIHorizontalScrollLineCalculator();
		}
		calc.Init(ref basePos, ref cellStride);
		return calc;
	}

	private void Init(ref Vector2 basePos, ref Vector2 cellStride) {
		_basePos = basePos;
		_cellStride = cellStride;
	}

	//-----------------

	public int CalcRemainScrollLine(ref float remainScrollDelta) {
		// Negated so that a negative offset yields a positive line count. With a stride of 100, an
		// offset of -250 gives 2 lines and leaves -50, while +30 gives -1 line and leaves -70, so
		// the leftover is never positive.
		float lineStride = -this.GetLineStride();
		// The float quotient is truncated toward zero to get a whole line count.
		int cntScrollLine = (int)(remainScrollDelta / lineStride);

		if (remainScrollDelta > 0) {
			--cntScrollLine;
		}

		if (cntScrollLine != 0) {
			remainScrollDelta -= (cntScrollLine * lineStride);
		}
		return cntScrollLine;
	}

	//-----------------

	public Vector2 GetBasePosition() {
		return _basePos;
	}

	/// <summary>
	/// A negative delta means advancing to later lines, matching CalcRemainScrollLine, where
	/// negative offsets add lines.
	/// </summary>
	public bool IsScrollDirInc(float delta) {
		return (delta < 0);
	}
}

public class UIVerticalScrollLineCalculator : UIScrollLineCalculator
{
	//---------

	override public float GetLineStride() {
		return _cellStride.y;
	}
	override public float GetCellStride() {
		return _cellStride.x;
	}


	public override float GetMeanValueFromVector2(ref Vector2 vec2) {
		return vec2.y;
	}
	public override float GetMeanValueFromXY(float x, float y) {
		return y;
	}

	override public float GetDeltaFromVector2(ref Vector2 delta) {
		// Negated so that dragging up (positive y) gives a negative delta, which advances to later
		// lines.
		return -delta.y;
	}


	override public void LinePos_IncStride(ref Vector2 linePos) {
		linePos.y -= this.GetLineStride();
	}
	override public void CellPos_IncStride(ref Vector2 cellPos) {
		cellPos.x += this.GetCellStride();
	}

	override public void LinePos_AddOffset(ref Vector2 panelPos, float delta) {
		// A negative leftover delta raises the lines (y increases), consistent with lines stacking
		// downward.
		panelPos.y -= delta;
	}
}

public class UIHorizontalScrollLineCalculator : UIScrollLineCalculator
{
	//---------------

	override public float GetLineStride() {
		return _cellStride.x;
	}
	override public float GetCellStride() {
		return _cellStride.y;
	}
	public override float GetMeanValueFromVector2(ref Vector2 vec2) {
		return vec2.x;
	}
	public override float GetMeanValueFromXY(float x, float y) {
		return x;
	}
	override public float GetDeltaFromVector2(ref Vector2 delta) {
		return delta.x;
	}
	override public void LinePos_IncStride(ref Vector2 linePos) {
		linePos.x += this.GetLineStride();
	}
	override public void CellPos_IncStride(ref Vector2 cellPos) {
		cellPos.y -= this.GetCellStride();
	}
	override public void LinePos_AddOffset(ref Vector2 panelPos, float delta) {
		// The horizontal drag delta is used without negation, so dragging left (negative x)
		// advances and shifts the lines left by the same amount.
		panelPos.x += delta;
	}
}
