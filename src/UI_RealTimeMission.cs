/*
 * Pops up mission alerts one after another from the bottom of the screen, using two reusable
 * slots. OpenRealTimeMissionList builds the slot wrappers on first use, stores the list and starts
 * a coroutine. Every 2.5 s that coroutine puts the list's first mission into a free slot and
 * removes it from the list. Each slot slides up, waits 2 s, slides back down, and is hidden 2 s
 * later by a second pass of EndAnimation, which the IsShow flag tells apart from the first.
 * CMission_Object fills the labels and its four CReward_Icon slots from the mission table.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;

public class UI_RealTimeMission : MonoBehaviour
{
	class CReward_Icon
	{
		Transform		trans_Slot;						// 슬롯 트랜스폼입니다.

		public UITexture Tex_Item;						// 아이템 텍스쳐입니다.
		public UITexture Tex_Frame;						// 배경 프레임 입니다.
		public UILabel Label_Qty;						// 아이템 개수 라벨입니다.
		public UISprite Sprite_Piece;					// 파편 표시 스프라이트 입니다.
		public GameObject gObject;						// 게임오브젝트 입니다.
		Info_Mission.Master_Mission cMissionInfo;		// 보상 테이블

		public CReward_Icon(Transform _trans)
		{
			trans_Slot = _trans;

			// The slot transform must have these four children by name, or construction fails.
			Tex_Item = trans_Slot.FindChild("Tex_Item").GetComponent<UITexture>();
			Tex_Frame = trans_Slot.FindChild("Tex_Frame").GetComponent<UITexture>();
			Label_Qty = trans_Slot.FindChild("Label_Qty").GetComponent<UILabel>();
			Sprite_Piece = trans_Slot.FindChild("Sprite_Piece").GetComponent<UISprite>();
			gObject = trans_Slot.gameObject;
		}
		
		public void Dispose()
		{
			trans_Slot = null;

			Tex_Item = null;
			Tex_Frame = null;
			Label_Qty = null;
			Sprite_Piece = null;
			gObject = null;
		}


		// 보상 슬롯을 셋팅을 합니다.
		public void SetRewardSlot(int _iIndex, Info.SReward_Item _Reward, Info_Mission.Master_Mission _mission)
		{
			// A new Master_Mission is built from the passed one before any reward is shown, and
			// SetInfo reads reward values from it.
			cMissionInfo = new Info_Mission.Master_Mission(_mission);
			if (_iIndex >= 0)
			{
				SetInfo (_Reward);
			}
			else
			{
				// A negative index marks an unused slot and hides it.
				gObject.SetActive(false);
			}
		}

		// 보상에 대한 정보를 셋팅합니다.
		void SetInfo(Info.SReward_Item _Reward)
		{
			int iQty = 0;
			// When no reward value comes back, the icon and count stay as they were.
			if( !cMissionInfo.GetRewardValue(_Reward, gObject, out iQty)	)
				return;

			IconUtil.SetItemIcon(Tex_Item, Tex_Frame, _Reward.iItem_PID, null, Sprite_Piece);
			// A quantity of 5 shows as "X5".
			Label_Qty.text = string.Format("X{0}", iQty);
		}
	}

	//-----------------------------------------------------------------------------------------------------------------
	class CMission_Object
	{
		Transform trans;									// ui 엔진
		UILabel Label_MissionName;							// 미션 이름
		UILabel Label_Des;									// 설명
		UILabel Label_Title;								// 표시 미션 타입
		UILabel Label_Count;								// 횟수 표시

		List<CReward_Icon> lstReward = new List<CReward_Icon>();	// 보상 리스트
		bool bShow;											// 표시 딜레이용 플래그


#region 기본 정보
		public CMission_Object(Transform _trans)
		{
			trans = _trans;
			bShow = false;

			Label_Title = 	trans.FindChild("Label_Title").GetComponent<UILabel>();
			Label_MissionName = trans.FindChild("Label_Name").GetComponent<UILabel>();
			Label_Des = trans.FindChild("Label_Des").GetComponent<UILabel>();
			Label_Count =	trans.FindChild("Label_Count").GetComponent<UILabel>();

			string strRewardRootName = "Reward/Reward_";
			// There are four reward slots, Reward/Reward_0 to Reward/Reward_3, so at most four
			// rewards of a mission are shown.
			for (int i = 0; i < 4; ++i) {
				CReward_Icon cIcon = new CReward_Icon( trans.FindChild(String.Format("{0}{1}",strRewardRootName, i) )   	);
				lstReward.Add(cIcon);
			}

			
		}

		public GameObject thisObject{
			get{
				return trans.gameObject;
			}
		}

		public bool IsShow{
			get{
				return bShow;
			}
		}
		// 해제 한다.
		public void Release()
		{
			foreach (CReward_Icon iter in lstReward)
			{
				iter.Dispose();
			}
			lstReward.Clear();
			trans = null;
			Label_MissionName = null;
		}
#endregion
		// 미션 정보를 셋팅한다.
		public void SetMission(int iNowMission)
		{
			Info_Mission.Master_Mission data = null;
			if (MonoSingleton<Info_Manager>.instance.Mission.TryGetMissionDataFromPID(iNowMission, out data)) {
				SetInfo(data);
			}
		}

		//------------------- 미션에 대한 정보를 셋팅합니다.--------------------
		void SetInfo(Info_Mission.Master_Mission _sInfo)
		{
			MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_MissionName, _sInfo.strName );
			Label_Des.text = _sInfo.GetMissionDesc();
		
			// When this condition fails, the count shows the requirement over itself: an
			// iRequire_N of 3 gives "(3/3)".
			if(_sInfo.byResetType == 2 || _sInfo.iPID == 17 )
				Label_Count.text = string.Empty;
			else
				Label_Count.text = String.Format("({0}/{1})",_sInfo.iRequire_N, _sInfo.iRequire_N);

			// A mission with two reward items fills slots 0 and 1 and hides slots 2 and 3.
			for (int i = 0; i < lstReward.Count; ++i) {
				if( _sInfo.lstReward_Item.Count > i)
					lstReward[i].SetRewardSlot(i,_sInfo.lstReward_Item[i],_sInfo);
				else
					lstReward[i].SetRewardSlot(-1,default(Info.SReward_Item),_sInfo);
			}

			// Other mission types leave the title label as it was.
			switch (_sInfo.byMissionType)
			{
			case 1:  // 데일리 미션
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title,"Mission1+Mission4+!");
				break;
				
			case 2:  // 이벤트 미션
				MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title,"Mission2+Mission4+!");
				break;
			}
		}

#region 헬퍼 함수
		public void SetPosition(Vector3 vec_pos)
		{
			trans.localPosition = vec_pos;
		}

		public void SetActive(bool bActive)
		{
			trans.gameObject.SetActive(bActive);
		}

		public void SetShow(bool bActive)
		{
			bShow = bActive;
		}

		public bool GetActiveSelf()
		{
			return trans.gameObject.activeSelf;
		}

		public void PlayTwwen(float _fDuration, float _fFromY, float _fToY)
		{
			// Resets x and z to 0 before tweening y, so the slot always slides along the same
			// vertical line.
			trans.localPosition = new Vector3(0.0f, _fFromY);
			trans.DOLocalMoveY(_fToY, _fDuration);
		}
#endregion
	}
	Transform trans_This;									// ui 엔진
	GameObject gThisObject;

	CMission_Object[] SItem_RealTime = new CMission_Object[2];				// 표시해야할 미션리스트 ( 0 : 데일리 , 1 : 이벤트 )
	List<Info_Mission.Master_Mission> lstMission_RealTime = new List<Info_Mission.Master_Mission>();  // 표시해야할 미션 리스트
		
	void InitObject()
	{
		trans_This = transform;
		gThisObject = trans_This.gameObject;
		for (int i = 0 ; i < SItem_RealTime.Length; i++)
		{
			string strName = string.Format("RealTimeMission{0}", i);
			SItem_RealTime[i] = new CMission_Object(trans_This.FindChild(strName));
			SItem_RealTime[i].SetActive(false);
		}
	}

	void OnDestroy()
	{
		for (int i = 0 ; i < SItem_RealTime.Length; i++)
		{
			if (SItem_RealTime[i] != null)
				SItem_RealTime[i].Release();
		}
		SItem_RealTime = null;
	}

	// 리얼 타임 미션 리스트를 표시합니다.
	public void OpenRealTimeMissionList(List<Info_Mission.Master_Mission> lst)
	{
		if( trans_This == null )
			InitObject();
		
		gThisObject.SetActive(true);
		lstMission_RealTime.Clear();
		// The list is kept by reference and consumed: RemoveAt(0) in the alarm loop empties the
		// caller's list too.
		lstMission_RealTime = lst;

		for (int i = 0 ; i < SItem_RealTime.Length; i++)
			SItem_RealTime[i].SetActive(false);
				
		// Stops the previous alarm loop and any pending EndAnimation runs; the slots were just
		// hidden, so none is left showing.
		StopAllCoroutines();
		StartCoroutine(StartRealTimeMissionAlarm());
	}


	IEnumerator StartRealTimeMissionAlarm()
	{
		while( lstMission_RealTime.Count > 0)
		{
			ShowRealTimeMissionAlarm();
			yield return new WaitForSeconds(2.5f);
		}
	}

	// 리얼 타임 미션 알람을 표시합니다.
	void ShowRealTimeMissionAlarm()
	{
		int index = 0;  // 표시가 사용가능한 슬롯이 들어간다.

		// Takes the first hidden slot; when both are still showing, index stays 0 and slot 0 is
		// reused.
		for (int i = 0 ; i < SItem_RealTime.Length; i++)
		{
			// 사용 못하는 슬롯에 SetActive가 넣어있음
			if(	!SItem_RealTime[i].GetActiveSelf() )
			{
				index = i;
				break;
			}
		}
	
		SetInfo(lstMission_RealTime[0], index);
		ShowAnimation(index);
		lstMission_RealTime.RemoveAt(0);
	}

	void ShowAnimation(int index)
	{
		SItem_RealTime[index].SetShow(true);
		SItem_RealTime[index].SetActive(true);
		SItem_RealTime[index].PlayTwwen(0.3f, -545f, -295f);

		// Each shown slot gets its own EndAnimation chain, and StopAllCoroutines in
		// OpenRealTimeMissionList cancels it as well.
		StartCoroutine("EndAnimation",index );
	}

	IEnumerator EndAnimation(int index)
	{
		yield return new WaitForSeconds(2.0f);

		// On the first pass after 2 s, the code clears the flag and slides the slot from -295 back
		// to -545, then schedules a second pass 2 s later that hides it.
		if( SItem_RealTime[index].IsShow )
		{
			SItem_RealTime[index].SetShow(false);
			SItem_RealTime[index].PlayTwwen(0.3f, -295f, -545f);
			StartCoroutine("EndAnimation",index );
		}
		else
		{
			SItem_RealTime[index].SetActive(false);
		}
	}


	// 정보를 셋팅합니다.
	void SetInfo(Info_Mission.Master_Mission MissionData, int index)
	{
		SItem_RealTime[index].SetMission(MissionData.iPID);
	}
}
