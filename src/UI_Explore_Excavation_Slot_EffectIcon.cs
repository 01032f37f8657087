/*
 * Shows the character icon whose list index equals the discover type's integer value and hides the
 * rest; a value outside the list hides all of them, and nothing changes while the object is
 * inactive.
 */
using System.Collections.Generic;
using UnityEngine;

public class UI_Explore_Excavation_Slot_EffectIcon : CachingMonoBehaviour
{
	#region member variable
	[SerializeField]
	List<GameObject> CharIconList = new List<GameObject>();

	#endregion

	protected override void OnDestroy()
	{
		CharIconList.Clear();
		CharIconList = null;

		base.OnDestroy();
	}

	public void SetExplore_TypeChar_Icon( Info_Explore.EDISCOVER_TYPE type )
	{
		if( false == activeSelf )
		{
			return;
		}

		int iType = (int)type;

		for( int i = 0, iMaxCnt = CharIconList.Count ; ( i < iMaxCnt ) ; ++i )
		{
			CharIconList[ i ].SetActive( i == iType );
		}
	}
}
