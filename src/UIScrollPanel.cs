using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 스크롤을 돌리기 위해 UIScrollLineItem 를 Line 단위로 구성하고 이들의 데이터를 변화시킨다.
/// </summary>
public class UIScrollPanel : UIPanel
{
	const float c_afterDragScrollTime = 0.5f;


	public delegate void FuncOnSelected(UIScrollCell uiCell, int idxItem, bool bJustRefreshData);
	public delegate void FuncOnSelectedCellInvisibled();
	public delegate void FuncOnScrollMoveFinished(int idxAbsStartCell);


	/// <summary>
	/// 마우스 휠 스크롤 입력에 곱해지는 배율
	/// </summary>
	public float scrollWheelFactor = 100f;							
	/// <summary>
	/// 범위를 벗어난 스크롤이 원래 위치로 돌아갈 때의 스프링 강도
	/// </summary>
	public float springStrength = 13f;

	/// <summary>
	/// 자동 스크롤 걸리는 시간
	/// </summary>
	public float autoScrollTime = 0.5f;							

	/// <summary>
	/// 스크롤 방향이 세로인가?  false 이면 순서대로 진행하는 방향의 횡스크롤
	/// </summary>
	public bool isVerticalScroll = true;

	/// <summary>
	/// UI Cell 을 한 스크롤 라인에 몇개 배치할 것인가?
	/// </summary>
	public int cellCountPerLine = 1;									

	public bool isResetWhenClose = true;			// 패널이 닫힘에 따라 초기화 할 것인가?
	public bool isUseAfterDragEndScroll = true;		// 드래그를 끝내었을때 자동 스크롤을 할 것인가?
	public bool isEnableStopOver = true;				// 드래그 최대 최소 범위시 스크롤이 멈출 것인가? (false 이면 범위를 벗어나서 스크롤시 원래 위치로 보정 된다)
	public bool isEnablePanelDragScroll = true;		// 패널의 드래그 이벤트를 받아둘 것인가?


	/// <summary>
	/// cell 의 안쪽 여백값을 뺀 실제 공간에 딱 맞아 떨어지는 Line 수
	/// </summary>
	int _cntLineFitPerPage = 1; 

	/// <summary>
	/// 실제 보여지는 페이지의 라인수
	/// </summary>
	int _cntLineVisiblePerPage;


	/// <summary>
	/// 드래그를 했을 경우 각 라인당 남아 있는 이동 거리값
	/// </summary>
	float _remainScrollDelta = 0f;

	/// <summary>
	/// 라인 갱신 순환 시작 인덱스
	/// </summary>
	int _idxScrollLineBegin = 0;

	/// <summary>
	/// 현재 보여지고 있는 라인 수
	/// </summary>
	int _cntCurrVisibleLine = 0;

	/// <summary>
	/// 전체 셀의 수
	/// </summary>
	int _cntAbsCell = 0;

	/// <summary>
	/// 전체 라인 수
	/// </summary>
	int _cntAbsLine = 0;

	/// <summary>
	/// 스크롤이 끝나는 경우 마지막 페이지가 시작하는 라인 번호
	/// </summary>
	int _idxAbsLineStartOfLastPage = 0;

	/// <summary>
	/// 보여주고 있는 페이지가 시작 하는 위치의 라인 번호
	/// </summary>
	int _idxAbsLineStart = 0;

	/// <summary>
	/// 사용자의 마지막 드래그 시간
	/// </summary>
	float _prevDragTime = 0f;							 
	float _prevDragSign = 0f;							

	/// <summary>
	/// 드래그시 사용자의 평균 드래그 속도
	/// </summary>
	float _avgUserDragSpeed = 0f;						

	/// <summary>
	/// 스크롤 사용여부 (모든 방식의 스크롤을 제어한다 : 사용자 입력 처리)
	/// </summary>
	bool _isEnableScroll = true;

	/// <summary>
	/// 선택된 셀의 전체 인덱스 (-1 이면 선택 없음)
	/// </summary>
	int _idxSelectedAbsCell = -1;




	FuncOnSelected _funcOnSelected = null;
	FuncOnSelectedCellInvisibled _funcOnSelectedCellInvisibled = null;
	FuncOnScrollMoveFinished _funcOnScrollMoveFinished = null;

	/// <summary>
	/// cell 에 대한 각 라인의 간격에 따른 콘테츠 영역정의
	/// </summary>
	public Vector2 gapSize;
	public GameObject cellPrefab;
	public Vector2 cellSize;

	UIScrollRoot _uiScrollRoot = null;
	IScrollCellDataLinker _dataLinker = null;
	AsyncTextureLink _asyncTexLinker = null;
	UIScrollLineCalculator _calculator = null;
	UIScrollLine[] _scrollLines = null;



	/// <summary>
	/// 스크롤 이벤트 입력을 받기 위한 콜라이더
	/// </summary>
	BoxCollider _colPanel = null;




