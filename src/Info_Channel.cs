/*
 * Keeps the channel list received at login and the channel currently selected. Selecting a channel
 * caches its group number and copies its load-balance server IP and port into the DefAddr
 * singleton. Lookups fall back to a fresh default ChannelInfo instead of null.
 */
using System.Collections.Generic;
using UnityEngine;
using BrivaFen;

public class Info_Channel : InfoType
{
	public List<ChannelInfo> lst_ChannelInfo { get; private set; }
	private ChannelInfo _currChannelInfo = null;
	public int iChannelGroupNo { get; private set; }

    public override void Data_Init()
    {
        base.Data_Init();

        lst_ChannelInfo = new List<ChannelInfo>();
        _currChannelInfo = new ChannelInfo();
        iChannelGroupNo = 0;

    }

    public enum EUSE_STATE : byte
    {
        CLOSE       = 0,
        OPEN        = 1,
        INSPECT     = 2,
        END,
    }
    public override void Data_Release()
    {
        Util.ListDeleteAll(lst_ChannelInfo);
		lst_ChannelInfo = null;
		_currChannelInfo = null;
    }

    /// <summary>
    /// The server list is copied into a new list, so later changes to the caller's list do not
    /// affect it. The first channel becomes current, and an empty list selects a
    /// default-constructed ChannelInfo.
    /// </summary>
    public void Recv_Rpy_CHS_Login(List<ChannelInfo> lstServerState)
    {
        lst_ChannelInfo = new List<ChannelInfo>(lstServerState);
		SetCurrChannel(lst_ChannelInfo.Count > 0 ? lst_ChannelInfo[0] : new ChannelInfo());
    }

    public void SetCurrChannel(ChannelInfo chnInfo)
    {
        _currChannelInfo = chnInfo;
        iChannelGroupNo = _currChannelInfo.iGroupNo;

        Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_ADDR = _currChannelInfo.szLSIP;
        Singleton<DefAddr>.instance.NET_LOADBALANCE_SERVER_PORT = _currChannelInfo.wPort;
        Debug.LogFormat("IP : {0}", _currChannelInfo.szLSIP);
        Debug.LogFormat("Port : {0}", _currChannelInfo.wPort);
    }
    public ChannelInfo GetCurrChannel()
    {
        return _currChannelInfo;
    }

    /// <summary>
    /// Both the group name and the group number must match. When no channel matches, a new default
    /// ChannelInfo is returned rather than null.
    /// </summary>
    public ChannelInfo FindChannelInfo(int iGroupNo, string strName)
    {
        ChannelInfo chnInfo = null;
        foreach (var iter in lst_ChannelInfo)
        {
            if (iter.szGroupName.Equals(strName)
                && iter.iGroupNo == iGroupNo) 
            { 
                chnInfo = iter;
                break;
            }
        }
        return chnInfo != null ? chnInfo : new ChannelInfo();
    }


    public class ChannelInfo
    {
        public int iGroupNo             = 0;
        public string szGroupName       = string.Empty;
        public string szLSIP            = string.Empty;
        public short wPort              = 0;
        public byte byState             = 0;
        public byte byUse               = 0;
        public ChannelInfo() { }
    }
}
