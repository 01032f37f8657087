using System.Collections.Generic;
using UnityEngine;

public class Info_AddObject : InfoType
{
	public enum eACTION_PATTERN
	{
		MOVE_PATTERN 				= 0,	// 설정된 이동 패턴 사용, 한번만 사용하고 정해진 시간 후에 오브젝트 삭제
		PIXED_POSITION				= 1,	// 정해진 위치로 이동 후, 오브젝트 고정
		FOLLOW_CREATOR				= 2,	// 생성자 Object를 따라다니는 패턴
		MOVE_PATTERN_FROM_CREATOR	= 3,	// 생성자 위치로 부터 이동 패턴 사용
	}

	public enum eSKILL_USE_PATTERN
	{
		ORDER	= 0,	// 순서
		RANDOM	= 1,	// 램덤
	}

	[System.Serializable]
	public class cAddObject_Base
	{
		public int					iID;						// 고유ID
		public int					iChar_PID;					// 캐릭터
		public eACTION_PATTERN		eActionPattern;				// 액션 패턴
		public eSKILL_USE_PATTERN	eSkillUsePattern;			// 스킬 사용 패턴
		public int					iSkill_ID1;					// 스킬 테이블 ID
		public int					iSkill_ID2;					// 스킬 테이블 ID
		public int					iSkill_ID3;					// 스킬 테이블 ID
		public float				fSkill_CoolTime;			// 스킬 쿨타임
		public float				fObject_DeleteTime;			// 오브젝트 삭제 시간
		public int					iMovePatternLoop;			// 패턴 루프 여부(0:Loop X, 1:Loop O)
		public float				fObjectAlphaValue;			// 오브젝트 알파값(0.0f ~ 1.0f)
		public float				fMoveSpeed;					// 오브젝트 이동 속도
		public int					iMovePatternPosition_Count;	// 이동 패턴 위치 갯수
		public List<Vector3ex>		movePatternList = new List<Vector3ex>();// 이동 위치 리스트
		public cAddObject_Base() {}
		public cAddObject_Base(ObjectTableData tableData)
		{
			// The ID is the hash code of the table row object, not a value read from the row.
			iID = tableData.GetHashCode();
			iChar_PID = tableData.CharacterID;
			eActionPattern = tableData.eActionPattern;
			eSkillUsePattern = tableData.eSkillUsePattern;
			// Only the first three skill IDs are kept; extra entries are ignored and missing ones
			// stay 0.
			for (int i = 0; i < tableData.listSkillID.Count; ++i)
			{
				if (i == 0)
				{
					iSkill_ID1 = tableData.listSkillID[i];
				}
				else if (i == 1)
				{
					iSkill_ID2 = tableData.listSkillID[i];
				}
				else if (i == 2)
				{
					iSkill_ID3 = tableData.listSkillID[i];
				}
			}
			fSkill_CoolTime = tableData.fSkillCoolTime;
			fObject_DeleteTime = tableData.fObjectDeleteTime;
			// A true loop flag becomes 1 and false becomes 0, matching the field's 0/1 convention.
			iMovePatternLoop = tableData.bLoopPattern ? 1 : 0;
			// Alpha always starts fully opaque here, whatever the table row holds.
			fObjectAlphaValue = 1.0f;
			fMoveSpeed = tableData.fMoveSpeed;
			// The count is taken from the source list, so it stays equal to movePatternList.Count
			// after the copy below.
			iMovePatternPosition_Count = tableData.listMovePosition.Count;
			for(int i = 0; i < tableData.listMovePosition.Count; ++i)
			{
				movePatternList.Add(new Vector3ex(tableData.listMovePosition[i]));
			}
		}
	}

	public Dictionary<int, cAddObject_Base>		dicAddObject_Base		= new Dictionary<int, cAddObject_Base>();

	eACTION_PATTERN GetActionPattern(int iPattern) { return (eACTION_PATTERN)iPattern; }
	eSKILL_USE_PATTERN GetSkillUsePattern(int pattern) { return (eSKILL_USE_PATTERN)pattern; }

	public override void Data_Init()
	{
		Load_AddObject_Table();
	}

	public override void Data_Release()
	{
		Util.DicDeleteAll(ref dicAddObject_Base);
	}

	private void Load_AddObject_Table()
	{
		string tablePath = "Skill/AddObject_Table";
		// This replaces the whole dictionary; if the load fails the field becomes null, not empty.
		dicAddObject_Base = LoadFile<Dictionary<int, cAddObject_Base>>(tablePath);
	}
}
