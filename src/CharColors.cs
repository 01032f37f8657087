/*
 * Supplies the character tint colors. A single instance is created the first time any static
 * getter runs. It fills built-in defaults for the invincible color, the pre-freeze color and one
 * damage color per DAMAGE_COLOR value. It then overrides them from the Tables/CharColors CSV when
 * that resource loads. UnLoad drops the instance, so the next getter call builds a new one and
 * reads the table again.
 */
using UnityEngine;

public class CharColors
{
    public enum DAMAGE_COLOR
    {
        NONE = 0,
        WHITE,
        BLACK,
        RED,
        GREEN,
        BLUE,
        // 등등..
    };
	
	/// <summary>
	/// Indexed by the integer value of DAMAGE_COLOR. The enum values must stay numbered 0, 1, 2 and
	/// so on, in the same order the CSV rows list the damage colors.
	/// </summary>
	private Color[] _damageColors;

	private Color _invincibleColor = Color.yellow;
	private Color _freezeBeforeColor = Color.blue;

	private CharColors()
	{
		// color table loading
		Init();
	}

	private static CharColors This = null;
	private static bool CheckThis()
	{
		if (This == null)
		{
			This = new CharColors();
		}

		return (!(This == null));
	}

	public static void PreLoad()
	{
		CheckThis();
	}

	public static void UnLoad()
	{
		if (This != null)
		{
			This.CleanUp();
			This = null;
		}
	}

	public static Color GetDamageColor(DAMAGE_COLOR dmgColor)
	{
		CheckThis();
		return This.getDamageColor(dmgColor);
	}

	public static Color GetInvincibleStateColor()
	{
		CheckThis();
		return This.invincibleColor;
	}

	public static Color GetFreezeBeforeColor()
	{
		CheckThis();
		return This.freezeBeforeColor;
	}
	
	public Color invincibleColor { get { return _invincibleColor; } }
	public Color freezeBeforeColor { get { return _freezeBeforeColor; } }

	private void CleanUp()
	{
		_damageColors = null;
	}

	private void Init()
	{
		// The array gets one slot per enum value, six with the members shown.
		int iMaxDamageColorCount = System.Enum.GetValues(typeof(DAMAGE_COLOR)).Length;
		_damageColors = new Color[iMaxDamageColorCount];

		// 기본값
		_invincibleColor = Color.yellow;
		_freezeBeforeColor = Color.blue;
		_damageColors[(int) DAMAGE_COLOR.NONE] = Color.clear;
		_damageColors[(int) DAMAGE_COLOR.WHITE] = Color.white;
		_damageColors[(int) DAMAGE_COLOR.BLACK] = Color.black;
		_damageColors[(int) DAMAGE_COLOR.RED] = new Color(1.0f, 0.2f, 0.2f, 1.0f);
		_damageColors[(int) DAMAGE_COLOR.GREEN] = Color.green;
		_damageColors[(int) DAMAGE_COLOR.BLUE] = new Color(0.0f, 0.3f, 1.0f, 1.0f);

		// 테이블 데이터 로딩
		TextAsset csvText = SR_Global.Resource_LoadText("Tables/CharColors");
		if (csvText != null)
		{
			string[,] grid = CSVReader.SplitCsvGrid(csvText.text);
			// At most four columns (r, g, b, a) are read. Columns not read stay 0 in
			// parseAndFillColor, so with a width of 3 the alpha comes out 0.
			int iGridWidth = Mathf.Min(4, grid.GetUpperBound(0));
			int iGridHeight = grid.GetUpperBound(1);

			int irow = 0;
			parseAndFillColor(grid, irow, iGridWidth, ref _invincibleColor);
			irow++;
			parseAndFillColor(grid, irow, iGridWidth, ref _freezeBeforeColor);
			irow++;

			int irowStart = irow;
			// Row 0 is the invincible color and row 1 the pre-freeze color. After that there is
			// one row per enum value in order: row 2 fills NONE, row 3 fills WHITE, and so on. The
			// end is capped by the grid height, so a short table leaves the later entries at their
			// defaults.
			int irowEnd = Mathf.Min(irow + iMaxDamageColorCount, iGridHeight);

			Color data_DamageColor = Color.clear;
			for (; irow < irowEnd; irow++)
			{
				int iResult_idxColor_Logical = irow - irowStart;
				parseAndFillColor(grid, irow, iGridWidth, ref data_DamageColor);
				_damageColors[iResult_idxColor_Logical] = data_DamageColor;
			}
		}
	}

	/// <summary>
	/// Copies up to iWidth parsed cells of one row into r, g, b, a in that order; float.Parse
	/// throws if a cell is not a number.
	/// </summary>
	private void parseAndFillColor(string[,] grid, int irow, int iWidth, ref Color destColor)
	{
		float[] rgbaValues = new float[4];
		for (int iCol = 0; iCol < iWidth; iCol++)
		{
			rgbaValues[iCol] = float.Parse(grid[iCol, irow]);
		}

		destColor.r = rgbaValues[0];
		destColor.g = rgbaValues[1];
		destColor.b = rgbaValues[2];
		destColor.a = rgbaValues[3];
	}

	private Color getDamageColor(DAMAGE_COLOR dmgColor)
	{
		int iIndex = (int)dmgColor;
		// A value cast into DAMAGE_COLOR that falls outside the array yields Color.clear instead
		// of throwing.
		if (iIndex >= 0 && iIndex < _damageColors.Length)
		{
			return _damageColors[iIndex];
		}

		return Color.clear;
	}
}
