/*
 * Scroll cell that shows one stage monster card. Index 0 gets the boss mark, and indexes below the
 * spawn monster count scale to 1.1; with two spawn monsters, indexes 0 and 1 are enlarged.
 */
using UnityEngine;

public class UI_StageChar : UIScrollCell
{
	[SerializeField] UITexture Tex_Boss;

	[SerializeField] SRCardObjectCreator cardObject;

	public UI_StageChar()
	{

	}

	protected override void OnDestroy ()
	{
		this.Tex_Boss = null;
		this.cardObject = null;
		base.OnDestroy ();
	}

	public void SetStageChar(Def.EDECKSLOT_TYPE type, int iIndex, int PID, Info_Map.Master_StageMonster stageMonData)
	{
		int level = stageMonData.iLevel;
		byte hardLv = stageMonData.byEnhance;
		byte evolution = stageMonData.byEvolution;

		bool isBoss = (iIndex == 0);
		bool isSpawn = (iIndex < stageMonData.SpawnMonsters.Length);

		Tex_Boss.enabled = isBoss;
		cachingTR.localScale = isSpawn ? new Vector3(1.1f, 1.1f, 1.0f) : Vector3.one;

		cardObject.SetCardData((byte)type, PID, level, hardLv, evolution, true);
	}
}
