using UnityEngine;

public class cSpellMagicBlock
{ 
	// 주술 칸
}

/// <summary>
/// 전투 화면.
/// </summary>
public class BattlePanel : MonoSingleton<BattlePanel>
{
}

/// <summary>
/// 전투 시뮬레이션 매니저.
/// </summary>
public class BattleSimulationManager : MonoSingleton<BattleSimulationManager>
{
}

/// <summary>
/// One attack record: which side attacked, the card pid, its level and the damage dealt.
/// </summary>
public class cCharAttackInfo
{
	public bool bPlayer;
	public int Card_PID;
	public int Level;
	public int Damage;
};

/// <summary>
/// 캐릭터 진입 블럭.
/// </summary>
public class cEntrySkillBlock
{
}

public class cSpellMagicUseBlock
{ 
	// 주술 발동 블럭
}

/// <summary>
/// 전투 시뮬레이션 관리 클래스.
/// </summary>
public class BattleSimulationPanel : MonoSingleton<BattleSimulationPanel>
{
}

/// <summary>
/// 전투 유닛 관리
/// </summary>
public class cBattleUnitBlock
{
}

/// <summary>
/// 전투 진입 관리
/// </summary>
public class cBattleEntryBlock
{
}
