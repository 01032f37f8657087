using BrivaFen;

/// <summary>
/// One reward entry for display, built from a network item, a network card or an owned card.
/// </summary>
public class RewardItemData
{
  // 예외 리워드의 경우에는 UI상 필요없는 정보
  public readonly int		iPID;
  public readonly int		iDeltaQty;
  public readonly int		iRealDeltaQty;	// 네트워크상 수량의 변화와 필드정보에서 얻는 수량의 변화가 있는 경우(슈퍼로그인)
  
	//  전획 또는 각성 의 연출시에 사용됨
  public readonly bool		bGetCardFromItem;
  public readonly byte		byEvolution;

  public RewardItemData(SItem item, int realDeltaQty)
  {
    iPID = item.iPID;
    iDeltaQty = item.iDeltaQty;
    // A negative realDeltaQty means no separate value was given, so the network delta is used. For
    // example, -1 with a delta of 3 stores 3.
    iRealDeltaQty = (realDeltaQty < 0 ? iDeltaQty : realDeltaQty);
    bGetCardFromItem = (item.byGetCard == 0 ? false : true);
    byEvolution =  0;
  }

  public RewardItemData(SCard card)
  {
    iPID = card.iChar_PID;
    iDeltaQty = iRealDeltaQty = 0;
    bGetCardFromItem = false;
    byEvolution = card.byEvolution;
  }

	public RewardItemData(PlayerMyCharInfo card)
	{
		iPID = card.iCard_PID;
		iDeltaQty = iRealDeltaQty = 0;
		bGetCardFromItem = false;
		byEvolution = card.byEvolution;		
	}	

  public bool IsItem	{ get { return iDeltaQty > 0;} }
  /// <summary>
  /// Anything that is not a plain item with a positive quantity counts as a card. Items that grant
  /// a card count as cards as well as items.
  /// </summary>
  public bool IsCard	{ get { return (false == bGetCardFromItem && iDeltaQty > 0) ? false : true; } }
}