	public bool isEnableScroll
	{
		get { return _isEnableScroll; }
		set
		{
			_isEnableScroll = value;
		}
	}

	public bool isInitialized
	{
		get { return _scrollLines != null; }
	}
	public GameObject goScrollRoot
	{
		get { return _uiScrollRoot == null ? null : _uiScrollRoot.cachingGO; }
	}
	public AsyncTextureLink asyncTextureLinker
	{
		get { return _asyncTexLinker; }
	}
	public UIScrollLineCalculator calulator
	{
		get { return _calculator; }
	}
	public int absCellCount
	{
		get { return _cntAbsCell; }
	}
	public int selectedCellIndex
	{
		get { return _idxSelectedAbsCell; }
	}
	public int visibleCellMaxCount
	{
		get { return cellCountPerLine * _cntLineVisiblePerPage; }
	}



	// inner method

	protected override void OnAwake()
	{
		base.OnAwake();

		GameObject goCell = cellPrefab;
		if(goCell != null)
		{
			goCell.SetActive(false);
		}

		// 패널자체의 touch drag는 불필요하므로, 버튼 터치와 드래그를 처리한다 (panel에 구현된 기본 드래그는 끔)
		if(isEnablePanelDragScroll)
		{
			initForPanelDrag();
		}
	}

	protected override void OnDisable()
	{
		if(_uiScrollRoot != null)
		{
			_uiScrollRoot.ResetLocalPosition();
		}
		base.OnDisable();
	}
	void OnDestroy()
	{
		_colPanel				= null;
		_uiScrollRoot			= null;
		_asyncTexLinker			= null;
		_dataLinker				= null;
		_funcOnSelected			= null;
		_funcOnSelectedCellInvisibled	= null;
		_funcOnScrollMoveFinished		= null;
		_calculator				= null;
		_scrollLines			= null;
	}


	// external method

	public void OnClosePanel()
	{
		stopAllScrollCoroutines();

		if(isResetWhenClose)
		{
			_cntAbsCell					= 0;
			_cntAbsLine					= 0;
			_idxAbsLineStartOfLastPage	= 0;
			_idxAbsLineStart			= 0;
			_idxSelectedAbsCell			= -1;
			_remainScrollDelta			= 0f;
			_idxScrollLineBegin			= 0;

			removeLines();

			if(_asyncTexLinker != null)
			{
				_asyncTexLinker.UnloadAllTextures();
			}
		}
		else if(_uiScrollRoot != null)
		{
			_uiScrollRoot.SetActive(false);
		}
	}

	// cellPrefab 값이 inspector 설정값이 아닌 다른 UIScrollPanel 에서 참조하여 사용 할 경우 사용
	public void InitScrollPanel(IScrollCellDataLinker dataLinker, GameObject goPrefab)
	{
		cellPrefab = goPrefab;
		InitScrollPanel(dataLinker);
	}
	public void InitScrollPanel(IScrollCellDataLinker dataLinker)
	{
		_dataLinker = dataLinker;

		GameObject goThis = cachedGameObject;
		_asyncTexLinker = goThis.GetComponent<AsyncTextureLink>();
		if(_asyncTexLinker == null)
		{
			_asyncTexLinker = goThis.AddComponent<AsyncTextureLink>();
		}

		if(cellCountPerLine <= 0)
		{
			cellCountPerLine = 1;
		}

		Vector2 clipSoft	= clipSoftness;
		Vector2 clipSize	= localCorners[1];
		clipSize.x			+= clipSoft.x;
		clipSize.y			-= clipSoft.y;
		Vector2 unitSize	= cellSize + gapSize;

		_calculator = UIScrollLineCalculator.Create(isVerticalScroll, ref clipSize, ref unitSize);

		Vector4	regionClip			= baseClipRegion;
		float	meanValueOfGap		= _calculator.GetMeanValueFromVector2(ref gapSize);
		float	meanValueOfClipSize	= _calculator.GetMeanValueFromXY(regionClip.z, regionClip.w) - (_calculator.GetMeanValueFromVector2(ref clipSoft) * 2f);
		float	lineStride			= _calculator.GetLineStride();

		// Whole lines that fit the clip region; adding one gap accounts for the last line needing
		// no trailing gap. Example: clip 300, gap 10, stride 100 gives (300+10)/100 = 3. The float
		// quotient is truncated toward zero.
		_cntLineFitPerPage			= (int)((meanValueOfClipSize + meanValueOfGap) / lineStride);
		_cntLineVisiblePerPage		= _cntLineFitPerPage;

		// 세로 갯수와 가로갯수중 작은 값 기준으로 짤려서 보여지므로 스크롤 가능 한 라인수에서 1을 더 출력 한다.
		float meanValueOfFitPerPage	= ((float)_cntLineFitPerPage * lineStride) - meanValueOfGap;
		// A partial line shows when the clip is longer than the fitted lines, so one more visible
		// line is allocated. Example: clip 350, gap 10, stride 100 gives fitted 290 < 350, so 4
		// visible lines.
		if(meanValueOfClipSize > meanValueOfFitPerPage)
		{
			_cntLineVisiblePerPage++;
		}
	}


