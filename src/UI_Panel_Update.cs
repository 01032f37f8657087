/*
 * Shows patch progress during login. OnStartPatch shows the panel with the start text.
 * SetPatchProgressValue and SetDataInitProgressValue update the label as work proceeds, and only
 * the patch setter also moves the bar. SetProgressValueMax fills the bar and clears the label at
 * the end. Each method skips a label or slider that is not assigned.
 */
using UnityEngine;
using System;

public class UI_Panel_Update : LogInPanelBase
{
    [SerializeField]
    UILabel UpdateLabel = null ;
    [SerializeField]
    UISlider UpdateProgress = null;
    //------------------------------------------------------------------------------
    public static UI_Panel_Update LoadPanel( GameObject goParent )
    {
        return UI_Panel_Update.InstantiatePanel<UI_Panel_Update>( goParent, "Panel_Update");
    }
    //------------------------------------------------------------------------------
    protected override void OnDestroy()
    {
        UpdateLabel = null;
        UpdateProgress = null;
        base.OnDestroy();
    }
    //------------------------------------------------------------------------------
    public void OnStartPatch()
    {
        SetActive(true);
        if(UpdateLabel != null)
        {
            UpdateLabel.text = Info_Manager.instance.String.GetString("Patch11");    
        }
    }
	//------------------------------------------------------------------------------
	public void SetPatchProgressValue( float fProgressValue, int curPreloadCount, int maxCount )
    {
        if(UpdateProgress != null)
        {
            // fProgressValue is used directly as the slider value and multiplied by 100 for the
            // label, so it is a fraction from 0 to 1.
            UpdateProgress.value = fProgressValue;
        }
        
        if(UpdateLabel != null)
        {
            string szUpdateString = Info_Manager.instance.String.GetString("Patch9");
            // For example, 0.456 with 3 of 10 gives the Patch9 text followed by " (3/10) :
            // 45.60%".
            UpdateLabel.text = string.Format("{0} ({1}/{2}) : {3:###.00}%", 
                szUpdateString, curPreloadCount, maxCount, fProgressValue * 100.0f );
        }
    }
    //------------------------------------------------------------------------------
    public void SetDataInitProgressValue(int iCurr, int iCount)
    {
        if(UpdateLabel != null)
        {
            string szUpdateString = Info_Manager.instance.String.GetString("Patch10");
            // The percent is computed from the counts rather than from a fraction, and the bar is
            // not touched here. For example, iCurr 1 of 3 gives 33.33, shown as "33%".
            UpdateLabel.text = string.Format("{0}...{1:00}%", szUpdateString, (((float)iCurr / (float)iCount)*100.0f));
        }
    }
	//------------------------------------------------------------------------------
	public void SetProgressValueMax()
	{
        if(UpdateProgress != null)
        {
            UpdateProgress.value = 1f;  
        }
        if(UpdateLabel != null)
        {
            // Clears the label but leaves the panel active.
            UpdateLabel.text = string.Empty;
        }
	}
}
