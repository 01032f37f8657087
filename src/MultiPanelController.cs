/*
 * Moves a set of panels along with a pivot panel's scrolling, each by its own speed factor,
 * whenever the pivot's clipping moves.
 */
using UnityEngine;

public class MultiPanelController : MonoBehaviour
{
	public UIPanel PivotPanel;
	public UIPanel[] arrayPanel;
	public float[] Move_speed;
	public bool[] bReverse;
	
	int iPanel_Count = 0;

	Vector3 Start_Pos;

	void Awake()
	{	
		// 패널의 갯수.
		iPanel_Count = arrayPanel.Length;
		Start_Pos = PivotPanel.transform.localPosition;				// 시작할때 기준 좌표.
		PivotPanel.onClipMove = new UIPanel.OnClippingMoved(OnScroll);
	}

	void OnScroll(UIPanel target)
	{		
		UpdatePanel();
	}

	Vector3 CalculateMoveValue()
	{
		// 시작좌표와의 차이를 구해서 이동값을 얻는다.		
		Vector3 moveValue = Start_Pos - PivotPanel.transform.localPosition;

		// 최종 Pos를 new Start_pos로 한다.
		Start_Pos = PivotPanel.transform.localPosition;
		
		return moveValue;
	}

	void UpdatePanel()
	{
		Vector3 moveValue = CalculateMoveValue();

		for(int i=0; i<iPanel_Count; i++)
		{
			// moveValue is the previous position minus the current one, so subtracting it follows
			// the pivot: a +10 move in x at speed 0.5 shifts the panel +5, or −5 when reversed.
			if (bReverse[i])
				arrayPanel[i].transform.localPosition += (moveValue * Move_speed[i]);
			else
				arrayPanel[i].transform.localPosition -= (moveValue * Move_speed[i]);
		}
	}
}