	// callback method interface  (prefab 으로 UI를 만드는 경우 해당 이벤트 처리 함수를 설정해야 쉽게 이벤트 수신이 가능해진다.)

	public void SetFuncOnSelected(FuncOnSelected func)												{ _funcOnSelected					= func; }
	public void SetFuncOnSelectedCellInvisibled(FuncOnSelectedCellInvisibled func)					{ _funcOnSelectedCellInvisibled		= func; }
	public void SetFuncOnScrollMoveFinished(FuncOnScrollMoveFinished func)							{ _funcOnScrollMoveFinished			= func; }



	float getCellNextStride()
	{
		return _calculator.GetDeltaFromVector2(ref cellSize);
	}

	// 데이터를 설정하고 리스트를 만들 때 호출 : 리스트에서 선택되어 있는 cell의 index가 -1이 아닌 경우 해당 인덱스 기반으로 보여질 페이지를 설정함
	public void SetData(int cntData, int idxSelAbsCell = -1, bool bAsStartLine = false)
	{
		cachedGameObject.SetActive(true);

		if(_scrollLines == null)
		{
			if(initLines() == false)
			{
				return;
			}
		}
		else if(_uiScrollRoot != null)
		{
			_uiScrollRoot.SetActive(true);
		}
		else
		{
			return;
		}

		// refresh scroll line element : 데이터가 없으면 인터널 셀 들이 SetActive(false) 되어 있기 때문에 인터널이 셀 리프레쉬 해준다.
		if(_cntAbsCell == cntData)
		{
			if(idxSelAbsCell < 0 && bAsStartLine == false)
			{
				// 기존 데이터 갯수와 동일 하므로 원래 보여지던 화면을 refresh 한다. 
				RefreshData();
				return;
			}
		}
		else
		{
			_cntAbsCell					= cntData;
			_cntAbsLine					= calcAbsoluteLineCount(cntData);
			// When all lines fit on one page, the last page starts at line 0.
			_idxAbsLineStartOfLastPage	= _cntAbsLine <= _cntLineFitPerPage ? 0 : _cntAbsLine - _cntLineFitPerPage;
		}

		setPage(idxSelAbsCell, bAsStartLine);
	}

	public void SetVisibleData(int idxAbsCell, bool bShowScroll)
	{
		if(_cntAbsLine <= 0)
		{
			return;
		}

		int idxAbsLineTarget	= -1;

		int idxAbsLine			= calcAbsoluteLineIndex(idxAbsCell);
		if(idxAbsLine >= _idxAbsLineStart)
		{
			int idxStartVisible	= _idxAbsLineStart;
			// A nonzero offset means the first visible line is only partly shown, so visibility is
			// counted from the next line.
			if(_remainScrollDelta != 0)
			{
				++idxStartVisible;
			}

			if(idxAbsLine < idxStartVisible)
			{
				idxAbsLineTarget = idxAbsLine;
			}
			else
			{
				int idxEndVisible = idxStartVisible + _cntLineFitPerPage;
				if(idxAbsLine < idxEndVisible)
				{
					return;
				}
				else if(idxAbsLine == idxEndVisible)
				{
					idxAbsLineTarget = _idxAbsLineStart + 1;
				}
			}
		}

		if(idxAbsLineTarget < 0)
		{
			// Lines above the view, or more than one line below it, are centred.
			idxAbsLineTarget = calcProperStartAbsLine(idxAbsLine);
		}

		if(bShowScroll)
		{
			doAutoScroll(idxAbsLineTarget);
		}
		else
		{
			pageInitData(idxAbsLineTarget);
		}
	}

	public void RefreshSelectedData()
	{
		RefreshData(_idxSelectedAbsCell);
	}


	/// <summary>
	/// idxAbsCell == -1 이면 모두 refresh 한다.
	/// </summary>
	/// <param name="idxAbsCell"></param>
	public void RefreshData(int idxAbsCell = -1)
	{
		if(_scrollLines == null) {
			Debug.LogWarning("UIScrollPanel:RefreshData() - there is no scrollLines, call not this function but SetData() !");
			return;
		}

		if(idxAbsCell < 0)
		{
			var enumLine = _scrollLines.GetEnumerator();
			while(enumLine.MoveNext())
			{
				UIScrollLine sl = enumLine.Current as UIScrollLine;
				sl.RefreshData(_idxSelectedAbsCell);
			}
		}
		else
		{
			UIScrollCell sc = GetScrollCell(idxAbsCell);
			if(sc != null)
			{
				sc.RefreshData(_idxSelectedAbsCell == idxAbsCell);
			}
		}
	}


