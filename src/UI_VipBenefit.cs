using UnityEngine;

/// <summary>
/// Shows three benefit pages side by side at x = -1000, 0 and 1000; the middle page is the grade
/// being viewed.
/// </summary>
public class UI_VipBenefit : CachingMonoBehaviour {
	private const int c_cntPage		= 3;

	[SerializeField]
	private GameObject	Button_Left 			= null;									// 왼쪽 버튼
	[SerializeField]
	private GameObject	Button_Right			= null;									// 오른쪽 버튼
	[SerializeField]
	private GameObject	_panelExplain			= null;
	[SerializeField]
	private GameObject	_prefabExplain			= null;

	private UI_VipBenefitExplane[]	_explainPages;
	private int						_iVIPGrade;


	void	Awake()
	{
		initPages();
	}

	protected override void OnDestroy()
	{
		Button_Left			= null;
		Button_Right		= null;
		_panelExplain		= null;
		_prefabExplain		= null;

		_explainPages		= null;

		base.OnDestroy();
	}

	void	initPages()
	{
		_explainPages		= new UI_VipBenefitExplane[c_cntPage];

		float	fInitPosX	= -1000f;
		float	fInitPosY	= -100f;
		
		// The prefab itself becomes page 0 rather than being destroyed, and the other two pages
		// are copies of it.
		_prefabExplain.SetActive(true);			// 원본을 파괴하면 여러가지 것들에서 보기에 좋지 않은 모양이 나타난다.
		_explainPages[0]	= _prefabExplain.GetComponent<UI_VipBenefitExplane>();
		_explainPages[0].SetPositionXY(fInitPosX, fInitPosY);

		fInitPosX	+= 1000.0f;
		for (int i = 1; i < c_cntPage; ++i)
		{
			GameObject	tempObj		= NGUITools.AddChild(_panelExplain, _prefabExplain, fInitPosX, fInitPosY, 0f);
			_explainPages[i]		= tempObj.GetComponent<UI_VipBenefitExplane>();

			fInitPosX	+= 1000.0f;
		}
	}

	public void SetVipBenefit()
	{
		// 팝업 창 오픈
		SetActive(true);

		// 현재 접속 ID의 Vip 등급
		_iVIPGrade	= MonoSingleton<Info_Manager>.instance.User.sUser.byVIPGrade;
		// 혜택 내용을 기술하자
		_explainPages[0].SetExplain(0, _iVIPGrade - 1);
		_explainPages[1].SetExplain(1, _iVIPGrade);
		_explainPages[2].SetExplain(2, _iVIPGrade + 1);

		// 좌우측 화살표 상태를 고쳐주자
		UpdateMoveButtonState();
	}

	private void	UpdateMoveButtonState()
	{
		// 왼쪽 버튼 상태 보이기
		if (_iVIPGrade == 0)		Button_Left.SetActive(false);
		else						Button_Left.SetActive(true);

		if (_iVIPGrade == MonoSingleton<Info_Manager>.instance.VIP.GetMaxVIP())	Button_Right.SetActive(false);
		else									Button_Right.SetActive(true);
	}

	// 왼쪽으로 슬라이딩
	public void OnButtonClickMoveToLeft()
	{
		onClickMoveExplain(true);
	}

	// 오른쪽으로 슬라이딩 
	public void OnButtonClickMoveToRight()
	{
		onClickMoveExplain(false);
	}

	// true면 왼쪽으로, false면 오른쪽으로 VIP 정보 슬라이딩
	private void onClickMoveExplain(bool bLeft)
	{
		// 이동 상태를 확인 후, 좌우 변경 설정
		int		iMoveCnt	= 0;		// 안움직이고 있는 경우 ++
		// The loop breaks at the first idle page, so iMoveCnt is 0 or 1 and a move starts when any
		// page is idle.
		for (int i = 0; i < c_cntPage; ++i)
		{
			if (_explainPages[i].isMoveOn == false)
			{
				iMoveCnt++;
				break;
			}
		}

		if (iMoveCnt > 0)
		{
			for (int i = 0; i < c_cntPage; ++i)
			{
				_explainPages[i].isMoveOn = true;
			}

			// The grade changes before the pages move, so MoveExplain gets the new centre grade.
			if (bLeft)
				_iVIPGrade--;
			else
				_iVIPGrade++;

			_explainPages[0].MoveExplain(_iVIPGrade, bLeft);
			_explainPages[1].MoveExplain(_iVIPGrade, bLeft);
			_explainPages[2].MoveExplain(_iVIPGrade, bLeft);

			// 좌우측 화살표 상태를 고쳐주자
			UpdateMoveButtonState();
		}
	}
};
