/*
 * One row of the stat list, with a name label and a colour-tagged value label. Each SetStatInfo
 * overload activates the row while setting the name. It then formats the value as text, an
 * integer, or a float with up to two decimals. For base-plus-added stats it shows a rounded base
 * and a green "+n" when the added amount is nonzero. Init clears both labels and hides the row
 * until it is next filled.
 */
using UnityEngine;
using System.Text;


public class UI_Unit_StatInfo : CachingMonoBehaviour
{
	[SerializeField] private UILabel Label_StatName;
	[SerializeField] private UILabel Label_StatValue;

	private const string c_formName = "{0} : ";
	/// <summary>
	/// The bracketed hex prefixes are NGUI colour tags applied to the value text.
	/// </summary>
	private const string c_formValue = "[EECD8C]{0}";
	private const string c_formFloatValue = "[EECD8C]{0:0.##}";
	private const string c_formValueAdd = "[00FF00FF] +{0}";

	public void Init()
	{
		Label_StatName.text = string.Empty;
		Label_StatValue.text = string.Empty;

		SetActive(false);
	}

	protected override void OnDestroy()
	{
		Label_StatName = null;
		Label_StatValue = null;
		base.OnDestroy();
	}

	public void SetStatInfo(Info_String infoString, string strNameKey, string strValue)
	{
		setStatNameLabel(infoString, strNameKey);
		setStatValueLabelSTRING(strValue);
	}
	public void SetStatInfo(Info_String infoString, string strNameKey, int iValue)
	{
		setStatNameLabel(infoString, strNameKey);
		setStatValueLabelINT(iValue);
	}
	public void SetStatInfo(Info_String infoString, string strNameKey, float fValue, bool bDisplayFloatFormat)
	{
		setStatNameLabel(infoString, strNameKey);
		setStatValueLabelFLOAT(fValue, bDisplayFloatFormat);
	}

	public void SetStatInfo(Info_String infoString, Info_Stat.ECHAR_STAT_TYPE eStat, float fBaseStat, float fAddStat)
	{
		// The name comes from the stat type, not from a string key.
		setStatNameLabel(Info_Stat.GetStatName((int) eStat));
		setStatValueLabelFLOAT(fBaseStat, fAddStat);
	}

	private void setStatNameLabel(Info_String infoString, string strNameKey)
	{
		setStatNameLabel(infoString.GetString(strNameKey));
	}

	private void setStatNameLabel(string strStatName)
	{
		SetActive(true);
		Label_StatName.text = string.Format(c_formName, strStatName);
	}

	private string makeValueString(string strValue)
	{
		return string.Format(c_formValue, strValue);
	}
	private string makeValueString(int iValue)
	{
		return string.Format(c_formValue, iValue);
	}
	/// <summary>
	/// With the float format, 1.5 shows "1.5" and 3.0 shows "3". Otherwise the value is rounded by
	/// Mathf.RoundToInt, which sends halves to the even integer (2.5 gives 2).
	/// </summary>
	private string makeValueString(float fValue, bool bDisplayFloatFormat)
	{
		string strConvert;

		if (bDisplayFloatFormat)
		{
			strConvert = string.Format(c_formFloatValue, fValue);
		}
		else
		{
			strConvert = makeValueString(Mathf.RoundToInt(fValue));
		}

		return strConvert;
	}

	private void setStatValueLabelSTRING(string strValue)
	{
		Label_StatValue.text = makeValueString(strValue);
	}

	private void setStatValueLabelINT(int iValue)
	{
		Label_StatValue.text = makeValueString(iValue);
	}

	private void setStatValueLabelFLOAT(float fValue, bool bDisplayFloatFormat)
	{
		Label_StatValue.text = makeValueString(fValue, bDisplayFloatFormat);
	}

	private void setStatValueLabelFLOAT(float fBaseStat, float fAddStat)
	{
		StringBuilder sbStatValue = new StringBuilder();

		sbStatValue.AppendFormat(makeValueString(fBaseStat, false));

		// The added part is shown only when nonzero and is rounded on its own, so base 120.4 plus
		// 29.6 reads 120 +30.
		if (fAddStat != 0)
		{
			sbStatValue.AppendFormat(c_formValueAdd, Mathf.RoundToInt(fAddStat));
		}

		Label_StatValue.text = sbStatValue.ToString();
	}
}
