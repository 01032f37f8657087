/*
 * Sends chat lines to the lobby chat panel, or holds them in a queue when the panel is not
 * available. PushMessage goes straight to the panel only while the lobby scene is active and the
 * panel exists; otherwise the line is queued, and Count and ChatMsg let a reader drain the queue
 * later. The notice and channel helpers build lines with bracketed hex colour tags, then pass them
 * through PushMessage.
 */
using BrivaFen;
using System;
using System.Collections.Generic;
using System.Text;

public class Info_Chat : InfoType
{
	private Queue<string> _queCachedChatMsg = new Queue<string>();

	public int Count
	{
		get
		{
			return this._queCachedChatMsg.Count;
		}
	}

	/// <summary>
	/// Each read removes the oldest queued line. Reading while Count is 0 throws, as Queue.Dequeue
	/// does on an empty queue.
	/// </summary>
	public string ChatMsg
	{
		get
		{
			return this._queCachedChatMsg.Dequeue();
		}
	}

	public override void Data_Release()
	{
		this._queCachedChatMsg.Clear();
	}

	/// <summary>
	/// The clear flag only takes effect when the panel exists; a queued line does not keep the
	/// clear request.
	/// </summary>
	public void PushMessage(string strMsg, bool bClearChatList = false)
	{
		UI_ChatManager chatManager = null;
		if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.LOBBY))
		{
			chatManager = MonoSingleton<PanelManager>.instance.Chat;
		}
		if (chatManager != null)
		{
			if (bClearChatList)
			{
				chatManager.ClearChatList();
			}
			chatManager.AddMessage(strMsg);
		}
		else
		{
			this._queCachedChatMsg.Enqueue(strMsg);
		}
	}

	/// <summary>
	/// Picks a message key and a card or spirit name from the notice type. Enhance notices drop the
	/// star after the value. For example, an evolution notice with value 3 formats as player name,
	/// then "3★", the card name and the localized text. An unhandled notice type pushes nothing and
	/// returns an empty string.
	/// </summary>
	public string PushMessagePlayerGetNotice(ref Ntf_CS_PlayerGet rpy)
	{
		string arg = string.Empty;
		ENoticeType byNoticeType = (ENoticeType)rpy.byNoticeType;
		string text = null;
		bool flag = true;
		switch (byNoticeType)
		{
		case ENoticeType.eNoticeType_Card_Evolution:
			text = "NetworkMsg317";
			arg = MonoSingleton<Info_Manager>.instance.Char.GetCharName((int)rpy.iPID);
			break;
		case ENoticeType.eNoticeType_Card_Enhance:
			text = "NetworkMsg318";
			arg = MonoSingleton<Info_Manager>.instance.Char.GetCharName((int)rpy.iPID);
			flag = false;
			break;
		case ENoticeType.eNoticeType_Spell_Evolution:
			text = "NetworkMsg319";
			arg = MonoSingleton<Info_Manager>.instance.Spell.GetSpiritNameText((int)rpy.iPID);
			break;
		case ENoticeType.eNoticeType_Spell_Enhance:
			text = "NetworkMsg320";
			arg = MonoSingleton<Info_Manager>.instance.Spell.GetSpiritNameText((int)rpy.iPID);
			flag = false;
			break;
		case ENoticeType.eNoticeType_Premium_RandomBox_Card:
			text = "NetworkMsg321";
			arg = MonoSingleton<Info_Manager>.instance.Char.GetCharName((int)rpy.iPID);
			break;
		case ENoticeType.eNoticeType_VIP_RandomBox_Card:
			text = "NetworkMsg322";
			arg = MonoSingleton<Info_Manager>.instance.Char.GetCharName((int)rpy.iPID);
			break;
		case ENoticeType.eNoticeType_Card_Chest:
			text = "NetworkMsg372";
			arg = MonoSingleton<Info_Manager>.instance.Char.GetCharName((int)rpy.iPID);
			break;
		}
		if (text != null)
		{
			int byValue = (int)rpy.byValue;
			string arg2 = flag ? "★" : string.Empty;
			text = MonoSingleton<Info_Manager>.instance.String.GetString(text);
			StringBuilder stringBuilder = new StringBuilder();
			stringBuilder.AppendFormat("[FF00FF]{0}[FFFFFF], [00D8FF]{1}{2} {3}[FFFFFF] {4}", new object[]
			{
				rpy.strName,
				byValue,
				arg2,
				arg,
				text
			});
			text = stringBuilder.ToString();
			this.PushMessage(text, false);
		}
		else
		{
			text = string.Empty;
		}
		return text;
	}

	public string PushMessageChannelNo(int iChannelNo, bool bClearChatList = false)
	{
		StringBuilder stringBuilder = new StringBuilder();
		string strPrefix = MonoSingleton<Info_Manager>.instance.String.GetString("Popup60");
		string strSuffix = MonoSingleton<Info_Manager>.instance.String.GetString("Popup61");
		// The channel number is placed straight after the literal "Channel" with no space.
		stringBuilder.AppendFormat("[FFE400][{0}] [FFF000]Channel{1} [FFFFFF]{2}", strPrefix, iChannelNo, strSuffix);
		string text = stringBuilder.ToString();
		this.PushMessage(text, bClearChatList);
		return text;
	}

	public void OnLanguageChanged()
	{
		// Lines queued in the old language are dropped, and the channel line is pushed with a
		// request to clear the panel's list.
		this._queCachedChatMsg.Clear();
		this.PushMessageChannelNo(Singleton<NetManager_GS>.instance.m_iChannel, true);
	}
}
