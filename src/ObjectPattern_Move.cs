/*
 * Moves the object along movePatternList offsets from a centre taken from the game camera. It
 * starts at the first entry, steps toward each next one at fMoveSpeed, and at the end of the list
 * stops or loops as iMovePatternLoop says.
 */
using UnityEngine;
using System;

public class ObjectPattern_Move : ObjectPattern_Base
{
    int moveTargetIndex = 0;
    Vector3 vecCenterPos = Vector3.zero;
    
    public ObjectPattern_Move() {}

    private void InitValue()
    {
        moveTargetIndex = 1;
        vecCenterPos = CameraEffector.GetGameCamera().transform.position;
        // Camera Y is copied into Z, so the centre's depth follows its height.
        vecCenterPos.z = vecCenterPos.y;

        float fFlip = 1f;

        transform.position = vecCenterPos + ((Vector3)addObjectBase.movePatternList[0] * fFlip);
    }

    public override void Init(Info_AddObject.cAddObject_Base addObjectBase_)
    {
        base.Init(addObjectBase_);

        InitValue();
    }

    public override void StartPattern(Char callChar, int calledSkillID)
    {
        InitValue();

        base.StartPattern(callChar, calledSkillID);
    }

    protected override void UpdatePlay()
    {
        float fFlip = 1f;

        transform.position = Vector3.MoveTowards(transform.position, vecCenterPos + ((Vector3)addObjectBase.movePatternList[moveTargetIndex] * fFlip), addObjectBase.fMoveSpeed * fFlip * Time.deltaTime);

        // Exact equality works because MoveTowards lands on the target once a step covers the
        // remaining distance.
        if (transform.position == vecCenterPos + ((Vector3)addObjectBase.movePatternList[moveTargetIndex] * fFlip) )
        {
            ++moveTargetIndex;
            if (moveTargetIndex >= addObjectBase.movePatternList.Count)
            {
                // Disabling the component stops both the movement and the base skill firing.
                if (addObjectBase.iMovePatternLoop == 0)  // 패턴을 끝내는형
                {
                    enabled = false;
                }
                else if (addObjectBase.iMovePatternLoop == 1) // 무한 반복이픙ㅁ
                {
                    moveTargetIndex = 0;
                }
            }
        }
    }
}
