/*
 * Moves the object along movePatternList offsets measured from the creator's position, with X
 * mirrored by the creator's flip direction. InitValue places the object at the first offset and
 * records that start point. UpdatePlay then walks it toward each later offset at fMoveSpeed, and
 * at the end of the list it stops or loops by iMovePatternLoop.
 */
using UnityEngine;

public class ObjectPattern_MoveFromCreator : ObjectPattern_Base
{
    int moveTargetIndex = 0;
    Vector3 vecStartPos = Vector3.zero;
    float fFlip;

    public ObjectPattern_MoveFromCreator() {}

    protected override void Awake()
    {
        base.Awake();
    }

    private void InitValue()
    {
        moveTargetIndex = 1;    // 0번째는 초기위치를 바라보고 있음으로 스킵...

        // Without a Char_Object on this GameObject, the position, start point and flip are left
        // unchanged.
        Char_Object checkCharObject = gameObject.GetComponent<Char_Object>();
        if( checkCharObject != null)
        {
            // Only X is mirrored for the starting point. The offsets below mirror only X by
            // fFlip.
            fFlip = checkCharObject.CreatorChar.GetFlipDirection();
            
            Vector3 pos = (Vector3)addObjectBase.movePatternList[ 0];
            pos.x *= fFlip;
            transform.position = checkCharObject.CreatorChar.cachingTR.position + pos;
            vecStartPos = transform.position;
        }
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
        // Targets are relative to the recorded start, not to the creator's current position; e.g.
        // creator at (11,0), offsets (1,0) then (3,0) and flip -1 give a start of (10,0) and a
        // target of (7,0).
        Vector3 vecTarget = (Vector3)addObjectBase.movePatternList[ moveTargetIndex];
        vecTarget.x *= fFlip;
        vecTarget += vecStartPos;
        transform.position = Vector3.MoveTowards( transform.position, vecTarget, addObjectBase.fMoveSpeed * Time.deltaTime);
        
        if( transform.position == vecTarget )
        {
            ++moveTargetIndex;
            if (moveTargetIndex >= addObjectBase.movePatternList.Count)
            {
                if (addObjectBase.iMovePatternLoop == 0)  // 패턴을 끝내는형
                {
                    enabled = false;
                }
                else if (addObjectBase.iMovePatternLoop == 1) // 무한 반복이픙ㅁ
                {
                    // On a loop, index 0 targets the start plus the first offset, not the start
                    // point itself.
                    moveTargetIndex = 0;
                }
            }
        }
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
    }
}
