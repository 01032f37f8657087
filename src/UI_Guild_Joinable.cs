/*
 * Drives the guild panel shown to a player without a guild. Three tabs switch between the list,
 * creation and search sub-panels, and each tab button has an on/off sprite pair and a label style.
 * A countdown shows the remaining guild wait time. InitObject must run before SetActive, because
 * it builds the countdown timer and the repeating work that redraws its label. SetActive then
 * reseeds the timer from the guild info and starts or stops that repeat. OpenJoinableTab and
 * OnClickTab both set eNowTab, restyle the buttons and swap the sub-panels, and search replies
 * reach the search sub-panel through Recv_Rpy_Guild_Search.
 */
using UnityEngine;
using System;
using BrivaFen;

/// <summary> UI_Guild_Joinable.csfileの作成を開始 (" << ) </summary>
public class UI_Guild_Joinable : CachingMonoBehaviour
{
    /// <summary>
    /// Visuals for one tab button; SetTabActive shows Sprite_On for the selected tab and Sprite_Off
    /// for every other tab.
    /// </summary>
    [System.Serializable]
    private struct sTabInfo
    {
        public UISprite Sprite_On;
        public UISprite Sprite_Off;
        public UILabel Label_Text;
    }

    /// <summary>
    /// The byte values are both indices into sTabObjectList and the digit that OnClickTab reads
    /// from the end of a tab object's name; END is the tab count, not a tab.
    /// </summary>
    public enum EGUILD_JOINABLE_TAB : byte
    {
        GUILD_LIST = 0,
        GUILD_CREATE,
        GUILD_SEARCH,
        END,
    }

    [SerializeField]
    private sTabInfo[] sTabObjectList = new sTabInfo[(byte)EGUILD_JOINABLE_TAB.END];

    [SerializeField] private UI_Guild_List script_Guild_List;
    [SerializeField] private UI_Guild_Create script_Guild_Create;
    [SerializeField] private UI_Guild_Search script_Guild_Search;

    [SerializeField] private GameObject goWatingTime;
    [SerializeField] private UILabel label_WatingTime;
    [SerializeField] private UILabel label_TimeText;

    public UI_Guild_List mGuildList { get { return script_Guild_List; } }
    public UI_Guild_Create mGuildCreate { get { return script_Guild_Create; } }
    public UI_Guild_Search mGuildSearch { get { return script_Guild_Search; } }

    private EGUILD_JOINABLE_TAB eNowTab = EGUILD_JOINABLE_TAB.GUILD_LIST;
    public EGUILD_JOINABLE_TAB mNowTab { get { return eNowTab; } }

    private LocalRefeatingTimeWork localTimeWork;
    private TimeWork twGuildWating;

    public void InitObject()
    {
        // The null check makes the setup run once; later calls keep the existing timer and work.
        if (null == localTimeWork)
        {
            // END_TIME countdown seeded with the guild wait time; when it finishes, the wait-time
            // group is hidden.
            twGuildWating = TimeWork.Create(TimeWork.ETIME_FLOW.END_TIME, Info_Manager.instance.Guild.GetGuildWaitTime(), (work) =>
            {
                goWatingTime.SetActive(false);
            });

            localTimeWork = new LocalRefeatingTimeWork(this);
            // Repeating work that rewrites the label as HH_MM_SS while the countdown runs;
            // SetActive switches the repeat on and off.
            localTimeWork.InsertWork(new TimeWork.AtTimeMethod((work) =>
            {
                if (!work.IsEnd())
                {
                    label_WatingTime.text = twGuildWating.GetTimeString(TimeWork.ETIME_FORMAT.HH_MM_SS);
                }
            }), twGuildWating);
        }
    }

    protected override void OnDestroy()
    {
        sTabObjectList = null;
        script_Guild_List = null;
        script_Guild_Create = null;
        script_Guild_Search = null;
        goWatingTime = null;
        label_WatingTime = null;

        base.OnDestroy();
    }

    public void OpenJoinableTab()
    {
        // Opening always starts on the list tab, whatever tab was chosen before.
        eNowTab = EGUILD_JOINABLE_TAB.GUILD_LIST;

        // SetActive runs first so the countdown is reseeded before SetJoinableTab checks IsEnd to
        // decide whether to show the wait time.
        SetActive(true);
        SetJoinableTab(eNowTab);
        SetTabActive(eNowTab);
    }

