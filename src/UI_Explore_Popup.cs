/*
 * Runs a two-step explore setup popup: a type step with three tabs and a time step with three
 * tabs, each a serializable sub-panel whose root object is toggled. OpenSelectTypePop enables tabs
 * from the VIP and slot state. A type click writes the farm type into the shared Info_Explore and
 * opens the time step. A time click writes the farm time, sets the modify flag to false, closes
 * both steps and opens the deck screen in explore-farm mode. The Info_Explore registration fields
 * are the only state passed between the steps, so the time step reads the type back from there.
 */
using UnityEngine;

public class UI_Explore_Popup : CachingMonoBehaviour
{
    public enum EDISCOVER_TYPE : byte
    {
        EGOLD = 0,
        EEXP,
        ESTAMINA,
        END
    }

    /// <summary> Explore farm type (byExplore_FarmType): mine, alchemist, spa; MAP_NONE is none. </summary>
    public enum eExploreMap : byte
    {
        MAP_MINE = 0,
        MAP_ALCHEMIST = 1,
        MAP_SPA = 2,
        MAP_NONE = 3,
    }

    /// <summary> Explore farm time in hours (byExplore_FarmTime). </summary>
    public enum eExploreFarmType : byte
    {
        FARM_ONE_HOUR = 1,
        FARM_THREE_HOUR = 3,
        FARM_TEN_HOUR = 10,
    }

    #region Serialize Data
    // 1. 채굴, 연금, 온천 선택
    [System.Serializable]
    public class Explore_SelectPopBase
    {
        /// <summary>
        /// Scene object that SetActive shows and hides; Destroy drops the reference, so SetActive
        /// must not be called after Destroy.
        /// </summary>
        [SerializeField] private GameObject root;

        public void SetActive(bool bActive)
        {
            root.SetActive(bActive);
        }

        public virtual void Destroy()
        {
            root = null;
        }
    }

    [System.Serializable]
    public class Explore_SelectTypePop : Explore_SelectPopBase
    {
        [System.Serializable]
        public class DISCOVER_TAB
        {
            [SerializeField] private UIWidget wd_Tab;
            [SerializeField] private UIButton button;

            public void Destroy()
            {
                button = null;
                wd_Tab = null;
            }

            public void SetEnabled(bool bEnable)
            {
                // A disabled tab is drawn at half alpha and its button stops taking clicks;
                // tweenTarget is cleared so the button leaves the widget's look to the alpha set
                // here.
                wd_Tab.alpha = bEnable ? 1.0f : 0.5f;

                button.enabled = bEnable;
                button.tweenTarget = null;
            }
        }

        /// <summary>
        /// Indexed by EDISCOVER_TYPE, so the inspector array needs END (three) entries in the order
        /// gold, exp, stamina.
        /// </summary>
        [SerializeField] private DISCOVER_TAB[] _discoverTabs = new DISCOVER_TAB[(int)EDISCOVER_TYPE.END];

        public override void Destroy()
        {
            for (int i = 0; i < _discoverTabs.Length; ++i)
                _discoverTabs[i].Destroy();

            _discoverTabs = null;

            base.Destroy();
        }

        public void Open(bool bEnableStamina, bool bEnableOther)
        {
            SetActive(true);

            // ESTAMINA is 2, so it is both the stamina tab's index and the count of the tabs
            // before it (gold and exp), which all share bEnableOther.
            int enableOtherCount = (int)EDISCOVER_TYPE.ESTAMINA;

            _discoverTabs[enableOtherCount].SetEnabled(bEnableStamina);

            for (int i = 0; i < enableOtherCount; ++i)
                _discoverTabs[i].SetEnabled(bEnableOther);
        }
    }

    
    [SerializeField] private Explore_SelectTypePop Explore_SelectType = new Explore_SelectTypePop();

    // 2. 시간 선택 팝업
    [System.Serializable]
    public class Explore_SelectTimePop : Explore_SelectPopBase
    {
        [SerializeField] private UILabel Label_Title;
        [SerializeField] private UITexture[] Tex_Time = new UITexture[3];

        public override void Destroy()
        {
            Label_Title = null;
            Tex_Time = null;
            base.Destroy();
        }

        public void Open(EDISCOVER_TYPE typeDiscover)
        {
            SetActive(true);

            // Stays empty for a type outside the three cases, where the title is blanked and the
            // icon names become just the index.
            string resName = string.Empty;

            switch (typeDiscover)
            {
                case EDISCOVER_TYPE.EGOLD:
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Explore25");

                    resName = "Icon/Explore/mine_time_";
                    break;
                case EDISCOVER_TYPE.EEXP:
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Explore26");

                    resName = "Icon/Explore/alchemy_time_";
                    break;
                case EDISCOVER_TYPE.ESTAMINA:
                    MonoSingleton<Info_Manager>.instance.String.SetLabel(Label_Title, "Explore27");

                    resName = "Icon/Explore/spa_time_";
                    break;
                default:
                    Label_Title.text = string.Empty;
                    break;
            }

            // Each icon loads prefix plus index, e.g. the gold type loads mine_time_0, mine_time_1
            // and mine_time_2 under Icon/Explore/.
            int lengthOfTime = Tex_Time.Length;

            for (int i = 0; i < lengthOfTime; ++i)
                Tex_Time[i].mainTexture = SR_Global.Resource_Load_Texture2D(string.Format("{0}{1}", resName, i));
        }
    }

