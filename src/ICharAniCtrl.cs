/// <summary>
/// Receives the events of a character's sprite animation.
/// </summary>
public interface ICharAniCtrl
{
	bool IsEnableAniEventProcess();
	void OnAniEvent_AttackNormal(float attackLocalPosX, float attackLocalPosY);
	void OnAniEvent_AttackBattleCry(float attackLocalPosX, float attackLocalPosY);
	void OnAniEvent_AttackSkill(int idSkill, float attackLocalPosX, float attackLocalPosY);
	void OnAniEvent_SummonerSpawn();
	void OnAnimationComplete(SpriteAniName.E_TYPE eAniNameType, bool bPlayCanceled);
}
