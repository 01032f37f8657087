///////////////////////////////////////////////////////////////////////////////
// PlayerSlotSkillInfo
//	: 유저 정보 중 캐릭터 한마리의 스킬 슬롯 하나의 정보를 나타냄.
//
//	[ 유저 캐릭터 가지고 있는 한마리 Product ] 의 [ 정해진 4개의 장착 같은 슬롯 중 하나의 ] 스킬 정보]
///////////////////////////////////////////////////////////////////////////////

using UnityEngine;

/// <summary>
/// Skill slot: the base PID is the skill and the base value its level.
/// </summary>
public class PlayerSlotSkillInfo : PlayerSlotInfo
{
	#region Constructors and Clear

	public PlayerSlotSkillInfo()
		:base()
	{
		this._masterSkillRef = null;
	}
	
	#endregion Constructors and Clear
	
	
	
	#region Getters

	private Info_Skill.Master_Skill _masterSkillRef;
	public int iSkillPID { get { return this.iPID; } }				// 하나의 슬롯에는 하나의 스킬을 등록한다는 가정
	public int iSkillLevel { get { return this.iValue; } }			// 하나의 슬롯에는 하나의 스킬을 등록한다는 가정
	public Info_Skill.Master_Skill skillMaster
	{
		get
		{ 
			validateMasterSkill();
			return this._masterSkillRef;
		}
	}
	
	#endregion Getters
	
	
	
	protected override void onCopyFrom ( PlayerSlotInfo src )
	{
		PlayerSlotSkillInfo srcSkill = src as PlayerSlotSkillInfo;
		if (srcSkill != null)
		{
			this._masterSkillRef = srcSkill.skillMaster;
		}
	}
	
	
	
	/// <summary>
	/// Loaded on first read; a failed lookup stays null and is retried on every read.
	/// </summary>
	private void validateMasterSkill()
	{
		if (this._masterSkillRef == null)
		{
			this._masterSkillRef = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData(iSkillPID, false);
		}
	}
}
