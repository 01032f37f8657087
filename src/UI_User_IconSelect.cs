/// <summary>
/// Builds one titled group of character icons of a single category, laid out in rows of five.
/// SetIconSelect picks the title and counts the rows. InitIconObjects clones row prefabs stacked
/// 150 apart and grows the collider. SetIconObjects activates and fills the slots named
/// "User_Icon_0" to "User_Icon_4" in each row. An empty list sets only the title and creates no
/// rows.
/// </summary>
public class UI_User_IconSelect : CachingMonoBehaviour
{
    [UnityEngine.SerializeField]
    UILabel    Label_Title;
    [UnityEngine.SerializeField]
	UnityEngine.GameObject    _prefabLine;
	[UnityEngine.SerializeField]
	UnityEngine.BoxCollider    this_BoxCollider;
    BrivaFen.ECHAR_ICON_TYPE    _eIconType;
    System.Collections.Generic.List<UnityEngine.Transform>    _lstLine = new System.Collections.Generic.List<UnityEngine.Transform>();
    System.Collections.Generic.List<int>    _lstIconPID = new System.Collections.Generic.List<int>();

	protected override void OnDestroy()
	{
        Label_Title = null;
        _prefabLine = null;
        this_BoxCollider = null;
        Util.ListDeleteAll(_lstLine);
        Util.ListDeleteAll(_lstIconPID);

        base.OnDestroy ();
	}

	public void SetIconSelect(System.Collections.Generic.List<int> lstIcon, BrivaFen.ECHAR_ICON_TYPE icontype)
    {
        _eIconType = icontype;
        // A category not listed below leaves the title key empty.
        string strTitle = string.Empty;
        switch (_eIconType)
        {
            case BrivaFen.ECHAR_ICON_TYPE.BASIC:
                strTitle = "UserInfo8";
                break;

            case BrivaFen.ECHAR_ICON_TYPE.MY_CARD:
                strTitle = "UserInfo9";
                break;

            case BrivaFen.ECHAR_ICON_TYPE.SPECIAL:
                strTitle = "UserInfo15";
                break;
        }
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, strTitle);

        if (lstIcon.Count == 0)
        {
            // 이전에 보유하고 있지 않은 경우는 예외처리해서 안 나와야 한다.
            return;
        }

        _lstIconPID = lstIcon;
        // This is a rounded-up division by five: 7 icons give 1 + 1 = 2 rows, and 10 icons give 2
        // + 0 = 2 rows.
        int idxLine = (_lstIconPID.Count / 5) + (_lstIconPID.Count % 5 > 0 ? 1 : 0);
        InitIconObjects(idxLine);

        SetIconObjects();
    }

    void InitIconObjects(int idxLine)
    {
        this_BoxCollider.size = new UnityEngine.Vector3(this_BoxCollider.size.x, this_BoxCollider.size.y + 150 * (idxLine - 1));
        // Scales the title's current y by the row count; with a title at y 80 and 2 rows, it moves
        // to 160.
        Label_Title.transform.localPosition = new UnityEngine.Vector3(0, Label_Title.transform.localPosition.y * idxLine);

        UnityEngine.Transform t = cachingTR;

        for (int i = 0; i < idxLine; ++i)
        {
            UnityEngine.GameObject lineObj = UnityEngine.Object.Instantiate(_prefabLine) as UnityEngine.GameObject;
            UnityEngine.Transform lineTF = lineObj.transform;
            lineObj.SetActive (true);
            lineObj.name = "Line_" + i;
            lineTF.parent = t;
            lineTF.localScale = UnityEngine.Vector3.one;

            // 첫 위치는 Label_Title의 y축 밑으로 110
            if (i == 0)
            {
                lineTF.localPosition = new UnityEngine.Vector3(0, Label_Title.transform.localPosition.y - 110);
            }
            else
            {
                lineTF.localPosition = new UnityEngine.Vector3(0, _lstLine[i - 1].localPosition.y - 150);
            }

            _lstLine.Add(lineTF);
        }
    }

    void SetIconObjects()
    {
        int idxLine = 0;
        // Relies on InitIconObjects having filled _lstLine; the early return for an empty list
        // keeps this from running with no rows.
        UnityEngine.Transform lineTF = _lstLine[idxLine];
        for (int i = 0; i < _lstIconPID.Count; ++i)
        {
            // 0 ~ 4, 5 ~ 9씩 obj에 추가
            if (idxLine != i / 5)
            {
                idxLine = i / 5;
                lineTF = _lstLine[idxLine];
            }

            int slotIdx = i % 5;

            // Slots past the last icon in the final row are not touched here.
            UI_User_Icon script = lineTF.FindChild("User_Icon_" + slotIdx).GetComponent<UI_User_Icon>();
            script.gameObject.SetActive(true);
            script.SetIconInfo(_lstIconPID[i], _eIconType);
        }
    }
}
