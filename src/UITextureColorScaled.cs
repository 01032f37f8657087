using UnityEngine;

/// <summary>
/// Wraps a UITexture that shows an icon in full colour or greyed out (colour scaled down), and
/// sets the skill, spell and character icons on it through IconUtil.
/// </summary>
public class UITextureColorScaled
{
	private static readonly Color s_colorGrey = new Color(0.3f, 0.3f, 0.3f, 1f);

	private UITexture _uiTexture;
	private bool _bActiveColored = true;

	public UITextureColorScaled(UITexture uiTexture)
	{
		_uiTexture = uiTexture;
	}

	public UITexture uiTexture { get { return _uiTexture; } }
	public bool isActiveColored { get { return _bActiveColored; } }

	/// <summary>
	/// Clears the wrapper and nulls the caller's field.
	/// </summary>
	public static void CleanUp(ref UITextureColorScaled tex)
	{
		if (tex != null)
		{
			tex.Clear();
			tex = null;
		}
	}

	/// <summary>
	/// Puts the texture back to full colour and lets go of it.
	/// </summary>
	public void Clear()
	{
		if (_uiTexture != null)
		{
			_uiTexture.color = Color.white;
		}
		_bActiveColored = true;
		_uiTexture = null;
	}

	public void SetTexture(Texture tex)
	{
		if (_uiTexture != null)
		{
			_uiTexture.mainTexture = tex;
		}
	}

	/// <summary>
	/// True shows the icon in full colour, false greys it out.
	/// </summary>
	public void SetActiveColored(bool bActiveColored)
	{
		_bActiveColored = bActiveColored;
		if (_uiTexture != null)
		{
			_uiTexture.color = bActiveColored ? Color.white : s_colorGrey;
		}
	}

	public void SetSkillIcon(int iSkillPID)
	{
		IconUtil.SetSkillIcon(_uiTexture, iSkillPID);
	}

	public void SetSkillIcon(string strIconName)
	{
		IconUtil.SetSkillIcon(_uiTexture, strIconName);
	}

	public void SetSpellIcon(Info_Spell.Master_Spell spellInfo)
	{
		if (spellInfo == null)
		{
			SetTexture(null);
			return;
		}
		IconUtil.SetSpellIcon(spellInfo, _uiTexture);
	}

	public void SetCharIcon(int iCharPID, bool bCardFace)
	{
		IconUtil.SetCharIcon(_uiTexture, iCharPID, bCardFace);
	}

	public void SetSpirit_CardImage(int iSpellPID)
	{
		IconUtil.SetSpirit_CardImage(_uiTexture, iSpellPID);
	}
}
