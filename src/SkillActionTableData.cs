using UnityEngine;
using System.Collections.Generic;
 
[System.Serializable]
public class SkillActionBlock
{

    // 캐릭터 액션 타입
    public enum eACTION_TYPE : int
    {
        /// <summary>
        /// NONE is 0, so a block with no value set has no movement; the values after it count up
        /// from 1 in the order listed.
        /// </summary>
        NONE = 0,   // 움직임 없음.
        NORMAL_MOVE,    // 일반 이동.
        C_VELOCITY_ADD_MOVE,   // C_Velocity 값을 이용해서 가속시키는 것.
        C_VELOCITY_SUB_MOVE,   // C_Velocity 값을 이용해서 감속시키는 것.
        TELEPORT,       // 캐릭터를 지정 위치로 텔레포트 시킨다. (스킬 타겟값을 이용해 해당 타겟의 위치로 보낸다.)
    }

    // 캐릭터 특수 이펙트
    public enum eSPECIAL_EFFECT : int
    {
        NONE = 0,       // 없음.
        AFTER_IMAGE, // 잔상.
    }

    // 액션 이벤트.
    public enum eACTION_EVENT : int
    {
        NONE = 0,
        SHOW,       // 보이게 한다 (렌더러 & 콜라이더)
        HIDE,       // 숨기게 한다 (렌더러 & 콜라이더)
    }

    // 어그로 관련.
    public enum eACTION_ABILITY : int
    {
        NONE = 0,
        EXCEPTION_TARGETTING,       // 어그로 무시.
    }



    public eACTION_TYPE     actionType;
    public eSPECIAL_EFFECT  specialEffect   = eSPECIAL_EFFECT.NONE;
    public eACTION_EVENT    actionEvent     = eACTION_EVENT.NONE;

    public eACTION_ABILITY      actionAbility = eACTION_ABILITY.NONE;

    public Info_Skill.eTARGET_TYPE   targetType;

    // 애니를 바꾸고 싶을 경우 사용.
    public SpriteAniName.E_TYPE aniMotion = SpriteAniName.E_TYPE.Attack;

    // C_Velocity 값을 보정할 것인지 판단한다.
    public bool bCharCollisionPassOption = false;

    // actionTime : 정해진 시간때 행동을 취할 것인지 지정한다.
    public int      iSkill_ID = 0;

    public float    fEventTime = 0.0f;       
    public float    fBlockLifeTime = 0.0f;
    public float    fActionValue = 0.0f;

    // 가속값. (블럭에서만 존재한다.)
    public float    fAccelerate = 0.0f;
   

    // 타겟에게 도달했을 때 특정 Io 프로세스 진행.
    public bool     bTargetGoalEndProcess = false;
    // 스킬 취소.
    public bool     bTargetGoalEnd_ReleaseSkill = false;

    // 도착지점에서 시전자가 특정 지점으로 움직일 경우 사용전에 위치를 미리 보정한다.
    public Vector3  vecAdjustTargetPos = Vector3.zero;

    // 캐릭터 알파치. 너클L 스킬에 사용한다.
    public float    fCastCharAddAlpha = 1.0f;

    public SkillActionBlock() {}
    /// <summary>
    /// Builds a new block with the same values as the given one.
    /// </summary>
    public SkillActionBlock(SkillActionBlock destData)
    {
        Clone(destData);
    }

    /// <summary>
    /// Copies each field by value; Vector3 and the enums are value types, so the new block shares
    /// no state with the source.
    /// </summary>
    public void Clone(SkillActionBlock destData)
    {
        aniMotion   = destData.aniMotion;

        actionType      = destData.actionType;
        specialEffect   = destData.specialEffect;
        actionEvent     = destData.actionEvent;

        actionAbility = destData.actionAbility;
        targetType      = destData.targetType;

        // actionTime.
        iSkill_ID  = destData.iSkill_ID;
        fEventTime = destData.fEventTime;

        fBlockLifeTime = destData.fBlockLifeTime;
        fActionValue = destData.fActionValue;

        fAccelerate = destData.fAccelerate;

        vecAdjustTargetPos = destData.vecAdjustTargetPos;

        fCastCharAddAlpha = destData.fCastCharAddAlpha;

        bTargetGoalEndProcess           = destData.bTargetGoalEndProcess;
        bCharCollisionPassOption        = destData.bCharCollisionPassOption;

        bTargetGoalEnd_ReleaseSkill     = destData.bTargetGoalEnd_ReleaseSkill;

    }
}

[System.Serializable]
public class SkillActionTableData : UnityEngine.MonoBehaviour
{
    public string                   strSavePrefabName;
    public UnityEngine.GameObject   goLoadSkillActionTableData;

    public List<SkillActionBlock>   listSkillAction = new List<SkillActionBlock>();


    /// <summary>
    /// Removes only the first match by reference; a block that is not in the list leaves it
    /// unchanged.
    /// </summary>
    public void DeleteSkillAction(SkillActionBlock actionBlock)
    {
        listSkillAction.Remove(actionBlock);
    }

    /// <summary>
    /// Copies the list itself but not the blocks in it, so the source and the copy share the same
    /// SkillActionBlock objects.
    /// </summary>
    void Clone(SkillActionTableData destData)
    {
        strSavePrefabName = destData.strSavePrefabName;
        // Unlike area, chain and non-target data, this copy keeps the source's load object.
        goLoadSkillActionTableData = destData.goLoadSkillActionTableData;

        this.listSkillAction.Clear();
        this.listSkillAction.AddRange(destData.listSkillAction);
        
    }

    /// <summary>
    /// Collects the skill IDs of the blocks in list order and leaves out 0 and negative IDs.
    /// Duplicates stay in, so blocks with IDs 3, 0 and 3 give 3, 3.
    /// </summary>
    public List<int> GetSkillPIDAllList()
    {
        List<int> resultList = new List<int>();

        for (int i = 0; i < listSkillAction.Count; i++)
        {
            if (listSkillAction[i].iSkill_ID > 0)
                resultList.Add(listSkillAction[i].iSkill_ID);
        }

        return resultList;
    }
}
