/*
 * Stores timed animation event lists and sends each event to a SpriteChar as the animation time
 * advances. SpriteAniEventClip holds frames that Update expects in ascending time order, and each
 * frame holds SpriteAniEventData records. Update moves a cursor over the frames and hands every
 * due frame's records to Parse, which routes on codeCmd and then codeType to one listener
 * callback. The cursor and the previous time persist between Update calls, so PlayStart must reset
 * them before each new play-through.
 */
using UnityEngine;
using System.Collections;



[System.Serializable]
public class SpriteAniEventData {
	//------------------------------------------------------------------------------
	// Const & Enum
	//------------------------------------------------------------------------------
	public const int	c_idSkillBegin		= 1000;
	public const int	c_idSkillEnd		= 9999;
	public enum E_COMMAND {
		None = 0,
		Attack,
		Char,
		Camera,
		Screen,
		Sound,
	};
	public enum E_TYPE_ATTACK {
		Normal = 0,
		BattleCry,
		Skill, 		//sprite attack
		SummonCast,
	};
	public enum E_TYPE_CHAR {
		AniPlaySpeed = 0,
		AniPause,
		ShakeX,
	};
	public enum E_TYPE_CAMERA {
		ShakeY = 0,
		ShakeXY,
	};
	public enum E_TYPE_SCREEN {
		FlashBack = 0,
	};
	public enum E_TYPE_SOUND {
		Unit = 0,
		BattleAtk,
		BattleSkill,
		BattleHit,
		FxEtc,
	};



	//------------------------------------------------------------------------------
	// Field
	//------------------------------------------------------------------------------
	public int		codeCmd;
	public int		codeType;
	/// <summary>
	/// The payload is read per command: attacks use valueFloat1 as a horizontal offset and
	/// valueFloat2 as an sfx delay, while sounds pack ids into valueInt and use valueFloat1 as a
	/// flag.
	/// </summary>
	public int		valueInt;
	public float	valueFloat1;
	public float	valueFloat2;


	/// <summary>
	/// Packs three ids into one int, keeping only the low four bits of skillNo and skillSubType;
	/// e.g. pidUnit 3, skillNo 2, subType 1 gives 768 | 32 | 1 = 801.
	/// </summary>
	public static int MakeFxSkillType(int pidUnit, int skillNo, int skillSubType) {
		int iValue = ((pidUnit << 8) | ((skillNo & 0x0F) << 4) | (skillSubType & 0x0F));
		return iValue;
	}
	/// <summary>
	/// Inverse of MakeFxSkillType: 801 splits back into 3, (801 &gt;&gt; 4) &amp; 15 = 2 and 801
	/// &amp; 15 = 1.
	/// </summary>
	public static void SplitFxSkillType(int iValue, out int pidUnit, out int skillNo, out int skillSubType) {
		pidUnit = (iValue >> 8);
		skillNo = ((iValue >> 4) & 0x0F);
		skillSubType = (iValue & 0x0F);
	}

	/// <summary>
	/// The fixed pid goes in the high 16 bits and randomType in the low 16; e.g. pid 5 and type 7
	/// give 327680 | 7 = 327687, which SplitFxRandomType turns back into 7 and 5.
	/// </summary>
	public static int MakeFxRandomType(int randomType, int efxFixedPID) {
		int iValue = ((efxFixedPID << 16) | (randomType & 0xFFFF));
		return iValue;
	}
	public static void SplitFxRandomType(int iValue, out int randomType, out int efxFixedPID) {
		efxFixedPID = (iValue >> 16);
		randomType = (iValue & 0xFFFF);
	}


	/// <summary>
	/// Lets a caller replay only one command kind out of a mixed list, and records with any other
	/// command are skipped.
	/// </summary>
	public void ParseWithCommandType(E_COMMAND checkCodeCmd, SpriteChar eventListener, float adjDirX) {
		if (((E_COMMAND)codeCmd) == checkCodeCmd) {
			Parse(eventListener, adjDirX);
		}
	}


