/*
 * Collects the board tiles under _BoardRoot in child order, hooks a click handler onto each one
 * that has a BoxCollider, and answers index queries about them. InitResources must run first,
 * since every lookup reads the array it fills. IsMoveStage stores the last stage it saw, so it
 * returns true once per change.
 */
using UnityEngine;
using DG.Tweening;

public class BoardMap : CachingMonoBehaviour
{
	[SerializeField] private Transform				_BoardRoot;
	private Transform[] _BoardsTransformArray;
	private byte 			  _StageNum;

	// For Garbage Collection.
	protected override void OnDestroy()
	{
		if (_BoardRoot != null)
		{
			_BoardRoot = null;
		}
		if (_BoardsTransformArray != null)
		{
			_BoardsTransformArray = null;
		}
		base.OnDestroy();
	}
	
	public void InitResources(EventDelegate eventFunc)
	{
		int BoardCount = _BoardRoot.childCount;
		// The array holds every child, with or without a collider, so board indices match child
		// order.
		_BoardsTransformArray = new Transform[BoardCount];

		int SetOrder = 0;
		for (int index = 0 ; index < BoardCount; ++index)
		{
			Transform Board = _BoardRoot.GetChild(index);
			if (Board.GetComponent<BoxCollider>() != null)
			{
				GameObject uiEventGameObejct = Board.gameObject;
				// EventDelegate is a class, so each board gets its own delegate with its own
				// parameters.
				EventDelegate eventFuncCopy = new EventDelegate(eventFunc.target, eventFunc.methodName);
				// Writing parameters[0] requires the target method to take a parameter; that
				// parameter receives the clicked board's GameObject.
				eventFuncCopy.parameters[0] = MakeParameter(uiEventGameObejct, typeof(GameObject));
				
				UIEventTrigger uiEventTrigger = uiEventGameObejct.AddComponent<UIEventTrigger>();
				EventDelegate.Add(uiEventTrigger.onClick, eventFuncCopy);
			}
			_BoardsTransformArray[SetOrder++] = Board;
		}
	}
	
	private EventDelegate.Parameter MakeParameter(Object obj, System.Type type)
	{
		EventDelegate.Parameter eParam = new EventDelegate.Parameter();
		eParam.obj = obj;
		eParam.expectedType = type;
		return eParam;
	}
	
	public Transform GetBoard(byte index)
	{
		if (GetAllBoardCount() <= index)
		{
			return null;
		}
		
		return _BoardsTransformArray[index];
	}
	
	public int GetAllBoardCount()
	{
		return _BoardsTransformArray.Length;
	}
	
	public void BoardJumpAnimation(int index)
	{
		// Jumps to its own position with power -10, so the tile dips 10 units and comes back
		// within 0.5 s.
		_BoardsTransformArray[index].DOLocalJump(_BoardsTransformArray[index].localPosition, -10f, 1, 0.5f);
	}

	private byte CheckStage(byte index)
	{
		byte stagenum = 0;
		int boardcount = _BoardsTransformArray.Length;
		// Stage becomes 1 from index count/2 - 1 onward: with 10 boards the threshold is 4, so
		// index 3 gives 0 and index 4 gives 1.
		if (index >= ((boardcount >> 1) - 1))
		{
			stagenum++;
		}
		
		Debug.LogFormat("Board[]: {0} < {1}, stagecount: {2}", _BoardsTransformArray.Length, index, boardcount);
		Debug.LogFormat("CurStageNum: {0}", stagenum);
		
		return stagenum;
	}
		
	public bool IsMoveStage(byte index)
	{
		byte stagenum = CheckStage(index);
		
		if (_StageNum != stagenum)
		{
			_StageNum = stagenum;
			return true;
		}
		return false;
	}
	
	public bool IsComplete(byte index)
	{
		return (GetAllBoardCount() - 1) == index;
	}
	
	public static bool IsBattleField(int index)
	{ // 0 Start
		// Odd indices are battle fields: 1 and 3 give true, 0 and 2 give false.
		return ((index & 0x01) == 1);
	}
}
