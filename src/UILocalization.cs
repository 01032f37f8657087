/*
 * Fills the UILabel on this GameObject with the localized text for keyvalue each time it is
 * enabled, through Info_Manager's string table; it does nothing without a label, a key or the
 * manager. A static languagePack holds fonts shared by all instances, and CheckLanguagePack
 * requires at least one of its fonts to be set.
 */
using UnityEngine;

public class UILocalization : MonoBehaviour
{
	UILabel label;

	[SerializeField, HideInInspector] public string keyvalue = string.Empty;

	private static languagePack LanguagePack = new languagePack();

	void OnEnable()
	{
		if(this.label == null)
		{
			this.label = base.GetComponent<UILabel>();			
		}
		
		Setlanguage();
	}

	public void Setlanguage()
	{
		if(this.label != null && string.IsNullOrEmpty( this.keyvalue ) == false)
		{
			if( Info_Manager.instance == null )
				return;

			Info_Manager.instance.String.SetLabel( this.label, this.keyvalue );
		}
	}

	public static bool CheckLanguagePack()
	{
		if(LanguagePack == null)
			return false;

		if(LanguagePack.ImageFont == null && LanguagePack.SystemFont == null)
			return false;
		
		return true;
	}

	public static languagePack GetLanguagePack()
	{
		return LanguagePack;
	}

	public class languagePack
	{
		public UIFont	ImageFont;
		public Font		SystemFont;
	}
}
