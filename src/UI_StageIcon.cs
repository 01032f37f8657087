using UnityEngine;

/// <summary>
/// Stage button showing its flag, earned stars and hero count; when a tutorial tag is attached,
/// that tag takes over the clicks.
/// </summary>
public class UI_StageIcon : CachingMonoBehaviour
{
	[SerializeField]
	private UISprite Flag;

	[SerializeField]
	private UISprite Flag_bottom;

	[SerializeField]
	private UILabel Label_StageNum;

	[SerializeField]
	private UILabel Label_HeroCount;

	[SerializeField]
	private GameObject ClearLevel;

	[SerializeField]
	private GameObject[] ClearLevelStars = new GameObject[3];

	[SerializeField]
	private BoxCollider _collider;

	[SerializeField]
	private TweenRotation _twRotation;

	private MLButtonTag _naviTagRef;
	private SoundLinker_UIButton _naviTagSound;

	protected override void OnDestroy()
	{
		Flag = null;
		Flag_bottom = null;
		Label_StageNum = null;
		Label_HeroCount = null;
		ClearLevel = null;

		ClearLevelStars = null;

		_collider = null;

		_naviTagRef = null;

		_funcOnClick = null;

		base.OnDestroy();
	}

	public void InitObject(Transform trParent, MLButtonTag naviTag)
	{
		//트랜스폼 등록.
		SetParent(trParent);

		//튜토용 버튼 태그 조정
		_naviTagRef = naviTag;

        // The tutorial tag gets a copy of this collider and the icon's own collider is turned off,
        // so only the tag receives touches.
        if (_naviTagRef != null)
        {
            //자신의 콜라이더를 버튼에 넘겨줌
            var navTagCollider = _naviTagRef.GetComponent<BoxCollider>();

            if (navTagCollider == null)
                navTagCollider = _naviTagRef.gameObject.AddComponent<BoxCollider>();

            navTagCollider.size = _collider.size;
            navTagCollider.center = _collider.center;

			//버튼으로 작동하기 전에 비활성화시킨다.
			_collider.enabled = false;

            //튜토 버튼의 사운드 처리를 위한 컴포넌트.
            _naviTagSound = GetComponent<SoundLinker_UIButton>();
        }
	}

	public delegate void FuncOnClick();
	private FuncOnClick _funcOnClick;

	public void SetStageData(Info_Map.EGAME_MODE_TYPE mode,
		int chapterNum, int stageNum,
		byte byClearStar_Count, int iHeroClear_Count,
		bool bStageStateOn, bool bHiddenStage,
		FuncOnClick func)
	{
		//스테이지 버튼 이벤트 등록하기 전에 튜토 버튼이 붙어있으면 외에 메서드는 호출 안하게 설정한다
        _funcOnClick = _naviTagRef == null ? func : null;

        Label_StageNum.text = string.Format("{0}-{1}", chapterNum, stageNum);

		//스테이지 하이아라키 위치에 따른 현재 스테이지 연출 여부여부
		SetCurrentStageEfx(false);

		//스테이지 깃발의 색상을 변경
        SetStageFlag(mode, bHiddenStage);

		//스테이지 별 갯 수를 설정한다.
		if (byClearStar_Count > 0)
		{
			ClearLevel.SetActive(true);

			// Turns on one star object per earned star, up to 3.
			for (int i = 0; i < 3; i++)
			{
				bool isClear = i < byClearStar_Count;
				ClearLevelStars[i].SetActive(isClear);
			}
		}
		else
			ClearLevel.SetActive(false);

		//영웅노드 획득 수 변경
		if(iHeroClear_Count < 0)
		{
			Label_HeroCount.text = string.Empty;
		}
		else
		{
			Label_HeroCount.color = (iHeroClear_Count > 0) ? Color.white : Color.red;
			Label_HeroCount.text = string.Format("{0}{1}", iHeroClear_Count,
				MonoSingleton<Info_Manager>.instance.String.GetString("Info25"));
		}


		//배경이 컬러인 버튼으로 바꾼다
		SetState(bStageStateOn);
	}

    private void SetStageFlag(Info_Map.EGAME_MODE_TYPE mode, bool bHidden)
    {
        // A mode other than the two campaign modes keeps the empty sprite name.
        string spriteFlag = string.Empty;

        if (bHidden)
            spriteFlag = "Flag_1";
        else
        {
            switch (mode)
            {
                case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_NORMAL:
                    spriteFlag = "Flag_0";
                    break;
                case Info_Map.EGAME_MODE_TYPE.CAMPAIGN_HEROIC:
                    spriteFlag = "Flag_2";
                    break;
            }
        }

        Flag.spriteName = spriteFlag;
    }

	/// <param name="bStageStateOn">클리어 흑은 버튼 활성화(색상 변경)</param>
	public void SetState(bool bStageStateOn)
	{
		//스테이지가 클리어 중인지 아닌지에 따라서 버튼 색상을 변경한다.
		float colValue = bStageStateOn ? 1f : 0.5f;
		SetFlagColorTint(colValue, colValue, colValue);

		//튜토 버튼을 가진 게 아니라면 색 변경시에 버튼 활성화 상태도 변경하게 한다.
		//이미 Interactive가 활성화 되어 있는데도 Collider를 다시 활성화하면 콜라이더가 꺼짐.
		//주석... 스테이지 선택 가능시에 Interactive가 true가 되지 않는다.. 예외적으로 테스트 설정에서 전체 풀기 모드일때만 콜라이더 처리하도록 변경
		if (_naviTagRef == null)
		{
			// The test option for opening all stages keeps even locked buttons clickable.
			_collider.enabled = (bStageStateOn == true) || MonoSingleton<Info_Manager>.instance.Test.bStage_All_Open;
		}
	}

	public void SetCurrentStageEfx(bool bOn)
	{
		// Rotation is reset before the tween toggles, so a stopped icon doesn't stay tilted.
		_twRotation.cachedTransform.localRotation = Quaternion.identity;
		_twRotation.enabled = bOn;
	}

	private void SetFlagColorTint(float r, float g, float b)
	{
		Color col = new Color(r, g, b, 1f);

		Flag.color = col;
		Flag_bottom.color = col;
		Label_StageNum.color = col;
	}

	private void OnClick()
	{
		if (_funcOnClick != null)
			_funcOnClick();
	}

	public void NotifyNaviTabClicked()
	{
		//네비 묶여있는 튜토버튼이라면 버튼의 소리 처리.
		if(_naviTagSound != null)
			_naviTagSound.OnClick();
	}
}