	float calcMoveToPrevDelta()
	{
		float movePrev = 0f;
		if(_remainScrollDelta == 0f)
		{
			movePrev = getCellNextStride();
		}
		else
		{
			movePrev = -_remainScrollDelta;
		}

		return movePrev;
	}
	float calcMoveToNextDelta()
	{
		float moveNext = (_idxAbsLineStart < _idxAbsLineStartOfLastPage) ? getCellNextStride() : 0f;
		if(moveNext > 0f)
		{
			moveNext = -moveNext;
		}
		if(_remainScrollDelta != 0f)
		{
			moveNext -= _remainScrollDelta;
		}

		return moveNext;
	}

	public void MoveToPrev()
	{
		doAutoScroll(_idxAbsLineStart - 1);
	}
	public void MoveToNext()
	{
		doAutoScroll(_idxAbsLineStart + 1);
	}

	bool initLines()
	{
		if(cellPrefab == null || _calculator == null)
		{
			return false;
		}

		if(_uiScrollRoot != null)
		{
			Destroy(_uiScrollRoot.cachingGO);
		}
		_uiScrollRoot = UIScrollRoot.Create(this, springStrength);

		Vector2			pos				= _calculator.basePosition;
		// One spare line beyond the visible count so a line can be recycled to the far end while
		// the others still cover the clip during a scroll.
		int				cntLine			= _cntLineVisiblePerPage + 1;

		_scrollLines		= new UIScrollLine[ cntLine ];
		for(int i = 0; i < cntLine; ++i)
		{
			UIScrollLine sl	= UIScrollLine.Create(this, cellPrefab, ref pos, cellCountPerLine, ref cellSize, _dataLinker);
			_scrollLines[i]	= sl;

			_calculator.LinePos_IncStride(ref pos);
		}

		return true;
	}
	void removeLines()
	{
		if(_uiScrollRoot != null)
		{
			Destroy(_uiScrollRoot.cachingGO);
		}
		_uiScrollRoot = null;
		_scrollLines = null;
	}

	int calcAbsoluteLineCount(int idxAbsCell)
	{
		if(cellCountPerLine <= 0)
		{
			return 0;
		}

		int cntAbsLine = idxAbsCell / cellCountPerLine;
		// Rounds up so a partly filled last line still counts. Example: 7 cells, 3 per line gives
		// 3 lines.
		if((idxAbsCell % cellCountPerLine) > 0)
		{
			++cntAbsLine;
		}

		return cntAbsLine;
	}
	int calcAbsoluteLineIndex(int idxAbsCell)
	{
		return cellCountPerLine <= 0 ? 0 : idxAbsCell / cellCountPerLine;
	}

	// 포함된 라인에서 몇번째 셀 인가
	int calcLocalCellIndexOfLine(int idxAbsCell)
	{
		return cellCountPerLine <= 0 ? 0 : idxAbsCell % cellCountPerLine;
	}

	/// <summary>
	/// 셀의 라인위치를 가운데가 되도록 하기 적당한 위치를 계산해 낸다.
	/// </summary>
	int calcProperStartAbsLine(int idxAbsLine)
	{
		int idxAbsLineInitDataBegin		= 0;

		int cnt							= _cntLineFitPerPage;
		// Half a page; lines near the start begin at 0 and lines near the end begin at the last
		// page. Example: 5 fitted lines, target line 10, last page 20 gives start 8.
		int cntHalf						= cnt >> 1;

		// 라인 시작은 해당 인덱스의 중간이 되도록 한다. : 끝부분 보정
		if(idxAbsLine > cntHalf)
		{
			if(idxAbsLine < _idxAbsLineStartOfLastPage)
			{
				idxAbsLineInitDataBegin	= idxAbsLine - cntHalf;
			}
			else
			{
				idxAbsLineInitDataBegin	= _idxAbsLineStartOfLastPage;
			}
		}

		return idxAbsLineInitDataBegin;
	}



	// SetData() 다음에 호출됨 (데이터 설정전 호출시 에러)

	/// <summary>
	/// 현재 페이지에 나오는 라인의 데이터를 받는다.
	/// </summary>
	/// <param name="cntVisibleCell">인터널에서 페이지에 보여지는 실제 셀의 갯수</param>
	/// <returns>반환값 : 데이터 시작 셀 : _idxAbsLineStart * _cntCellPerLine = _idxAbsCellStart</returns>
	int calcVisibleCell(out int cntVisibleCell)
	{
		int idxAbsStartCell		= _idxAbsLineStart * cellCountPerLine;
		// Limited by the remaining data, so the last page can show fewer cells than a full page.
		cntVisibleCell			= Mathf.Min(_cntAbsCell - idxAbsStartCell, _cntCurrVisibleLine * cellCountPerLine);

		return idxAbsStartCell;
	}

