/*
 * Shows the result of an evolution: the card drawn with level, enhance and evolution all zero, the
 * new evolution shown separately on its own root, and the stat changes from the previous values.
 */
using UnityEngine;

public class UI_LevelUp_Evolution_Popup : UI_LevelUp_Base
{
	[SerializeField]	private SRCardObjectCreator	_uiCard = null;	
	[SerializeField]	private GameObject _rootEvolution = null;
	[SerializeField]	private UI_LevelUp_CharStat _uiStatObject = null;

	protected override void OnDestroy()
	{
		_uiCard = null;
		_rootEvolution = null;
		_uiStatObject = null;

		base.OnDestroy();
	}

	public void SetEvolutionInfo(PlayerMyCharInfo myChar, int prevBattlerPower, int prevSTR, int prevAGI, int prevINT)
	{
		// Level, enhance and evolution are passed as zero; the evolution is drawn separately on
		// _rootEvolution on the next line.
		_uiCard.SetCardData( SRCardObject.ECARD_TYPE.INFO, myChar.iCard_PID, 0, 0, 0 );
		IconUtil.SetCardEvolution(_rootEvolution, myChar.byEvolution, -5);

		_uiStatObject.SetStatInfo(
			myChar,
			prevBattlerPower, prevSTR, prevAGI, prevINT);

		SetActive(true);
	}

}
