/*
 * Draws one event banner in a scroll: title, description, background texture and one of two
 * sub-layouts chosen by event type. Awake must run before SetEventBanner to prepare the card
 * object under gType_Card's "Card" child. Seven-day attendance and sum-charge events show the
 * character of a summon item from their rewards, plus the end time. Attendance events show a fixed
 * row of character icons, and any other type shows only the end time. Dispose releases the
 * references held by the cell and its nested structs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class UI_Event_Banner : UIScrollCell
{
	#region Remote
	private Transform				trans;
	#endregion

	#region Local
	[SerializeField]
	private GameObject				gType_Card;
	
	[SerializeField]
	private SType_Attend			sAttendType;

	[SerializeField]
	private UILabel					Label_Name;
	[SerializeField]
	private UILabel					Label_Des;
	[SerializeField]
	private UILabel					Label_Day;

	[SerializeField]
	private UITexture				Tex_Background;

	private SCard_Object			sCardObejct;

	/// <summary>
	/// One character icon. The constructor finds its parts by child name; otherwise the fields come
	/// from serialization.
	/// </summary>
	[Serializable]
	private struct SIcon
	{
		#region Local
		[SerializeField]
		private UITexture				Tex_Char;
		[SerializeField]
		private UISprite				Sprite_Frame;
		[SerializeField]
		private UISprite				Sprite_Element;
		[SerializeField]
		private UISprite				Sprite_Class;
		[SerializeField]
		private UILabel					Label_Name;
		#endregion

		#region Function
        public SIcon(Transform _trans)
        {
            Tex_Char = _trans.FindChild("Tex_Char").GetComponent<UITexture>();
            Sprite_Frame = _trans.FindChild("Sprite_Frame").GetComponent<UISprite>();
            Sprite_Element = _trans.FindChild("Sprite_Element").GetComponent<UISprite>();
            Sprite_Class = _trans.FindChild("Sprite_Class").GetComponent<UISprite>();
            Label_Name = _trans.FindChild("Label_Name").GetComponent<UILabel>();
        }

        public void Dispose()
        {
            Tex_Char = null;
            Sprite_Frame = null;
            Sprite_Element = null;
            Sprite_Class = null;
            Label_Name = null;
        }

		public void SetIcon(BrivaFen.SReward_Value reward)
		{
			// iItemPID is passed as a character PID for both the texture and the name.
			IconUtil.SetCharIcon(Tex_Char, reward.iItemPID, Sprite_Element, Sprite_Class, false);

			Label_Name.text = MonoSingleton<Info_Manager>.instance.Char.GetCharName(reward.iItemPID);
		}
		#endregion
	}

	[Serializable]
	private struct SType_Attend
	{
		[SerializeField]
		private GameObject				gObejct;

		[SerializeField]
		private List<SIcon>				lstIcon;

        public void Dispose()
        {
            gObejct = null;
            foreach (var item in lstIcon)
            {
                item.Dispose();
            }
            Util.ListDeleteAll(lstIcon);
        }

		public void SetActive(bool _bActive)
		{
			if(_bActive)
			{
				// Builds three values: this month's attendance reward from Info_Manager.Event,
				// then PIDs 1 and 2. With five icons, icons 0 to 2 get these values and icons 3
				// and 4 get a default SReward_Value.
				List<BrivaFen.SReward_Value> lstValue = new List<BrivaFen.SReward_Value>();

				lstValue.Add( new BrivaFen.SReward_Value(){ iItemPID = MonoSingleton<Info_Manager>.instance.Event.m_CurMonth_AttendanceReward} );
				lstValue.Add( new BrivaFen.SReward_Value(){ iItemPID = 1} );
				lstValue.Add( new BrivaFen.SReward_Value(){ iItemPID = 2} );

				int idx = 0;
				foreach(var i in lstIcon)
				{
					if(lstValue.Count > idx)
					{
						i.SetIcon(lstValue[idx]);
					}
					else
					{
						i.SetIcon( new BrivaFen.SReward_Value());
					}
					idx++;
				}
			}

			// Icons are filled only when the layout is shown; hiding it only deactivates the
			// object.
			gObejct.SetActive(_bActive);
		}
	}
	#endregion



	#region Function
	#region Init
	public void Awake()
	{
		sCardObejct.InitObject(gType_Card.transform.FindChild("Card"));
	}
	#endregion

	#region On
	public void Dispose()
	{
		trans = null;
		gType_Card = null;
		sCardObejct.Clear();
		
		sAttendType.Dispose();

		Label_Name = null;
		Label_Des = null;
		Label_Day = null;

		Tex_Background = null;
	}
    #endregion


    #region Public Method
    public void SetEventBanner(SEvent eventInfo)
	{
        Info_Event.Master_EventText eventText;
        // When no text entry exists for the event PID, both labels are cleared.
        if (MonoSingleton<Info_Manager>.instance.Event.TryGetEventText(eventInfo.iPID, out eventText))
        {
            Label_Name.text = MonoSingleton<Info_Manager>.instance.String.GetString(eventText.strName);
            Label_Des.text = MonoSingleton<Info_Manager>.instance.String.GetString(eventText.strDesc);
        }
        else
        {
            Label_Name.text = string.Empty;
            Label_Des.text = string.Empty;
        }

		// byEventType is read as the client-side type and then mapped to a banner layout.
		UI_Event_BannerList.EBANNER_TYPE type = ConvertEventTypeToBannerType((UI_Event_Panel.EEVENT_CLIENT_TYPE)eventInfo.byEventType);

		switch(type)
		{
		case UI_Event_BannerList.EBANNER_TYPE.ATTENDANCE:
			sAttendType.SetActive(true);
			gType_Card.SetActive(false);
			Label_Day.text = string.Empty;
			break;

		case UI_Event_BannerList.EBANNER_TYPE.CARD:
			// Same lookup as the accumulation tab: the last reward entry with values, then its
			// first summon-type item, mapped to a character.
			BrivaFen.SEvent_Reward sinfo = eventInfo.lstEventReward.FindLast(item => item.lstReward_Value != null);

			BrivaFen.SEvent_Reward_Value info = sinfo.lstReward_Value.Find(item => MonoSingleton<Info_Manager>.instance.Item.FindItem(item.iPID).CheckItemType(Info_Item.EITEM_TYPE.SUMMON) == true);

			int iPID = info.iPID;

			Info_Char.Master_Char masterChar = MonoSingleton<Info_Manager>.instance.Char.GetCharDataBySummonStonePID(iPID);

			// A character PID of 0 hides the card.
			if (masterChar.PID == 0)
			{
				sCardObejct.SetActive(false);
			}
			else
			{
				sCardObejct.SetActive(true);
				sCardObejct.SetCardInfo(masterChar.PID, 0, true, true);
			}
			
			gType_Card.SetActive(true);
			sAttendType.SetActive(false);
			setLabelDay(eventInfo.lEndTime);
			break;

		default:
			gType_Card.SetActive(false);
			sAttendType.SetActive(false);
			setLabelDay(eventInfo.lEndTime);
			break;
		}

        AsyncTextureLink asyncTexLinker = asyncTextureLinker;
        // The background is set only when the cell has a texture linker.
        if (asyncTexLinker != null)
        {
            asyncTexLinker.SetEventBannerTex(Tex_Background, eventInfo.byEventType);
        }
    }

	#region Work Method

	/// <summary>
	/// Converts lEndTime with TimeManager.UNIXtoDateTime and shows it as year-month-day
	/// hour:minute. {0:00} only sets a minimum of two digits, so the year is printed in full.
	/// </summary>
	private void setLabelDay(long lEndTime)
	{
		System.DateTime dt = TimeManager.UNIXtoDateTime(lEndTime);
		Label_Day.text = string.Format("{0:00}-{1:00}-{2:00}", dt.Year, dt.Month, dt.Day) + " " + string.Format("{0:00}:{1:00}", dt.Hour, dt.Minute);
	}

	/// <summary>
	/// Only three client types have a layout; every other type returns END, which leads to the
	/// default branch in SetEventBanner.
	/// </summary>
	private UI_Event_BannerList.EBANNER_TYPE ConvertEventTypeToBannerType(UI_Event_Panel.EEVENT_CLIENT_TYPE _type)
	{
		switch (_type)
		{
		case UI_Event_Panel.EEVENT_CLIENT_TYPE.SEVENDAY_ATTENDANCE: return UI_Event_BannerList.EBANNER_TYPE.CARD;
		case UI_Event_Panel.EEVENT_CLIENT_TYPE.SUM_CHARGE:		return UI_Event_BannerList.EBANNER_TYPE.CARD;
		case UI_Event_Panel.EEVENT_CLIENT_TYPE.ATTENDANCE:  return UI_Event_BannerList.EBANNER_TYPE.ATTENDANCE;
        }

		return UI_Event_BannerList.EBANNER_TYPE.END;
	}

	
	#endregion
	#endregion
	#endregion
}
