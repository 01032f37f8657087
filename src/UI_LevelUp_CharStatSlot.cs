/*
 * One row of the level-up stat table, showing an old value, a new value and an optional increase
 * label.
 */
using UnityEngine;

public class UI_LevelUp_CharStatSlot : CachingMonoBehaviour
{
    //=========================================
    //Variable
    //=========================================
    #region Variable

    [SerializeField]
    private UILabel         Label_src;				//스탯 라벨 (왼쪽)
    [SerializeField]
    private UILabel         Label_dest;				//스탯 라벨    (우측)
    [SerializeField]
    private UILabel         Label_increase;			//증가 (+0)
    #endregion
    
    #region MonoBehaviour

    protected override void OnDestroy()
    {
        Label_src = null;
        Label_dest = null;
        Label_increase = null;

        base.OnDestroy();
    }


    #endregion

    #region Functions

    public void SetStatLabel
        (
            int     isrcStat, 
            int     idestStat, 
            int     iIncrease = 0 
        )
    {
        Label_src.text = isrcStat.ToString();
        Label_dest.text = idestStat.ToString();

        // The increase label is optional. When it is present, it shows "(+N)" only for a positive
        // increase, so 7 gives "(+7)". It is cleared for zero, for negative values and for the
        // default of 0.
        if(Label_increase != null)
        {
            if(iIncrease > 0)
            {
                Label_increase.text = string.Format("(+{0})", iIncrease);
            }
            else
            {
                Label_increase.text = string.Empty;
            }
        }
    }
    #endregion
};