	/// <summary>
	/// 라인의 드래그에 의한 offset 값이 적용된 라인 기준 위치
	/// </summary>
	Vector2 caclBasePos()
	{
		Vector2 pos = _calculator.GetBasePosition();
		if(_remainScrollDelta != 0f)
		{
			_calculator.LinePos_AddOffset(ref pos, _remainScrollDelta);
		}

		return pos;
	}

	void checkSelectedCellVisible()
	{
		if(_idxSelectedAbsCell >= 0 && _funcOnSelectedCellInvisibled != null && IsVisibleCell(_idxSelectedAbsCell) == false)
		{
			_funcOnSelectedCellInvisibled();
		}
	}


	/// <summary>
	/// idxAbsCell : checking 하려는 index
	/// </summary>
	public bool IsVisibleCell(int idxAbsCell)
	{
		int idxAbsLine = calcAbsoluteLineIndex(idxAbsCell);
		return isVisibleLine(idxAbsLine);
	}
	bool isVisibleLine(int idxAbsLine)
	{
		return (idxAbsLine >= _idxAbsLineStart && (idxAbsLine - _idxAbsLineStart + 1) <= _cntLineVisiblePerPage);
	}



	/// <summary>
	/// 페이지 세트를 한다 : idxSelAbsCell = -1 이면 현재 페이지(이미 SetActive(false) 되어있다면 해당 위치) 셋팅
	/// </summary>
	void setPage(int idxSelAbsCell, bool bAsStartLine)
	{
		int idxAbsLineStart				= 0;

		// 선택 활성 셀 설정 : 초기화 혹은 Data Refresh call
		if(idxSelAbsCell < 0)
		{
			idxAbsLineStart				= _idxAbsLineStart;
			idxSelAbsCell				= _idxSelectedAbsCell;
		}
		// 현재 활성 Cell Index를 찾아야 하는 경우 : 데이터 갯수 변경 call
		else
		{
			// Forces a mismatch with the computed start below, so the page is always rebuilt from
			// the selected cell.
			_idxAbsLineStart			= -1;
			idxAbsLineStart				= calcAbsoluteLineIndex(idxSelAbsCell);
		}

		// The start line always stays in [0, _idxAbsLineStartOfLastPage], so the last page is
		// never underfilled.
		idxAbsLineStart					= Mathf.Clamp(idxAbsLineStart, 0, _idxAbsLineStartOfLastPage);

		// Clamped to -1 when there is no data, which means no selection.
		_idxSelectedAbsCell				= Mathf.Clamp(idxSelAbsCell, -1, _cntAbsCell - 1);

		// 현재 페이지 번호라면 보정 필요 : UIScrollPanel:SetData() >> refresh
		if(_idxAbsLineStart == idxAbsLineStart)
		{
			pageInitData(idxAbsLineStart);
		}
		// bAsStartLine 을 사용하는 이유는: 로딩 공간 처리if 전부 완료 될 장도로 스크롤을 다 내렸다면 + 등록기기 갯수감소 일때 스크롤이 짤리는 문제 해결
		else if(bAsStartLine)
		{
			pageInitData(idxAbsLineStart);
		}
		else
		{
			int idxAbsLineInitDataBegin		= calcProperStartAbsLine(idxAbsLineStart);
			pageInitData(idxAbsLineInitDataBegin);
		}
	}

	/// <summary>
	/// 스크롤 라인의 데이터를 초기화
	/// </summary>
	/// <param name="idxStartAbsLine">데이터가 시작하는 라인 인덱스</param>
	void pageInitData(int idxStartAbsLine)
	{
		stopAllScrollCoroutines();

		if(_uiScrollRoot != null)
		{
			_uiScrollRoot.ResetLocalPosition();
		}

		_idxAbsLineStart		= idxStartAbsLine;
		_cntCurrVisibleLine		= Mathf.Min(_cntAbsLine, _cntLineVisiblePerPage);

		initScrollLinesPosAndData();	
	}

	void initScrollLinesPosAndData()
	{
		_remainScrollDelta	= 0f;
		_idxScrollLineBegin	= 0;

		Vector2	pos			= _calculator.GetBasePosition();

		// visible cell count 계산
		int cntVisibleCell;
		int idxData			= calcVisibleCell(out cntVisibleCell);

		var enumLine		= _scrollLines.GetEnumerator();
		while(enumLine.MoveNext())
		{
			UIScrollLine sl = enumLine.Current as UIScrollLine;
			setScrollLinePosAndData(sl, ref pos, ref idxData, ref cntVisibleCell);
		}

		checkSelectedCellVisible();
	}

	public void NotifyClicked(UIScrollCell sc, int idxData, bool bJustRefreshData)
	{
		if(bJustRefreshData == false)
		{
			stopAllScrollCoroutines();
		}

		_idxSelectedAbsCell	= idxData;

		if(_funcOnSelected != null)
		{
			_funcOnSelected(sc, idxData, bJustRefreshData);
		}
	}