	public void Parse(SpriteChar eventListener, float adjDirX) {
		switch ((E_COMMAND)codeCmd) {
			case E_COMMAND.Attack:
				Parse_Attack(eventListener, adjDirX);
				break;
			case E_COMMAND.Char:
				Parse_Char(eventListener);
				break;
			case E_COMMAND.Camera:
				Parse_Camera(eventListener);
				break;
			case E_COMMAND.Screen:
				Parse_Screen(eventListener);
				break;
			case E_COMMAND.Sound:
				Parse_Sound(eventListener);
				break;
		}
	}
	void Parse_Attack(SpriteChar eventListener, float adjDirX) {
		// Offsets are mirrored for a positive adjDirX: valueFloat1 0.5 with adjDirX 1 becomes
		// -0.5, while an adjDirX of 0 or below keeps 0.5.
		float propDirPosX = (adjDirX > 0f ? (-valueFloat1) : valueFloat1);
		float sfxDelaySec = valueFloat2;

		switch ((E_TYPE_ATTACK)codeType) {
			case E_TYPE_ATTACK.Normal:
				eventListener.OnAniEvent_AttackNormal(propDirPosX, sfxDelaySec);
				break;
			case E_TYPE_ATTACK.BattleCry:
				eventListener.OnAniEvent_AttackBattleCry(propDirPosX, sfxDelaySec);
				break;
			case E_TYPE_ATTACK.Skill: {
				eventListener.OnAniEvent_AttackSkill(valueInt, propDirPosX, sfxDelaySec);
				break;
			}
			case E_TYPE_ATTACK.SummonCast:
				eventListener.OnAniEvent_SummonerSpawn();
				break;
		}
	}
	void Parse_Char(SpriteChar eventListener) {
		switch ((E_TYPE_CHAR)codeType) {
			case E_TYPE_CHAR.AniPlaySpeed:
				eventListener.Ani_SetPlaySpeed(valueFloat1);
				break;
			case E_TYPE_CHAR.AniPause:
				eventListener.Ani_SetTimedPause(valueFloat1);
				break;
			case E_TYPE_CHAR.ShakeX:
				eventListener.OnAniEvent_CharShakeX(valueInt, valueFloat1);
				break;
		}
	}
	void Parse_Camera(SpriteChar eventListener) {
		switch ((E_TYPE_CAMERA)codeType) {
			case E_TYPE_CAMERA.ShakeY:
				eventListener.OnAniEvent_CameraShakeY(valueInt, valueFloat1);
				break;
			case E_TYPE_CAMERA.ShakeXY:
				eventListener.OnAniEvent_CameraShakeXY(valueInt, valueFloat1);
				break;
		}
	}
	void Parse_Screen(SpriteChar eventListener) {
		switch ((E_TYPE_SCREEN)codeType) {
			case E_TYPE_SCREEN.FlashBack:
				eventListener.OnAniEvent_FlashBack();
				break;
		}
	}
	void Parse_Sound(SpriteChar eventListener) {
		// Any nonzero value sets the flag, so both 0.5 and -1 give true.
		bool bIgnoreByOption = (valueFloat1 == 0f ? false : true);

		switch ((E_TYPE_SOUND)codeType) {
			case E_TYPE_SOUND.Unit: {
				int randomType, efxFixedPID;
				// valueInt here uses the MakeFxRandomType layout, with the low half cast to the
				// sound enum.
				SplitFxRandomType(valueInt, out randomType, out efxFixedPID);
				eventListener.OnAniEvent_SoundUnit((Info_Sound.E_FX_UNIT)randomType, efxFixedPID, bIgnoreByOption);
				break;
			}
			case E_TYPE_SOUND.BattleAtk: {
				int randomType, efxFixedPID;
				SplitFxRandomType(valueInt, out randomType, out efxFixedPID);
				eventListener.OnAniEvent_SoundBattleAtk((Info_Sound.E_FX_BATTLE_ATTACK)randomType, efxFixedPID, bIgnoreByOption);
				break;
			}
			case E_TYPE_SOUND.BattleSkill: {
				int pidUnit, skillNo, skillSubType;
				SplitFxSkillType(valueInt, out pidUnit, out skillNo, out skillSubType);
				eventListener.OnAniEvent_SoundBattleSkill(pidUnit, skillNo, (Info_Sound.E_FX_BATTLE_SKILL_SUB)skillSubType, bIgnoreByOption);
				break;
			}
			case E_TYPE_SOUND.BattleHit: {
				int randomType, efxFixedPID;
				SplitFxRandomType(valueInt, out randomType, out efxFixedPID);
				eventListener.OnAniEvent_SoundBattleHit((Info_Sound.E_FX_BATTLE_HIT)randomType, efxFixedPID, bIgnoreByOption);
				break;
			}
			case E_TYPE_SOUND.FxEtc: {
				// FxEtc takes valueInt directly as the enum, without any packing.
				eventListener.OnAniEvent_SoundFxEtc((Info_Sound.E_FX_ETC)valueInt, bIgnoreByOption);
				break;
			}
		}
	}


	public bool IsSoundCode() {
		return (codeCmd == (int)E_COMMAND.Sound);
	}
}


[System.Serializable]
public class SpriteAniEventFrame {
	/// <summary>
	/// Animation time in seconds at which this frame's events fire.
	/// </summary>
	public float					timeSec;
	public SpriteAniEventData[]		eventData;
}


