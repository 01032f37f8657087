/*
 * Tracks daily attendance rewards. Recv_Rpy_Attendance_RewardList stores the server's reward list,
 * the count of rewards already received and the attendance state, then opens the attendance tab.
 * GetRewardList turns that list into per-day entries marked received or claimable from the state
 * and count. Send_Req_Attendance_Reward_Item requests a claim only in claimable states, and the
 * reward reply advances the count.
 */
using System.Collections.Generic;
using BrivaFen;

public class Info_Attendance : InfoType
{
	public struct SAttendance
	{
		public BrivaFen.SAttendance_RewardList sReward;
		public bool bIsGet;
		public bool bCanGet;
	}

	byte 										byAttend_Count;
	List<BrivaFen.SAttendance_RewardList>			_lstRewardListFromServer;
	/// <summary>
	/// MAX until a reply arrives; IsEnableOpenAttandancePopup and Send_Req_Attendance_Reward_Item
	/// both return false for it.
	/// </summary>
	BrivaFen.EATTENDANCE_REWARD					_eAttendState = EATTENDANCE_REWARD.MAX;

	public override void Data_Release()
	{
		ClearRewardList();
	}

	public void ClearRewardList()
	{
		Util.ListDeleteAll(ref _lstRewardListFromServer);
	}

	public void SetAttendState(BrivaFen.EATTENDANCE_REWARD state)
	{
		_eAttendState = state;
	}

	public void Recv_Rpy_Attendance_RewardList(BrivaFen.Rpy_Attendance_RewardList rpy)
	{
		byAttend_Count				= rpy.byRecv_AttendReward_Count;
		_eAttendState				= (BrivaFen.EATTENDANCE_REWARD)rpy.byRet;
		// A new list is built from the reply's elements, so SetAttendanceInfo replaces entries
		// here and not in rpy.lstRewardList.
		_lstRewardListFromServer	= new List<SAttendance_RewardList>(rpy.lstRewardList);

		UI_Event_Panel eventPanel = MonoSingleton<PanelManager>.instance.Event;
		eventPanel.m_Attendance_Tab.OpenAttendanceTab();
	}

	public bool Send_Req_Attendance_Reward_Item()
	{
		bool bRet = false;
		if(_eAttendState == EATTENDANCE_REWARD.SUCCESS
		|| _eAttendState == EATTENDANCE_REWARD.VIP_GRADE_GROW)
		{
			Singleton<NetManager_GS>.instance.Send_Req_Attendance_Reward_Item();
			bRet = true;
		}
		return bRet;
	}

	public bool IsEnableOpenAttandancePopup()
	{
		bool bExit = false;
		switch(_eAttendState)
		{
		case EATTENDANCE_REWARD.SUCCESS:
		case EATTENDANCE_REWARD.YET_NOT_THE_TIME:
		case EATTENDANCE_REWARD.VIP_GRADE_GROW:
			{
				bExit = true;
			}break;
		case EATTENDANCE_REWARD.FAIL:
			bExit = false;
			break;
		}

		return bExit;
	}

	public byte GetAttendCount()
	{
		return byAttend_Count;
	}

	public void SetAttendanceInfo(SAttendance _sInfo, int iIndex)
	{
		// An index at or past the end of the list is ignored.
		if(_lstRewardListFromServer.Count > iIndex)
		{
			_lstRewardListFromServer[iIndex] = _sInfo.sReward;
		}
	}

	public List<SAttendance> GetRewardList()
	{
		List<SAttendance> ret = new List<SAttendance>();
		if(_lstRewardListFromServer != null)
		{
			int length = _lstRewardListFromServer.Count;

			for (int i = 0; i < length; ++i)
			{
				SAttendance info = new SAttendance();
				info.sReward = _lstRewardListFromServer[i];
				info.bCanGet = false;

				switch(_eAttendState)
				{
					case EATTENDANCE_REWARD.SUCCESS:
					{
						// Days before the count are received and the day at the count is the one
						// to claim; e.g. a count of 3 marks days 0 to 2 received and day 3
						// claimable.
						if(i < byAttend_Count)
						{
							info.bIsGet = true;
						}
						else if(i == byAttend_Count)
						{
							info.bCanGet = true;
						}else
						{
							info.bIsGet = false;
						}
					}break;

					case EATTENDANCE_REWARD.YET_NOT_THE_TIME:
					{
						// Earlier days show as received unless the attendance alarm is set.
						if(i < byAttend_Count)
						{
							info.bIsGet = !UI_Alarm.GetAlarm((int)UI_Alarm.EALARM_TPYE.EALARM_ATTENDANCE);
						}else
						{
							info.bIsGet = false;
						}
					}break;

					case EATTENDANCE_REWARD.VIP_GRADE_GROW:
					{
						// After a VIP grade rise, every day before the count becomes claimable
						// instead of received.
						if(i < byAttend_Count)
						{
							info.bIsGet = false;
							info.bCanGet = true;
						}else
						{
							info.bIsGet = false;
						}

					}break;
				}

				ret.Add(info);
			}
		}

		return ret;
	}

	public bool IsHaveAttendList()
	{
		return (_lstRewardListFromServer != null && _lstRewardListFromServer.Count > 0);
	}
	public void Recv_Rpy_Attendance_Reward_Item(BrivaFen.Rpy_Attendance_Reward_Item rpy)
	{
		// A byRet of 3 leaves the count unchanged; any other result raises it by one.
		if(rpy.byRet != 3)
		{
			++byAttend_Count;
		}
	}
}
