/*
 * Shows its label only when the map's sAppearPlaceInfo needs the given item, then reports the held
 * and needed counts.
 */
using UnityEngine;

public class UI_NeedItemCheck : CachingMonoBehaviour
{
	[SerializeField]
	private UILabel Label_NeedItem;

	protected override void OnDestroy()
	{
		Label_NeedItem = null;
		base.OnDestroy();
	}

	public bool CheckOnOff()
	{
		return activeSelf;
	}

	public void CheckNeedItem(int iItemPID, int iQty = 0)
	{
		// 유닛을 확인했을 경우 필요 아이템이 있는지 확인, 있을 시 라벨 출력
		bool bCheck = MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.CheckNeedItem(iItemPID);
		SetActive(bCheck);

		if (bCheck == true)
		{
			int iNeedItemQty = MonoSingleton<Info_Manager>.instance.Map.sAppearPlaceInfo.GetNeedQty();
			int iHaveItemQty = MonoSingleton<Info_Manager>.instance.Item.FindHaveItemQty(iItemPID);

			string sString = MonoSingleton<Info_Manager>.instance.String.GetString(
				((iNeedItemQty <= iHaveItemQty) == true) ? "Deck14" : "Result18");
			// A need of -1 always counts as met, so Deck14 is shown alone; otherwise the counts
			// follow, so needing 5 and holding 3 picks Result18 and prints 3/5.
			if (iNeedItemQty == -1)
			{
				Label_NeedItem.text = string.Format("[FFFFFF]{0}", sString);
			}
			else
			{
				Label_NeedItem.text = string.Format("[FFFFFF]{0} [FFD34B]{1}/{2}",
					sString, iHaveItemQty, iNeedItemQty);
			}
		}
	}
}
