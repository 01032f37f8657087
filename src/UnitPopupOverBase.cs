/// <summary>
/// A popup base whose isOverPopup reports true, and which otherwise behaves like UnitPopupBase.
/// </summary>
public class UnitPopupOverBase : UnitPopupBase
{
	override public bool isOverPopup => true;
}
