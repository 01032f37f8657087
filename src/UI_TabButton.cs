/*
 * One tab in a tab list: a UIToggle holds its selection, and a linked UI_TabContent receives
 * select, refresh and close notices. SetSelected only switches the toggle on. OnSelectionToggle
 * reacts to the toggle's value, disabling the collider while the tab is selected so it can't be
 * clicked again, and forwards the state to the content.
 */
using UnityEngine;

public class UI_TabButton : CachingMonoBehaviour
{
	[SerializeField] private UIToggle _uiToggle;
	[SerializeField] private UILabel _uiLabel;
	[SerializeField] private BoxCollider _collider;

	[SerializeField] protected UI_TabContent _uiLinkedTab;

	public bool isSelected
	{
		get
		{
			return _uiToggle.value;
		}
	}

	protected override void OnDestroy()
	{
		_uiToggle = null;
		_uiLabel = null;
		_uiLinkedTab = null;

		base.OnDestroy();
	}

	public void Init( string nameKeyLocalized, UI_TabContent uiTab )
	{
		// With a UILocalization on the label, the key is handed to it; otherwise the text is
		// looked up once here.
		UILocalization uLocale = _uiLabel.GetComponent<UILocalization>();
		if( uLocale != null )
		{
			uLocale.keyvalue = nameKeyLocalized;
			uLocale.Setlanguage();
		}
		else
		{
			_uiLabel.text = MonoSingleton<Info_Manager>.instance.String.GetString(nameKeyLocalized);
		}

		_uiLinkedTab = uiTab;
		Init();
	}

	public void Init()
	{
		_uiToggle.value = false;

		if( _uiLinkedTab != null )
		{
			_uiLinkedTab.Init();
		}
	}

	public void SetEnabled( bool bEnable )
	{
		_uiToggle.value = false;
		if( _uiLinkedTab != null )
		{
			_uiLinkedTab.SetSelected(false);
		}
		// The toggle is forced off before it is disabled, so a disabled tab does not stay
		// selected.
		_uiToggle.enabled = bEnable;
	}

	public void SetSelected()
	{
		// Selecting the tab that is already selected only refreshes its content instead of setting
		// the toggle again.
		if( _uiToggle.value )
		{
			RefreshContent();
			return;
		}

		_uiToggle.value = true;
		//💡 Event Listner에 의해 OnSelectionToggle 메서드가 호출됨. 여기서 _uiLinkedTab.SetSelected()로 실제 체크 핸들링.
	}

	public UI_TabContent GetTabContent()
	{
		return _uiLinkedTab;
	}

	public void RefreshContent()
	{
		if( _uiLinkedTab != null )
		{
			_uiLinkedTab.Refresh();
		}
	}

	public void NotifyPanelClosed()
	{
		_uiToggle.value = false;
		if(_uiLinkedTab != null)
		{
			_uiLinkedTab.NotifyPanelClosed();
		}
	}

	public void OnSelectionToggle()
	{
		bool bSel = _uiToggle.value;

		// Collider off while selected, on again when deselected.
		_collider.enabled = !bSel;
		if( _uiLinkedTab != null )
		{
			_uiLinkedTab.SetSelected(bSel);
		}
	}
}