[System.Serializable]
public class SpriteAniEventClip {
	public string					clipName;
	public int						cntLoop;
	public float					loopTimeSecS;
	public float					loopTimeSecE;
	public string					linkedAniName;
	public SpriteAniEventFrame[]	eventFrames;
	/// <summary>
	/// Index of the next frame to fire; earlier frames have already fired in the current pass.
	/// </summary>
	private int						_idxEventFrame;
	/// <summary>
	/// Time seen by the previous Update; a smaller current time is treated as the animation
	/// wrapping back to its start.
	/// </summary>
	private float					_prevAniStateTime;
	//sfx가 강제 종료시 사라지는 시점(unit scene에서 초기화됨)
	public float					timeEndOfSkillFadeOut = -1f;


	/// <summary>
	/// Resets the cursor and previous time together, and returns cntLoop so the caller gets the
	/// loop count in the same call.
	/// </summary>
	public int PlayStart() {
		_idxEventFrame = 0;
		_prevAniStateTime = 0f;
		return cntLoop;
	}
	public void Update(SpriteChar eventListener, float currAniStateTime, bool isLoopAni, float adjDirX) {
		if (eventFrames == null) {
			return;
		}

		int cntFrame = eventFrames.Length;
		if (cntFrame == 0) {
			return;
		}


		// For example, with frames at 0.2 and 0.5, a previous time of 0.4 and a current time of
		// 0.1, this fires the 0.5 frame, resets the cursor for a looping animation, and then the
		// loop below fires nothing because 0.2 is later than 0.1.
		if (currAniStateTime < _prevAniStateTime) {
			// 반복을 끝 마디에서 체크하지 못 하고 넘어간 Frame 이벤트를 일괄 호출
			while (_idxEventFrame < cntFrame) {
				AniEvent_Parse(eventListener, eventFrames[_idxEventFrame], adjDirX);
				++_idxEventFrame;
			}

			// A non-looping clip leaves the cursor at the end, so no more frames fire until
			// PlayStart.
			if (isLoopAni) {
				_idxEventFrame = 0;
			}
		}

		while (_idxEventFrame < cntFrame) {
			SpriteAniEventFrame aeFrame = eventFrames[_idxEventFrame];
			// The frames are in time order, so the first frame still in the future ends this pass.
			if (aeFrame.timeSec > currAniStateTime) {
				break;
			}

			AniEvent_Parse(eventListener, aeFrame, adjDirX);
			++_idxEventFrame;
		}


		_prevAniStateTime = currAniStateTime;
	}
	public void UpdateAniEventOnCineBattleCryEfxForceQuitByUI(SpriteChar eventListener, float aniLength, float adjDirX) {
		if (eventFrames == null) {
			return;
		}

		int cntFrame = eventFrames.Length;
		if (cntFrame == 0) {
			return;
		}


		//체크 명령 코드는 SpriteAniEventData.E_COMMAND.Attack만 할 거고 이건 final 버젼에 추가된 사양
		//캐신 배틀크라이경우 캐신 스킬Sfx사운드 출력과 Warmup 시에 타수 바짝나오고 Battle크라이에서 남은 타수 나오는 부분을 캐치하는 로직
		const SpriteAniEventData.E_COMMAND checkCodeCmd = SpriteAniEventData.E_COMMAND.Attack;

		// Drains every remaining frame regardless of time, but only Attack records fire; other
		// records in those frames are passed over for good because the cursor moves past them.
		while (_idxEventFrame < cntFrame) {
			SpriteAniEventFrame aeFrame = eventFrames[_idxEventFrame];

		
			if (aeFrame.eventData != null) {
				System.Collections.IEnumerator itFrm = aeFrame.eventData.GetEnumerator();
				while (itFrm.MoveNext()) {
					SpriteAniEventData aeData = itFrm.Current as SpriteAniEventData;
					aeData.ParseWithCommandType(checkCodeCmd, eventListener, adjDirX);
				}
			}
			++_idxEventFrame;
		}


		// The cursor now sits at the end, and a later Update with an earlier time counts as a
		// wrap.
		_prevAniStateTime = aniLength;
	}
	/// <summary>
	/// Dispatches one frame's records in array order; a null or empty array does nothing.
	/// </summary>
	void AniEvent_Parse(SpriteChar eventListener, SpriteAniEventFrame aeFrame, float adjDirX) {
		if (aeFrame.eventData == null || aeFrame.eventData.Length == 0) {
			return;
		}

		System.Collections.IEnumerator itFrm = aeFrame.eventData.GetEnumerator();
		while (itFrm.MoveNext()) {
			SpriteAniEventData aeData = itFrm.Current as SpriteAniEventData;
			aeData.Parse(eventListener, adjDirX);
		}
	}
}