	float getCurrTime()
	{
		return Time.timeSinceLevelLoad;
	}


	public void NotifyDragStart()
	{
		if(isUseAfterDragEndScroll)
		{
			stopAllScrollCoroutines();
			_prevDragTime		= getCurrTime();
			_prevDragSign		= 0f;
			_avgUserDragSpeed	= 0f;
		}
	}
	public void NotifyDragging(ref Vector2 deltaPos)
	{
		if(_scrollLines == null || _isEnableScroll == false)
		{
			return;
		}

		float dragDelta				= _calculator.GetDeltaFromVector2(ref deltaPos);
		float dragSign				= 0f;
		float userDragSpeed			= 0f;

		if(dragDelta != 0f)
		{
			doScrollbyUserInput(dragDelta);

			dragSign = Mathf.Sign(dragDelta);

			if(isUseAfterDragEndScroll)
			{
				// 드래그 시간이 0이면 안되므로... (java script 와 계산 방식이 다르다)
				float currTime		= getCurrTime();				
				// Speed is averaged only while the drag keeps the same direction; a reversal
				// leaves it zero, so no momentum follows.
				if(_prevDragSign == 0f || _prevDragSign == dragSign)
				{
					// Guards against a zero or negative interval, which would divide by zero; one
					// second is used then.
					float dt		= currTime > _prevDragTime ? currTime - _prevDragTime : 1f;

					if(_prevDragSign == 0f)
					{
						userDragSpeed	= dragDelta / dt;
					}
					else
					{
						userDragSpeed	= (_avgUserDragSpeed + (dragDelta / dt)) * 0.5f;
					}
				}

				_prevDragTime		= currTime;
			}
		}

		_prevDragSign		= dragSign;
		_avgUserDragSpeed	= userDragSpeed;
	}

	public void NotifyDragEnd()
	{
		if(isUseAfterDragEndScroll && _avgUserDragSpeed != 0f)
		{
			startScrollCoroutine(Co_AfterScrollWhenDragEnd());
		}
		else
		{
			checkScrollStopOver();
		}
	}

	IEnumerator Co_AfterScrollWhenDragEnd()
	{
		float dt;
		float currTime		= getCurrTime();
		// Momentum is skipped if the finger rested at least c_afterDragScrollTime before release;
		// the remaining time scales the glide length.
		dt					= currTime > _prevDragTime ? currTime - _prevDragTime : 0f;
		if(dt >= c_afterDragScrollTime)
		{
			checkScrollStopOver();
			yield break;
		}

		float maxT	= c_afterDragScrollTime - dt;
		float t		= maxT;
		do
		{
			yield return null;

			dt = Time.unscaledDeltaTime;

			// Speed falls off linearly to zero over the remaining time.
			float applyRatio	= t / maxT;
			doScroll(_avgUserDragSpeed * dt * applyRatio);

			t -= dt;
		}
		while(t > 0f);
		
		checkScrollStopOver();
	}

	public void NotifyScroll(float delta)
	{
		if(_scrollLines == null || _isEnableScroll == false || delta == 0f)
		{
			return;
		}

		doScrollbyUserInput(delta * scrollWheelFactor);
		checkScrollStopOver();
	}


	void checkScrollStopOver()
	{
		float moveToNormalPositionDelta = 0;

		if(isEnableStopOver == false && _remainScrollDelta != 0f)
		{
			// When overshoot is not allowed, a partial line snaps back toward the side the last
			// drag came from, or on to the next line.
			moveToNormalPositionDelta = (_prevDragSign > 0f) ? calcMoveToPrevDelta() : calcMoveToNextDelta();
		}

		if(moveToNormalPositionDelta != 0f)
		{
			doAutoScroll(moveToNormalPositionDelta);
		}
		else if(_funcOnScrollMoveFinished != null)
		{
			_funcOnScrollMoveFinished(_idxAbsLineStart * cellCountPerLine);
		}
	}
	
