using UnityEngine;

/// <summary>
/// 아레나 보상 UI Slot
/// </summary>
public class UI_Arena_RewardItem : UIScrollCell
{
	//Member
	UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD _CurrentTab; // 선택된 Toggle Tab Type
	// UI
	[SerializeField] UI_ArenaRank rankRome;
	[SerializeField] UISprite Sprite_Back;
	[SerializeField] UISprite Sprite_Tear; // 등급 이미지
	[SerializeField] UILabel  Label_Tear; // 등급명
	[SerializeField] UILabel  Label_RankPoint; // 랭킹 점수
	[SerializeField] UILabel  Label_RewardInfo; // 수여 보상 시간
	[SerializeField] UI_Arena_RewardItemSlot[] _RewardSlot;

	public void Init(Info_Reward.SArenaReward data, int index, UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD _currentTab)
	{
		_CurrentTab = _currentTab;
		SetData(data);
	}

	// 스크립트 해지
	protected override void OnDestroy()
	{
		Sprite_Tear = null;
		Label_Tear = null;
		Label_RankPoint = null;
		Label_RewardInfo = null;
		rankRome = null;
		_RewardSlot = null;

		base.OnDestroy();
	}

	// Member Function.
	/// <summary>
	/// 데이터 할당
	/// </summary>
	/// <param name="data"></param>
	void SetData(Info_Reward.SArenaReward data)
	{
		// Tear 이미지
		Info_Manager.instance.Reward.SetTearImg(Sprite_Tear, data.TearNumber);

		//Used Roman letters for Rank
		rankRome.SetRank(data.TearNumber);

		// Tear Name(이름은 영문으로 입력되기 때문에 Consts.Text 정보로 가져오지 않는다.)
		Label_Tear.text = data.TearName;

		// 최상위 등급인 경우.
		string pointString = string.Empty;
		// A GradeMax of 0 marks the top tier with no upper bound, shown as the minimum followed by
		// a marker.
		if(data.GradeMax == 0)
		{
			// 작위 마크 넣기
			pointString = string.Format("{0} [00F000]▲[-]", data.GradeMin);
		}
		else
		{
			pointString = string.Format("{0} - {1}", data.GradeMin, data.GradeMax);
		}

		Label_RankPoint.text = pointString;
		
		// Must run after _CurrentTab is set in Init, since the grey-out depends on the tab.
		ReceivedReward(data.GradeMin);

		switch (_CurrentTab)
		{
			case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.FIRST_REWARD:
				{
					SetActiveRewardInfo(true);
					SetRewardItem(data.FirstReward);
				}
				break;
			case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.DAILY_REWARD:
				{
					SetActiveRewardInfo(false);
					SetRewardItem(data.DailyReward);
				}
				break;
			case UI_Arena_RewardList.TOGGLE_TYPE_ARENAREWARD.WIN_REWARD:
				{
					SetActiveRewardInfo(false);
					SetRewardItem(data.WinReward);
				}
				break;
		}

	}

	/// <summary>
	/// 현재 작위보다 낮은곳은 회색으로 표시
	/// </summary>
	/// <param name="gradeMinPoint"></param>
	void ReceivedReward(int gradeMinPoint)
	{
		// Only the first tab (value 0) greys tiers the best point has already reached; other tabs
		// always stay white.
		if(Info_Manager.instance.Arena.BestPoint >= gradeMinPoint && (int)_CurrentTab == 0)
		{
			Sprite_Back.color = Color.gray;
		}
		else
		{
			Sprite_Back.color = Color.white;
		}
	}

	void SetRewardItem(Info_Reward.sArenaRewardItem[] rewarditem)
	{
		int _rewardSlotLen = _RewardSlot.Length;
		int _rewardItemLen = rewarditem.Length;

		for (int i = 0; i < _rewardSlotLen; i++)
		{
			UI_Arena_RewardItemSlot _slot =_RewardSlot[i];

			// Slots past the end of the reward array, or holding a zero or negative quantity, are
			// hidden.
			if(_rewardItemLen > i)
			{				
				// 보상 아이템 정보
				Info_Reward.sArenaRewardItem reward = rewarditem[i];

				// Slot Activate 처리
				if(reward.ItemQuantity <= 0)
				{
					_slot.SetActive(false);
					continue;
				}

				_slot.SetRewardItemSlot(reward.ItemPID, reward.ItemQuantity);
			}
			else
			{
				// Slot Inactivate 처리
				_slot.SetActive(false);
			}
		}
	}

	/// <summary>
	/// 수여 보상에서만 표시
	/// </summary>
	/// <param name="bActive"></param>
	void SetActiveRewardInfo(bool bActive)
	{
		// Not every cell prefab has this label, so a missing one is skipped.
		if (Label_RewardInfo == null)
			return;

		Label_RewardInfo.SetActive(bActive);
	}
}