    [SerializeField] private Explore_SelectTimePop Explore_SelectTime = new Explore_SelectTimePop();
    #endregion Serialize Data

	#region Popup base class

	protected override void OnDestroy()
    {
        // Sub-panels are torn down before the base cleanup; after this neither popup field can be
        // used.
        Explore_SelectTime.Destroy();
        Explore_SelectTime = null;

        Explore_SelectType.Destroy();
        Explore_SelectType = null;

        base.OnDestroy();
    }

	public void CloseExplorePopup()
	{
		Explore_SelectType.SetActive(false);
		Explore_SelectTime.SetActive(false);

		SetActive(false);
	}
	#endregion Popup base class

	#region Select discover type popup

	public void OpenSelectTypePop()
	{
		Info_Explore ExploreInfo = MonoSingleton<Info_Manager>.instance.Explore;

		// Stamina starts enabled only when the VIP tier allows at least five caves, but the branch
		// below keeps that only when the registered slot is 4; any other slot enables gold and exp
		// and disables stamina.
		bool bEnableStamina = (MonoSingleton<Info_Manager>.instance.VIP.GetVIPInfo().iMax_Cave_Cnt >= 5);
		bool bEnableOther = true;

		if (ExploreInfo.GetRegDiscoverSlot() == 4)
		{
            bEnableOther = false;
		}
		else
		{
			bEnableOther	= true;
			bEnableStamina	= false;
		}

		Explore_SelectType.Open(bEnableStamina, bEnableOther);
		// The time step is hidden so only the type step shows when the popup comes up.
		Explore_SelectTime.SetActive(false);

		SetActive(true);
	}

    public void OnClickSelectTypeTab0()
    {
        onClickSelectTypeTab(BrivaFen.EFARM_TYPE.GOLD);
    }

    public void OnClickSelectTypeTab1()
    {
        onClickSelectTypeTab(BrivaFen.EFARM_TYPE.EXP);
    }

	public void OnClickSelectTypeTab2()
	{
		// Repeats the slot rule from OpenSelectTypePop and shows a half-second toast instead of
		// advancing when the slot is not 4.
		Info_Explore ExploreInfo = MonoSingleton<Info_Manager>.instance.Explore;

		if (ExploreInfo.GetRegDiscoverSlot() != 4)
		{
			MonoSingleton<UI_PopupManager>.instance.MSGBOX.OpenToastMsg("Explore29", 0.5f);
			return;
		}

        onClickSelectTypeTab(BrivaFen.EFARM_TYPE.STAMINA);
    }

    private void onClickSelectTypeTab(BrivaFen.EFARM_TYPE farmType)
    {
        // The type is stored as a byte in Info_Explore; OpenSelectTimePop reads it back to pick
        // the title and icons.
        MonoSingleton<Info_Manager>.instance.Explore.SetRegDiscoverType((byte)farmType);
        OpenSelectTimePop();
    }

	#endregion Select discover type popup

	#region Select discover time popup

	public void OpenSelectTimePop()
    {
        Explore_SelectType.SetActive(false);

        // The stored byte is cast straight to EDISCOVER_TYPE; a value outside 0 to 2 falls to the
        // default case of Explore_SelectTimePop.Open.
        Explore_SelectTime.Open((EDISCOVER_TYPE)MonoSingleton<Info_Manager>.instance.Explore.GetRegDiscoverType());

        SetActive(true);
    }

    public void OnClickSelectTimeTab0()
    {
        onClickSelectTime(BrivaFen.EFARM_TIME.HOUR_1);
    }

	public void OnClickSelectTimeTab1()
	{
        onClickSelectTime(BrivaFen.EFARM_TIME.HOUR_3);
    }

	public void OnClickSelectTimeTab2()
	{
        onClickSelectTime(BrivaFen.EFARM_TIME.HOUR_10);
    }

    private void onClickSelectTime(BrivaFen.EFARM_TIME farmTime)
    {
        Info_Explore infoExplore = MonoSingleton<Info_Manager>.instance.Explore;

        // The time joins the type already stored by onClickSelectTypeTab, so both registration
        // fields are set before the deck screen opens.
        infoExplore.SetRegDiscoverTime((byte)farmTime);
        infoExplore.SetRegExploreModify(false);

        CloseExplorePopup();

        var gameModeType = Info_Map.EGAME_MODE_TYPE.EXPLORE_FARM;
        const int imageIndex = 90;

        // Opens the deck screen in explore-farm mode with image index 90, after this popup has
        // already been closed.
        UI_DeckSetting.OpenDeck(gameModeType, imageIndex);
    }

	#endregion Select discover time popup
}