	void initForPanelDrag()
	{
		_colPanel = cachedGameObject.GetComponent<BoxCollider>();
		if(_colPanel == null)
		{
			_colPanel = cachedGameObject.AddComponent<BoxCollider>();
		}

		Vector4	size		= baseClipRegion;
		Vector2	softnessHalf = clipSoftness;

		_colPanel.center	= new Vector3(size.x, size.y, 0f);
		// The collider covers the clip region without its soft edges on both sides.
		_colPanel.size		= new Vector3(size.z - (softnessHalf.x * 2f), size.w - (softnessHalf.y * 2f), 1f);

		// Info Prefab 의 UI Event Receive 위함
		// Cell Prefab 의 버튼
		if(cellPrefab != null)
		{
			// Adds a widget where one is missing so NGUI can hit-test the object; the depth puts
			// buttons above the cell body.
			makeEnableCollisionCheck(cellPrefab, 10);

			UIButton[] buttons				= cellPrefab.GetComponentsInChildren<UIButton>(true);
			if(buttons != null)
			{
				var enumButtons				= buttons.GetEnumerator();
				while(enumButtons.MoveNext())
				{
					UIButton button			= enumButtons.Current as UIButton;
					makeEnableCollisionCheck(button.gameObject, 11);
				}
			}

			UIEventTrigger[] triggers		= cellPrefab.GetComponentsInChildren<UIEventTrigger>(true);
			if(triggers != null)
			{
				var enumTriggers			= triggers.GetEnumerator();
				while(enumTriggers.MoveNext())
				{
					UIEventTrigger trigger	= enumTriggers.Current as UIEventTrigger;
					makeEnableCollisionCheck(trigger.gameObject, 11);
				}
			}
		}
	}

	void makeEnableCollisionCheck(GameObject go, int depth)
	{
		UIWidget uiWidget = go.GetComponent<UIWidget>();
		if(uiWidget == null)
		{
			uiWidget		= go.AddComponent<UIWidget>();
			uiWidget.depth	= depth;
		}
	}

	// callback method : prefab 으로 UI를 만드는 경우 관련 이벤트 처리 함수를 설정해야 쉽게 이벤트 수신이 가능해진다.
	 
	// NGUI Event call back method : Panel
	void OnDragStart()					{ NotifyDragStart(); }
	void OnDrag(Vector2 delta)			{ NotifyDragging(ref delta); }
	void OnDragEnd()					{ NotifyDragEnd(); }



	void doScrollbyUserInput(float delta)
	{
		stopAllScrollCoroutines();
		doScroll(delta);
	}

	void doAutoScroll(int idxAbsLineTarget)
	{
		// Compares against the clamped start, so targets outside the range still produce a move.
		int idxAbsLineNow = Mathf.Clamp(_idxAbsLineStart, 0, _idxAbsLineStartOfLastPage);
		if(idxAbsLineNow != idxAbsLineTarget)
		{
			// A later line lies the way a negative delta scrolls (as calcMoveToNextDelta takes it), in either direction.
			float distWithMoveDir	= (idxAbsLineTarget - idxAbsLineNow) * -Mathf.Abs(getCellNextStride());
			doAutoScroll(distWithMoveDir);
		}
	}
	void doAutoScroll(float distWithMoveDir)
	{
		if(distWithMoveDir != 0f)
		{
			startScrollCoroutine(Co_AutoScroll(distWithMoveDir));
		}
	}

	IEnumerator Co_AutoScroll(float distWithMoveDir)
	{
		// 이동 속도와 방향 결정
		float sign		= Mathf.Sign(distWithMoveDir);
		float distABS	= Mathf.Abs(distWithMoveDir);

		float scrollSpeed	= distABS / autoScrollTime;

		do
		{
			float delta = Time.unscaledDeltaTime * scrollSpeed;

			// 이동시 목표로 부터 거리 : distAbs 보다 크거나 같으면 완료
			if(delta < distABS)
			{
				distABS -= delta;
			}
			else
			{
				delta		= distABS;
				distABS		= 0f;
			}

			doScroll(sign * delta);	
			yield return null;
		}
		while(distABS > 0f);

		checkScrollStopOver();
	}

	void doScroll(float delta)
	{
		bool bInc = _calculator.IsScrollDirInc(delta);

		_remainScrollDelta += delta;

		// 첫째, 마지막 위치값에서 스크롤시 이탈 판정(delta와 동일 방향)
		if((_idxAbsLineStart == 0 && bInc == false && _remainScrollDelta > 0f) || (_cntAbsLine - _idxAbsLineStart <= _cntLineFitPerPage && bInc && _remainScrollDelta < 0f))
		{
			_remainScrollDelta = 0f;
			setSrollLinesPos();

			_uiScrollRoot.StartSpringScroll(_calculator, delta);
			return;
		}


		// 이탈이 아니라면 스크롤 진행, 갱신될 리스트 라인 갯수
		int cntScrollLine			= _calculator.CalcRemainScrollLine(ref _remainScrollDelta);
		int idxAbsLineFirst			= cntScrollLine == 0 ? _idxAbsLineStart : Mathf.Clamp(_idxAbsLineStart + cntScrollLine, 0, _idxAbsLineStartOfLastPage);
		
		// 보여지는 페이지 라인
		int cntCurrVisibleLine		= Mathf.Min(_cntAbsLine - idxAbsLineFirst, _cntLineVisiblePerPage);
		
		// 스크롤 보정도 있다면 라인수 하나 증가
		if(_remainScrollDelta != 0f)
		{
			++cntCurrVisibleLine;
		}

		_idxAbsLineStart							= idxAbsLineFirst;
		_cntCurrVisibleLine		= cntCurrVisibleLine;

		// 데이터가 갱신 되는 line이 있다면
		if(cntScrollLine != 0)
		{
			// The ring start moves by the crossed line count and wraps into [0, Length), so lines
			// are reused rather than recreated. Example: 5 lines, begin 4, scroll +2 gives 6,
			// wrapped to 1.
			int idxScrollLine		= _idxScrollLineBegin + cntScrollLine;
			int cntLine				= _scrollLines.Length;

			if(idxScrollLine < 0)
			{
				do
				{
					idxScrollLine += cntLine;
				}
				while(idxScrollLine < 0);
			}
			else if(idxScrollLine >= cntLine)
			{
				do
				{
					idxScrollLine -= cntLine;
				}
				while(idxScrollLine >= cntLine);
			}

			_idxScrollLineBegin = idxScrollLine;
		}

		setScrollLinesPosAndData();
	}