    public override void SetActive(bool bActive)
    {
        base.SetActive(bActive);

        if (bActive)
        {
            // Reseeding on every show takes the current wait time from the guild info instead of
            // the value captured in InitObject.
            twGuildWating.SetTimeValue(Info_Manager.instance.Guild.GetGuildWaitTime());
            localTimeWork.OnRefeating();
        }
        else
        {
            localTimeWork.OffRefeating();
        }
    }

    private void SetJoinableTab(EGUILD_JOINABLE_TAB _eTabType)
    {
        string sTimeStringTable = string.Empty;

        switch (_eTabType)
        {
            case EGUILD_JOINABLE_TAB.GUILD_LIST:
                // On the list and create tabs the wait-time group shows only while the countdown
                // is still running; the search tab always hides it.
                goWatingTime.SetActive(!twGuildWating.IsEnd());
                sTimeStringTable = "Guild17";

                script_Guild_List.SetActive(true);
                script_Guild_Create.SetActive(false);
                script_Guild_Search.SetActive(false);
                script_Guild_List.OpenGuildListTab((int)EGUILD_JOINABLE_TAB.GUILD_LIST);
                break;

            case EGUILD_JOINABLE_TAB.GUILD_CREATE:
                goWatingTime.SetActive(!twGuildWating.IsEnd());
                sTimeStringTable = "Guild16";

                script_Guild_Create.SetActive(true);
                script_Guild_List.SetActive(false);
                script_Guild_Search.SetActive(false);
                script_Guild_Create.OpenGuildCreateTab();
                break;

            case EGUILD_JOINABLE_TAB.GUILD_SEARCH:
                goWatingTime.SetActive(false);

                script_Guild_Search.SetActive(true);
                script_Guild_List.SetActive(false);
                script_Guild_Create.SetActive(false);
                script_Guild_Search.OpenGuildSearchTab();
                break;
        }

        // The list and create cases pick different string keys for the time caption.
        label_TimeText.text = Info_Manager.instance.String.GetString(sTimeStringTable);
    }

    public void OnClickTab(GameObject _gTab)
    {
        // Only the last character of the name is read, so tab objects must end in one digit from 0
        // to 2. For example, a name ending in "2" selects GUILD_SEARCH, and a non-digit ending
        // makes Convert.ToInt32 throw FormatException.
        string sClickName = _gTab.name[_gTab.name.Length - 1].ToString();
        eNowTab = (EGUILD_JOINABLE_TAB)(byte)Convert.ToInt32(sClickName);

        SetTabActive(eNowTab);
        SetJoinableTab(eNowTab);
    }

    private void SetTabActive(EGUILD_JOINABLE_TAB _eNowTab)
    {
        // Walks every slot below END, so sTabObjectList needs one entry per tab. The selected tab
        // gets white text with a shadow; the others get colour (155,146,123) with no effect.
        for (int i = 0; i < (int)EGUILD_JOINABLE_TAB.END; ++i)
        {
            if (i == (int)_eNowTab)
            {
                sTabObjectList[i].Sprite_On.SetActive(true);
                sTabObjectList[i].Sprite_Off.SetActive(false);

                sTabObjectList[i].Label_Text.color = Color.white;
                sTabObjectList[i].Label_Text.effectStyle = UILabel.Effect.Shadow;

                continue;
            }

            sTabObjectList[i].Sprite_On.SetActive(false);
            sTabObjectList[i].Sprite_Off.SetActive(true);

            sTabObjectList[i].Label_Text.color = new Color32(155, 146, 123, 255);
            sTabObjectList[i].Label_Text.effectStyle = UILabel.Effect.None;
        }
    }

    /// <summary>
    /// Passes the guild list from a search reply to the search sub-panel.
    /// </summary>
    public void Recv_Rpy_Guild_Search(Rpy_Guild_Search rpy)
    {
        mGuildSearch.SetSearchScroll(rpy.lstGuild);
    }
}	// UI_Guild_Joinable.csfileの終了 (" >> ")
