/*
 * Fills one cell of the equip-capable unit list by passing a card's PID, level and enhancement to
 * the card object creator, and does nothing without a creator.
 */
using UnityEngine;

public class UI_MarketUnitIcon : UIScrollCell
{
	[SerializeField]
	private SRCardObjectCreator m_CardObject;

	protected override void OnDestroy()
	{
		m_CardObject = null;
		base.OnDestroy();
	}

	public void SetCharIcon(PlayerCharInfo cardData)
	{
		if (m_CardObject == null)
		{
			return;
		}
		m_CardObject.SetCardData(SRCardObject.ECARD_TYPE.CHAR, cardData.iPID, cardData.iLevel, cardData.byEnhance, cardData.byEnhance, true);
	}
}
