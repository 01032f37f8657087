/*
 * Switches the background's sprites between three looks, with one StageDataSet for each
 * ESTAGE_TYPE. ChangeStage picks a set, and each StageData in it hands its sprite IDs and the
 * set's color to the matching inherited sprite set.
 */
using UnityEngine;
using System.Collections.Generic;

public class SummonersBattleBG : MapStage
{
	public enum ESTAGE_TYPE
	{
		DAY,
		SUNSET,
		NIGHT,
		MAX
	}
	
	[System.Serializable]
	public class StageData
	{
		[SerializeField] private List<int> lstSpriteID = new List<int>();
		
		public void Release()
		{
			if (lstSpriteID != null)
			{
				lstSpriteID.Clear();
				lstSpriteID = null;
			}
		}
		
		public void ApplyToSpriteSet(MapStage.StageSpriteSet spriteSet, ref Color spriteColor)
		{
			spriteSet.ChangeSprite(lstSpriteID, ref spriteColor);
		}
	}

	[System.Serializable]
	public class StageDataSet
	{
		[SerializeField] private List<StageData> lstSpriteData = new List<StageData>();
		[SerializeField] private Color spriteColor = Color.white;
		
		public void Release()
		{
			if (lstSpriteData != null)
			{
				foreach (var iter in lstSpriteData)
				{
					iter.Release();
				}
				lstSpriteData.Clear();
				lstSpriteData = null;
			}
		}
		
		public void ApplyToSpriteSet(List<MapStage.StageSpriteSet> lstSpriteSet)
		{
			int FrontCount = lstSpriteSet.Count;
			int DataCount = lstSpriteData.Count;
			
			// Pairs entries by position and stops at the shorter list: with 4 sprite sets and 3
			// data entries, only the first 3 sets are updated.
			int count = Mathf.Min(FrontCount, DataCount);
			for (int index = 0; index < count; ++index)
			{
				lstSpriteData[index].ApplyToSpriteSet(lstSpriteSet[index], ref spriteColor);
			}
		}
	}
	
	[HideInInspector]
	[SerializeField] private StageDataSet[] _stageDataSet = new StageDataSet[(int)ESTAGE_TYPE.MAX];
	private int _idxCurrDataSet = -1;
	
	protected override void OnDestroy()
	{
		if (_stageDataSet != null)
		{
			foreach (var iter in _stageDataSet)
			{
				var StageData = iter as StageDataSet;
				// Each set is released before the array is dropped, which also clears the
				// StageData lists inside it.
				StageData.Release();
			}
			_stageDataSet = null;
		}
		
		base.OnDestroy();
	}
	
	public void ChangeStage(int index)
	{
		if (_idxCurrDataSet == index)
		{
			return;
		}
		
		// Out-of-range indices snap to the ends: with three sets, 5 becomes 2 and -1 becomes 0.
		index = Mathf.Clamp(index, 0, _stageDataSet.Length - 1);
		_stageDataSet[index].ApplyToSpriteSet(_lstSpriteSet);
	}
}