	// position & data refresh  //

	void setScrollLinesPosAndData()
	{
		Vector2	pos		= caclBasePos();

		int cntVisibleCell;
		int idxData		= calcVisibleCell(out cntVisibleCell);

		int pntEnd		= _scrollLines.Length;
		// Lines are laid out from the ring start to the array end, then from 0 back to the start,
		// so array order matches on-screen order.
		for(int i = _idxScrollLineBegin; i < pntEnd; ++i)
		{
			UIScrollLine sl = _scrollLines[i]; 
			setScrollLinePosAndData(sl, ref pos, ref idxData, ref cntVisibleCell);
		}
		if(_idxScrollLineBegin > 0)
		{
			for(int i = 0; i < _idxScrollLineBegin; ++i)
			{
				UIScrollLine sl = _scrollLines[i];
				setScrollLinePosAndData(sl, ref pos, ref idxData, ref cntVisibleCell);
			}
		}
		
		checkSelectedCellVisible();
	}
	void setScrollLinePosAndData(UIScrollLine sl, ref Vector2 pos, ref int idxData, ref int cntVisibleCell)
	{
		setScrollLinePos(sl, ref pos);

		setScrollLineData(sl, ref idxData, ref cntVisibleCell);
	}

	void setSrollLinesPos()
	{
		Vector2 pos	= caclBasePos();

		int pntEnd	= _scrollLines.Length;
		for(int i = _idxScrollLineBegin; i < pntEnd; ++i)
		{
			UIScrollLine sl = _scrollLines[ i ];
			setScrollLinePos(sl, ref pos);
		}

		if(_idxScrollLineBegin > 0)
		{
			for(int i = 0; i < _idxScrollLineBegin; ++i)
			{
				UIScrollLine sl = _scrollLines[ i ];
				setScrollLinePos(sl, ref pos);
			}
		}
	}

	void setScrollLinePos(UIScrollLine sl, ref Vector2 pos)
	{
		sl.SetPosition(ref pos);
		_calculator.LinePos_IncStride(ref pos);
	}
	void setScrollLineData(UIScrollLine sl, ref int idxData, ref int cntVisibleCell)
	{
		sl.SetData(idxData, _idxSelectedAbsCell, cntVisibleCell);
		idxData += cellCountPerLine;

		// Can go to zero or negative; lines past the data receive a nonpositive count.
		cntVisibleCell -= cellCountPerLine;
	}


	// coroutine
	void stopAllScrollCoroutines()
	{
		// Stops every coroutine on this panel, not only scroll ones.
		base.StopAllCoroutines();
	}
	void startScrollCoroutine(IEnumerator routine)
	{
		stopAllScrollCoroutines();
		StartCoroutine(routine);
	}




	// getter 

	UIScrollLine getScrollLine(int idxLine)
	{
		UIScrollLine sl = null;

		if(_scrollLines != null)
		{
			int cntLine = _scrollLines.Length;
			// Maps a visible-line offset through the ring start; a single wrap is enough because
			// the offset is below the line count.
			int index	= _idxScrollLineBegin + idxLine;
			if(index >= cntLine)
			{
				index -= cntLine;
			}

			if(index >= 0 && index < cntLine)
			{
				sl = _scrollLines[index];
			}
		}

		return sl;
	}

	public UIScrollCell GetScrollCell(int idxAbsCell)
	{
		UIScrollCell sc = null;

		if(_scrollLines != null)
		{
			int idxAbsLine = calcAbsoluteLineIndex(idxAbsCell);
			if(isVisibleLine(idxAbsLine))
			{
				UIScrollLine sl = getScrollLine(idxAbsLine - _idxAbsLineStart);
				if(sl != null)
				{
					int idxSub	= calcLocalCellIndexOfLine(idxAbsCell);
					sc			= sl.GetScrollCell(idxSub);
				}
			}
		}

		return sc;
	}

} // UIScrollPanel
