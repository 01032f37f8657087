/// <summary>
/// Builds one group of character frame entries, either all owned or all not owned, under this
/// object. SetFrameList stores the frame ids, grows the collider by 150 for each entry after the
/// first, and places the title 80 above per entry. SetFrameObject then clones the frame prefab once
/// per id and stacks the clones downward. Clicking an entry parses its index back from the object
/// name, shows the item's description when the frame is not owned, and otherwise asks the game
/// server to switch to that frame.
/// </summary>
public class UI_User_FrameSelect : CachingMonoBehaviour
{
    [UnityEngine.SerializeField]
    UILabel    Label_Title;
    [UnityEngine.SerializeField]
	UnityEngine.BoxCollider    Box_thisObject;
    [UnityEngine.SerializeField]
	UnityEngine.GameObject    _prefabFrame;
	bool    _bIsHave = false;
	System.Collections.Generic.List<int>        _lstFramePID = new System.Collections.Generic.List<int>();
    /// <summary>
    /// Local positions of the entries already placed; each new entry goes 150 below the previous
    /// one.
    /// </summary>
    System.Collections.Generic.List<UnityEngine.Vector3>    lstVect = new System.Collections.Generic.List<UnityEngine.Vector3>();

    protected override void OnDestroy ()
    {
        Label_Title = null;
        Box_thisObject = null;
        _prefabFrame = null;
        Util.ListDeleteAll(_lstFramePID);
        Util.ListDeleteAll(lstVect);

		base.OnDestroy ();
    }

    public void SetFrameList(System.Collections.Generic.List<int> lstFrame, bool bHave)
    {
        _lstFramePID = lstFrame;
        // With 3 frames, the collider height grows by 300 and the title sits at y 240.
        Box_thisObject.size = new UnityEngine.Vector3(Box_thisObject.size.x, Box_thisObject.size.y + 150 * (_lstFramePID.Count - 1));
        Label_Title.transform.localPosition = new UnityEngine.Vector3(0, 80 * _lstFramePID.Count);

        _bIsHave = bHave;
        string strTitle = (bHave) ? "UserInfo10" : "UserInfo11";
        MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, strTitle);

        SetFrameObject();
    }

    void SetFrameObject()
    {
        lstVect.Clear();
        UnityEngine.Transform t = cachingTR;

        for (int i = 0; i < _lstFramePID.Count; ++i)
        {
            UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(_prefabFrame) as UnityEngine.GameObject;
            UnityEngine.Transform tf = obj.transform;

            obj.SetActive(true);
            // OnClickFrame parses the index back out of this "Frame_" name, so the prefix and the
            // number must stay in this form.
            obj.name = "Frame_" + i;
            tf.parent = t;
            tf.localScale = UnityEngine.Vector3.one;

            // 첫 위치는 Label_Title의 y축 밑으로 110
            if(i == 0)
            {
                // With the title at y 240, entries land at y 130, -20 and -170.
                tf.localPosition = new UnityEngine.Vector3(0, Label_Title.transform.localPosition.y - 110);
                lstVect.Add(tf.localPosition);
            }
            else
            {
                tf.localPosition = new UnityEngine.Vector3(0, lstVect[i - 1].y - 150);
                lstVect.Add(tf.localPosition);
            }

            UILabel label_Name = tf.FindChild("Label_Name").GetComponent<UILabel>();
            UITexture tex_Frame = tf.FindChild("Tex_Frame").GetComponent<UITexture>();
            UIButton btn = tf.GetComponent<UIButton>();

            // Entries in the not-owned group are drawn at half opacity.
            if(_bIsHave == false)
            {
                tex_Frame.alpha = 0.5f;
                label_Name.alpha = 0.5f;
            }
            else
            {
                tex_Frame.alpha = 1;
                label_Name.alpha = 1;
            }

            // obj is a fresh local on each pass, so every button passes its own entry to
            // OnClickFrame.
            btn.onClick.Add(new EventDelegate(() => OnClickFrame(obj)));

            IconUtil.SetItemIcon(tex_Frame, null, _lstFramePID[i], label_Name, null);
            obj.SetActive(true);
        }
    }

    public void OnClickFrame(UnityEngine.GameObject _gClickObject)
    {
        // Skips the six characters of "Frame_", so "Frame_12" yields index 12 into _lstFramePID.
        string str = _gClickObject.name.Substring(6);
        int idx = System.Convert.ToInt32(str);

        // Checks ownership at click time against the user's data rather than trusting _bIsHave.
        if(MonoSingleton<Info_Manager>.instance.User.HaveCharFrameIcon(_lstFramePID[idx]) == false)
        {
            Info_Item.Master_Item Item = MonoSingleton<Info_Manager>.instance.Item.FindItem(_lstFramePID[idx]);
            MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg(Item.Description_Stat, 0.5f, null);
            return;
        }

        // A frame change sends 0 in the icon-type slot.
        Singleton<BrivaFen.NetManager_GS>.instance.Send_Req_Icon_Change((byte)BrivaFen.EICON_CHANGE_TYPE.FRAME, 0, _lstFramePID[idx]);
    }
}
