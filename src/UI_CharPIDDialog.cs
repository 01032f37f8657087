/* ************************************************
 
 * 캐릭터에게 할당된 고유번호(PID) 다이얼로그
  
 ************************************************* */

using UnityEngine;

/// <summary>
/// 캐릭터 PID 항목
/// </summary>
public class cCharPIDData
{
    public GameObject   goCharPIDData;
    public UIButton     charButton;
    public UITexture    charTexture;
    public UILabel      charLabelPID;

    /// <summary>
    /// Creates one grid item from the template under goParent and names it with the PID. The
    /// clicked object is passed to the dialog singleton's OnClickPIDButton as its GameObject
    /// parameter. Items fill rows of 10 with a 120-unit step; for count 23 that is column 3 and row
    /// 2, so x is leftPosX + 360 and y is topPosY - 240.
    /// </summary>
    public cCharPIDData(GameObject goParent, GameObject goInstance, int charPID, int count, float leftPosX, float topPosY)
    {
        goCharPIDData = NGUITools.AddChild(goParent, goInstance);
        goCharPIDData.name = charPID.ToString();

        Transform trData = goCharPIDData.transform;

        // 버튼 클릭 시 다이얼로그로 전달
        charButton = trData.FindChild("Button").GetComponent<UIButton>();
        EventDelegate clickDelegate = new EventDelegate(MonoSingleton<UI_CharPIDDialog>.instance, "OnClickPIDButton");
        EventDelegate.Parameter param = new EventDelegate.Parameter();
        param.obj = goCharPIDData;
        param.expectedType = typeof(GameObject);
        clickDelegate.parameters[0] = param;
        EventDelegate.Add(charButton.onClick, clickDelegate);

        charTexture = trData.FindChild("Texture").GetComponent<UITexture>();
        IconUtil.SetCharIcon(charTexture, charPID, false);

        charLabelPID = trData.FindChild("Label").GetComponent<UILabel>();
        charLabelPID.text = charPID.ToString();

        // 한 줄에 10개씩 배치
        trData.localPosition = new Vector3(leftPosX + 120 * (count % 10), topPosY - 120 * (count / 10), 1f);
    }

    /// <summary>
    /// Only clears the references held here; the child object made in the constructor is not
    /// removed by this method.
    /// </summary>
    public void Remove()
    {
        goCharPIDData = null;
        charButton = null;
        charTexture = null;
        charLabelPID = null;
    }
}

/// <summary>
/// Singleton whose instance each cCharPIDData click delegate targets by method name.
/// </summary>
public class UI_CharPIDDialog : MonoSingleton<UI_CharPIDDialog>
{
}
