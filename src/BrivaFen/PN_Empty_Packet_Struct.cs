namespace BrivaFen
{
	/// <summary>
	/// Packets that carry no fields: their marshalers read and write nothing.
	/// </summary>
	public class Req_Card_List
	{
	}

	public class Req_Inventory
	{
	}

	public class Req_Attendance_RewardList
	{
	}

	public class Req_Attendance_Reward_Item
	{
	}

	public class Req_App_Quit
	{
	}

	public class Req_Arena_Record
	{
	}

	public class Ntf_Notice_Req_Temp
	{
	}

	public class Ntf_TimeStamp_Rpy_Temp
	{
	}
}
