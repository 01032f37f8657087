/*
 * Drives one sprite's legacy Unity Animation from motion tables, where each motion type maps to
 * one or more clip entries, each entry can loop a set number of times and can link on to a
 * follow-up clip. The constructor resolves every clip name once into a cached RAW_ANI_DATA,
 * linking entries into chains. Play picks an entry and hands it to PLAY_INFO, whose CURRENT_PLAY
 * tracks the clip now running, its remaining loops and its AnimationState. Update must be called
 * each frame: it counts down any timed pause, then advances events, loops and links, and reports
 * completion to the listener. Speed is the product of in-game, event and pause factors, pushed to
 * the current state.
 */
using System.Collections.Generic;
using UnityEngine;

public class SpriteAnimator {

    #region private class RAW_ANI_DATA

    /// <summary>
    /// One resolved clip: its length and loop mode from the Animation, its optional event clip, and
    /// an optional next clip in a chain. Instances are cached by name and shared by every motion
    /// that names the same clip.
    /// </summary>
    private class RAW_ANI_DATA {
        public string aniName;
        private bool isValid;
        public float aniLength;
        public bool isLoop;
        public SpriteAniEventClip aniEventClip;
        public RAW_ANI_DATA linkedAniData;

        public RAW_ANI_DATA() {
        }

        /// <summary>
        /// An entry is always returned, even when the Animation has no clip of that name; it is
        /// then marked invalid with zero length and never plays. The linked clip name is only
        /// handed back, so the caller can resolve and cache it.
        /// </summary>
        public static RAW_ANI_DATA Create(UnityEngine.Animation anim, string clipName, SpriteAniEventClip aec, out string out_linkedAniName) {
            RAW_ANI_DATA RetData = null;
            out_linkedAniName = null;

            RetData = new RAW_ANI_DATA();
            RetData.aniName = clipName;
            AnimationClip ac = anim.GetClip(clipName);
            if (ac != null) {
                RetData.isValid = true;
                RetData.aniLength = ac.length;
                RetData.isLoop = (ac.wrapMode == WrapMode.Loop);
            } else {
                RetData.isValid = false;
                RetData.aniLength = 0f;
                RetData.isLoop = false;
            }

            RetData.aniEventClip = aec;
            RetData.linkedAniData = null;

            if (RetData.aniEventClip != null) {
                out_linkedAniName = RetData.aniEventClip.linkedAniName;
            }

            return RetData;
        }

        public bool IsLoopAni() {
            return this.isLoop;
        }

        public bool IsLinkedMotion() {
            return (this.linkedAniData != null);
        }

        /// <summary>
        /// Length times the event clip's loop count when that count is positive, plus the whole
        /// chain after it when asked. Example: length 1.5 with 3 loops gives 4.5, and a linked clip
        /// of 2.0 makes it 6.5.
        /// </summary>
        public float GetTotalPlayTime(bool isIncludeLinkedAni) {
            float retTotalTime = this.aniLength;
            if (this.aniEventClip != null && this.aniEventClip.cntLoop > 0) {
                retTotalTime = retTotalTime * this.aniEventClip.cntLoop;
            }

            if (isIncludeLinkedAni && this.linkedAniData != null) {
                retTotalTime = retTotalTime + this.linkedAniData.GetTotalPlayTime(true);
            }

            return retTotalTime;
        }

        /// <summary>
        /// Without a link, the event clip's fade-out time is pushed back by the extra loops. With a
        /// link, each later clip that has a fade-out time of zero or more replaces the result with
        /// that time offset by the play time of everything before it, so the last such clip wins.
        /// Example: first clip 1.0 looping twice gives 2.0 before the link; a linked fade-out of
        /// 0.4 gives 2.4. A result of zero or less falls back to this clip's length.
        /// </summary>
        public float GetSkillFadeOutEndTime(bool bAddLoopTime) {
            float retTotalTime = 0f;
            if (this.aniEventClip != null) {
                retTotalTime = this.aniEventClip.timeEndOfSkillFadeOut;
                if (this.linkedAniData == null) {
                    if (this.aniEventClip.cntLoop > 1 && bAddLoopTime) {
                        retTotalTime = retTotalTime + (this.aniLength * (this.aniEventClip.cntLoop - 1));
                    }
                } else {
                    float accumTime = this.GetTotalPlayTime(false);
                    RAW_ANI_DATA ladCur = this.linkedAniData;
                    do {
                        if (ladCur.aniEventClip != null && 0 <= ladCur.aniEventClip.timeEndOfSkillFadeOut) {
                            retTotalTime = accumTime + ladCur.aniEventClip.timeEndOfSkillFadeOut;
                        }
                        accumTime = accumTime + ladCur.GetTotalPlayTime(false);
                        ladCur = ladCur.linkedAniData;
                    } while (ladCur != null);
                }
            }

            if (retTotalTime <= 0f) {
                retTotalTime = this.aniLength;
            }
            return retTotalTime;
        }


        /// <summary>
        /// Invalid entries play nothing and report false, so callers get no AnimationState and no
        /// loops.
        /// </summary>
        private bool PlayAni(Animation anim, bool bCrossFade) {
            if (!this.isValid) {
                return false;
            }
            if (bCrossFade) {
                anim.CrossFade(this.aniName);
            } else {
                anim.Play(this.aniName);
            }
            return true;
        }

        /// <summary>
        /// The loop count comes from the event clip's PlayStart, and is 0 when there is no event
        /// clip or the clip did not play.
        /// </summary>
        public AnimationState PlayStart(Animation anim, bool bCrossFade, out int cntRemainLoop) {
            AnimationState RetAniState = null;
            if (this.PlayAni(anim, bCrossFade)) {
                RetAniState = anim[this.aniName];
                cntRemainLoop = (this.aniEventClip == null) ? 0 : this.aniEventClip.PlayStart();
            } else {
                cntRemainLoop = 0;
            }
            return RetAniState;
        }

        /// <summary>
        /// Plays again without cross-fade, used for the next loop of the same clip.
        /// </summary>
        public void Replay(Animation anim) {
            this.PlayAni(anim, false);
        }

        public void UpdateAniEvent(SpriteChar eventListener, float aniStateTime, float adjDirX) {
            if (this.aniEventClip != null && eventListener != null && eventListener.IsEnableAniEventProcess()) {
                this.aniEventClip.Update(eventListener, aniStateTime, this.IsLoopAni(), adjDirX);
            }
        }

        /// <summary>
        /// Passes the full clip length so the event clip can deal with events up to the end when
        /// the battle cry is cut short.
        /// </summary>
        public void UpdateAniEventOnCineBattleCryEfxForceQuitByUI(SpriteChar eventListener, float adjDirX) {
            if (this.aniEventClip != null && eventListener != null && eventListener.IsEnableAniEventProcess()) {
                this.aniEventClip.UpdateAniEventOnCineBattleCryEfxForceQuitByUI(eventListener, this.aniLength, adjDirX);
            }
        }
    }

    #endregion


    #region private struct PLAY_INFO

    /// <summary>
    /// Held by value in the animator's field; calls go straight through that field so the changes
    /// to it and to the nested CURRENT_PLAY stick. aniDataFirst stays on the head of the chain
    /// while currPlay moves along it.
    /// </summary>
    private struct PLAY_INFO {
        public bool isDamageOrHitPieceMotion;
        public RAW_ANI_DATA aniDataFirst;
        public float timeAccumByLinkAni;
        private CURRENT_PLAY currPlay;

        /// <summary>
        /// Resets the link time and restarts tracking from the head of the new chain.
        /// </summary>
        public void SetCurrent(RAW_ANI_DATA aiPlayNew, Animation anim, bool bCrossFade, bool isPieceMotion) {
            this.isDamageOrHitPieceMotion = isPieceMotion;

            this.aniDataFirst = aiPlayNew;
            this.timeAccumByLinkAni = 0f;
            this.currPlay.SetCurrent(aiPlayNew, anim, bCrossFade);
        }

        public void Destroy() {
            this.aniDataFirst = null;
            this.currPlay.Destroy();
        }

        public void SetSpeed(float speed) {
            this.currPlay.SetSpeed(speed);
        }

        /// <summary>
        /// Restarts the chain from its head without cross-fade, which also fetches a fresh loop
        /// count; returns false when nothing has been played.
        /// </summary>
        public bool StopAndResetFrame(Animation anim) {
            if (this.aniDataFirst == null) {
                return false;
            }
            anim.Stop();
            anim.Play(this.aniDataFirst.aniName);
            this.currPlay.SetCurrent(this.aniDataFirst, anim, false);
            return true;
        }

        public float GetSkillFadeOutEndTime(bool bAddLoopTime) {
            return this.aniDataFirst == null ? 0f : this.aniDataFirst.GetSkillFadeOutEndTime(bAddLoopTime);
        }

        public float GetTotalTime() {
            return this.aniDataFirst == null ? 0f : this.aniDataFirst.GetTotalPlayTime(true);
        }

        public float GetRemainTime() {
            return this.currPlay.GetRemainTime();
        }

        public bool IsLinkedMotion() {
            // True once play has moved past the head, or when the head has any link at all.
            return this.aniDataFirst == null ? false : (this.aniDataFirst != this.currPlay.currAniData || this.aniDataFirst.IsLinkedMotion());
        }

        /// <summary>
        /// Finds the tail of the chain. If the tail is already playing, it returns null and gives
        /// the time left; otherwise it returns the tail for the caller to play and gives the tail's
        /// own play time. Only runs when IsLinkedMotion holds, so the head has at least one link
        /// and the loop can step forward.
        /// </summary>
        public RAW_ANI_DATA PlayLinkedMotionEnd(out float lastMotionTime) {
            RAW_ANI_DATA retRawAniData = null;
            lastMotionTime = 0f;
            if (this.IsLinkedMotion()) {
                RAW_ANI_DATA lastRawAniData = this.aniDataFirst;
                do {
                    lastRawAniData = lastRawAniData.linkedAniData;
                } while (lastRawAniData.linkedAniData != null);

                if (lastRawAniData == this.currPlay.currAniData) {
                    lastMotionTime = this.GetRemainTime();
                } else {
                    retRawAniData = lastRawAniData;
                    lastMotionTime = retRawAniData.GetTotalPlayTime(false);
                }
            }
            return retRawAniData;
        }

        /// <summary>
        /// Damage and hit piece motions never report completion, so they do not fire the animator's
        /// completion callback.
        /// </summary>
        public bool Update(Animation anim, SpriteChar eventListener, float adjDirX) {
            bool bRetCompleted = currPlay.Update(anim, eventListener, adjDirX, ref this.timeAccumByLinkAni);

            if (this.isDamageOrHitPieceMotion == true) {
                bRetCompleted = false;
            }

            return bRetCompleted;
        }

        public void OnCineBattleCryEfxForceQuitByUI(Animation anim, SpriteChar eventListener, float adjDirX) {
            this.currPlay.OnCineBattleCryEfxForceQuitByUI(anim, eventListener, adjDirX);
        }

        #region public struct CURRENT_PLAY

        /// <summary>
        /// State of the single clip in the chain that is running now.
        /// </summary>
        public struct CURRENT_PLAY {
            public RAW_ANI_DATA currAniData;
            public int cntRemainLoop;
            public bool isAniCompleted;
            private float aniSpeed;
            private AnimationState aniState;

            public void SetCurrent(RAW_ANI_DATA aiPlayNew, Animation anim, bool bCrossFade) {
                this.currAniData = aiPlayNew;
                this.isAniCompleted = false;
                this.aniState = this.currAniData.PlayStart(anim, bCrossFade, out this.cntRemainLoop);
            }

            public void Destroy() {
                this.currAniData = null;
                this.aniState = null;
            }

            /// <summary>
            /// The speed is remembered so a linked clip started later gets the same speed.
            /// </summary>
            public void SetSpeed(float speed) {
                this.aniSpeed = speed;
                if (this.aniState != null) {
                    this.aniState.speed = speed;
                }
            }

            public float GetRemainTime() {
                // Total time of the current clip and everything linked after it, minus the state's
                // time.
                return (this.currAniData == null || this.aniState == null) ? 0f : (this.currAniData.GetTotalPlayTime(true) - this.aniState.time);
            }

            /// <summary>
            /// Returns true only on the frame play ends. With no current clip it reports completion
            /// once. Events are fed the state's time, or the clip length once the Animation stops
            /// when there is no state. When the Animation stops, the loop count drops by one: above
            /// zero replays the clip, otherwise it moves to the linked clip or ends. Example:
            /// PlayStart returned 3, so it finishes at 2 and replays, at 1 and replays, and at 0
            /// moves on, giving three plays; 0 or 1 gives a single play.
            /// </summary>
            public bool Update(Animation anim, SpriteChar eventListener, float adjDirX, ref float accumPlayTime) {
                bool bRetCompleted = false;
                if (this.currAniData == null) {
                    if (this.isAniCompleted == false) {
                        this.isAniCompleted = true;
                        bRetCompleted = true;
                    }
                } else {
                    if (this.isAniCompleted == false) {
                        bool isFinished = (anim.isPlaying == false);
                        // Without an AnimationState (an invalid clip), time is 0 while playing and
                        // the full length once stopped.
                        float currAniTime = (this.aniState == null) ? (isFinished ? this.currAniData.aniLength : 0f) : this.aniState.time;

                        this.currAniData.UpdateAniEvent(eventListener, currAniTime, adjDirX);

                        if (isFinished) {
                            float ael = this.currAniData.aniLength;
                            this.cntRemainLoop--;
                            // Reaching here needs a positive count, which only comes from an event
                            // clip, so aniEventClip is set in this branch.
                            if (this.cntRemainLoop > 0) {
                                accumPlayTime = accumPlayTime + ael;
                                this.currAniData.Replay(anim);
                                this.currAniData.aniEventClip.PlayStart();
                            } else if (this.currAniData.linkedAniData != null) {
                                accumPlayTime = accumPlayTime + ael;
                                RAW_ANI_DATA newCurrAniData = this.currAniData.linkedAniData;
                                this.SetCurrent(newCurrAniData, anim, false);
                                // SetCurrent makes a new AnimationState, so the remembered speed
                                // must be applied to it again.
                                this.SetSpeed(this.aniSpeed);
                            } else {
                                this.isAniCompleted = true;
                                accumPlayTime = 0f;
                                bRetCompleted = true;
                            }
                        }
                    }
                }

                return bRetCompleted;
            }

            /// <summary>
            /// Fires the remaining events, then stops loops and marks the play done so Update
            /// reports nothing further.
            /// </summary>
            public void OnCineBattleCryEfxForceQuitByUI(Animation anim, SpriteChar eventListener, float adjDirX) {
                if (this.currAniData == null) {
                    return;
                }

                this.currAniData.UpdateAniEventOnCineBattleCryEfxForceQuitByUI(eventListener, adjDirX);
                this.cntRemainLoop = 0;
                this.isAniCompleted = true;
            }
        }

        #endregion
    }

    #endregion


    private SpriteInfo _spriteInfo;
    private UnityEngine.Animation _animation;
    private Dictionary<string, RAW_ANI_DATA> _dicRawAniData;
    /// <summary>
    /// Motion type to its clip entries; a type is only present when at least one entry was resolved
    /// for it.
    /// </summary>
    private Dictionary<SpriteAniName.E_TYPE, List<RAW_ANI_DATA>> _dicMotionData;

    /// <summary>
    /// Three speed factors multiplied in applyAniSpeed: in-game speed, speed set by events, and
    /// pause (0 or 1).
    /// </summary>
    private float _aniSpeedByInGame = 1f;
    private float _aniSpeedByAniEvent = 1f;
    private float _aniSpeedPauseByAniEvent = 1f;

    /// <summary>
    /// Seconds left in a timed pause; while positive, Update only counts down and skips animation
    /// processing.
    /// </summary>
    private float _remainTimeAniPausedByAniEvent;
    private SpriteChar _AniEventListener;

    // play info 
    private PLAY_INFO _playInfo;


    #region public method

    public bool isAniPlaying { get { return this._animation.isPlaying; } }

    /// <summary>
    /// Returns null when the sprite info or Animation is missing; otherwise the constructor builds
    /// all clip data at once.
    /// </summary>
    public static SpriteAnimator CreateSpriteAnimator(SpriteInfo spriteInfo, SpriteLinker spriteLinker, UnityEngine.Animation anim) {
        SpriteAnimator mine = null;
        if (spriteInfo != null && anim != null) {

            mine = new SpriteAnimator(spriteInfo, spriteLinker, anim);
        }
        return mine;
    }

    public void Destroy() {
        this._playInfo.Destroy();
        this._animation = null;

        if (this._dicRawAniData != null) {
            this._dicRawAniData.Clear();
            this._dicRawAniData = null;
        }

        if (this._dicMotionData != null) {
            this._dicMotionData.Clear();
            this._dicMotionData = null;
        }

        this._AniEventListener = null;
    }

    public void SetAniEventListener(SpriteChar listener) {
        this._AniEventListener = listener;
    }

    /// <summary>
    /// Tells whether a motion type has at least one resolved clip entry.
    /// </summary>
    public bool IsValid(SpriteAniName.E_TYPE eAniName) {
        if (this._dicMotionData == null || this._dicMotionData.Count == 0) {
            return false;
        }

        return this._dicMotionData.ContainsKey(eAniName);
    }

    /// <summary>
    /// Returns false and leaves the current play running when the motion type has no entries.
    /// </summary>
    public bool Play(SpriteAniName.E_TYPE eAniName, bool bCrossFade, bool isDamageOrHitPieceMotion) {
        bool retPlayPutIn = false;
        RAW_ANI_DATA findAniData = this.getAniData(eAniName);
        if (findAniData != null) {
            this.applyAniPlay(findAniData, bCrossFade, isDamageOrHitPieceMotion);
            retPlayPutIn = true;
        }
        return retPlayPutIn;
    }

    public bool IsLinkedPlaying() {
        bool retIs = false;
        if (this.isAniPlaying) {
            retIs = this._playInfo.IsLinkedMotion();
        }
        return retIs;
    }

    /// <summary>
    /// Jumps to the last clip of a running chain with cross-fade and returns its time; when the
    /// last clip is already running it just returns the time left.
    /// </summary>
    public float PlayLinkedMotionEnd() {
        float lastMotionTime = 0f;
        RAW_ANI_DATA lastRawAniData = this._playInfo.PlayLinkedMotionEnd(out lastMotionTime);
        if (lastRawAniData != null) {
            this.applyAniPlay(lastRawAniData, true, false);
        }
        return lastMotionTime;
    }

    /// <summary>
    /// The pause countdown uses Time.deltaTime and returns early, so no events, loops or completion
    /// are handled during the pause, nor on the frame it ends.
    /// </summary>
    public void Update() {
        if (this._remainTimeAniPausedByAniEvent > 0f) {
            this._remainTimeAniPausedByAniEvent = this._remainTimeAniPausedByAniEvent - Time.deltaTime;
            if (this._remainTimeAniPausedByAniEvent <= 0f) {
                this.CancelTimedPause();
            }
            return;
        }

        bool bAniPlayCompleted = this._playInfo.Update(this._animation, this._AniEventListener, this._spriteInfo.adjustDirScaleX);
        if (bAniPlayCompleted) {
            this.onAnimationComplete(false);
        }
    }

    public void SetSpeed(float speed) {
        this._aniSpeedByInGame = speed;
        this.applyAniSpeed();
    }

    public void ResetSpeed() {
        this._aniSpeedByAniEvent = 1f;
        this._aniSpeedPauseByAniEvent = 1f;
        this._remainTimeAniPausedByAniEvent = 0f;
        // _aniSpeedByInGame is left unchanged, so the in-game speed stays in effect.
        this.applyAniSpeed();
    }

    /// <summary>
    /// Pause and Resume both overwrite the in-game speed, so Resume sets it to 1 whatever it was
    /// before Pause.
    /// </summary>
    public void Pause() {
        this.SetSpeed(0f);
    }
    public void Resume() {
        this.SetSpeed(1f);
    }

    public void Stop() {
        this._animation.Stop();
    }

    public void StopAndResetFrame() {
        if (this._playInfo.StopAndResetFrame(this._animation)) {
            this.ResetSpeed();
        }
    }

    /// <summary>
    /// Zero or negative durations are ignored. The pause factor of 0 zeroes the product whatever
    /// the other factors are.
    /// </summary>
    public void SetTimedPause(float timePaused) {
        if (timePaused > 0f) {
            this._remainTimeAniPausedByAniEvent = timePaused;
            this._aniSpeedPauseByAniEvent = 0f;
            this.applyAniSpeed();
        }
    }

    public void CancelTimedPause() {
        this._remainTimeAniPausedByAniEvent = 0f;
        this._aniSpeedPauseByAniEvent = 1f;
        this.applyAniSpeed();
    }

    public float GetSkillFadeOutEndTime(bool bAddLoopTime) {
        return this._playInfo.GetSkillFadeOutEndTime(bAddLoopTime);
    }

    public float GetTotalTime() {
        return this._playInfo.GetTotalTime();
    }

    /// <summary>
    /// Looks up an entry without playing it; with several entries the one measured is chosen the
    /// same way as in Play, so it may differ from a later Play.
    /// </summary>
    public float GetTotalTime(SpriteAniName.E_TYPE eAniName) {
        RAW_ANI_DATA retData = this.getAniData(eAniName);
        return (retData == null) ? 0f : retData.GetTotalPlayTime(true);
    }

    public float GetRemainTime() {
        return this.isAniPlaying ? this._playInfo.GetRemainTime() : 0f;
    }

    #endregion


    #region private method

    /// <summary>
    /// Culling is forced to always animate so completion and events keep coming off screen. A
    /// non-empty linker motion table replaces the sprite info's table.
    /// </summary>
    private SpriteAnimator(SpriteInfo spriteInfo, SpriteLinker spriteLinker, Animation anim) {
        this._spriteInfo = spriteInfo;
        this._animation = anim;
        this._animation.cullingType = AnimationCullingType.AlwaysAnimate;   // USE ALWAYS ANIM. 
        this._dicRawAniData = new Dictionary<string, RAW_ANI_DATA>();
        this._dicMotionData = new Dictionary<SpriteAniName.E_TYPE, List<RAW_ANI_DATA>>();

        Dictionary<string, SpriteAniEventClip> dicAniEvent = this._spriteInfo.GetSpriteAniEventDic();

        // store the raw ani data 
        List<SpriteInfo.MOTION_DATA> motionTableTarget = spriteInfo.motionTable;
        if (spriteLinker != null && spriteLinker.motionTable != null && spriteLinker.motionTable.Count > 0) {
            motionTableTarget = spriteLinker.motionTable;
        }

        // Dictionary.Add throws if the table holds the same motion type twice.
        foreach (SpriteInfo.MOTION_DATA md in motionTableTarget) {
            List<RAW_ANI_DATA> LstRaw = new List<RAW_ANI_DATA>();
            this.fillRawAniData(md.aniNameList, dicAniEvent, ref LstRaw);
            if (LstRaw.Count > 0) {
                this._dicMotionData.Add(md.motionType, LstRaw);
            }
        }

        // The event dictionary is cleared once built, since each entry already holds its event
        // clip.
        if (dicAniEvent != null) {
            dicAniEvent.Clear();
            dicAniEvent = null;
        }
    }

    /// <summary>
    /// Empty names give null. A name already cached returns the shared entry, so each clip is built
    /// only once.
    /// </summary>
    private RAW_ANI_DATA getRawAniData(string clipName, Dictionary<string, SpriteAniEventClip> dicAniEvent) {
        RAW_ANI_DATA retData = null;

        if (clipName.Length > 0 && false == this._dicRawAniData.TryGetValue(clipName, out retData)) {
            SpriteAniEventClip eventClip = null;
            if (dicAniEvent != null) {
                dicAniEvent.TryGetValue(clipName, out eventClip);
            }

            string linkedAniName = null;
            // The entry is stored before its link is resolved, so a link back to a clip already
            // being built finds that entry in the cache instead of building it again.
            retData = RAW_ANI_DATA.Create(this._animation, clipName, eventClip, out linkedAniName);
            this._dicRawAniData.Add(clipName, retData);

            if (linkedAniName != null) {
                retData.linkedAniData = this.getRawAniData(linkedAniName, dicAniEvent);
            }
        }

        return retData;
    }

    private void fillRawAniData(List<string> lstClipName, Dictionary<string, SpriteAniEventClip> dicAniEvent, ref List<RAW_ANI_DATA> lstRawAniData) {
        if (lstClipName == null || lstClipName.Count == 0) {
            return;
        }

        foreach (string clipName in lstClipName) {
            RAW_ANI_DATA rad = this.getRawAniData(clipName, dicAniEvent);
            if (rad != null) {
                lstRawAniData.Add(rad);
            }
        }
    }

    /// <summary>
    /// With one entry that entry is used; with several, the index comes from SR_Global.Rand.
    /// </summary>
    private RAW_ANI_DATA getAniData(SpriteAniName.E_TYPE eAniName) {
        RAW_ANI_DATA retData = null;
        List<RAW_ANI_DATA> lstRawData;
        if (this._dicMotionData != null && this._dicMotionData.Count > 0 && this._dicMotionData.TryGetValue(eAniName, out lstRawData)) {
            int max = lstRawData.Count;
            if (max > 0) {
                int indexUse = (max <= 1) ? 0 : SR_Global.Rand(max);
                retData = lstRawData[indexUse];
            }
        }
        return retData;
    }

    /// <summary>
    /// Example: in-game 1.5, event 1 and pause 1 give 1.5; a timed pause makes it 0 until it ends.
    /// </summary>
    private void applyAniSpeed() {
        float applyAniSpeed = this._aniSpeedByInGame * this._aniSpeedByAniEvent * this._aniSpeedPauseByAniEvent;
        this._playInfo.SetSpeed(applyAniSpeed);
    }

    /// <summary>
    /// Cross-fade is turned off for the very first play and for damage or hit piece motions, which
    /// start at once.
    /// </summary>
    private void applyAniPlay(RAW_ANI_DATA aniData, bool bCrossFade, bool isDamageOrHitPieceMotion) {
        if (this._playInfo.aniDataFirst == null || isDamageOrHitPieceMotion) {
            bCrossFade = false;
        }

        this._playInfo.SetCurrent(aniData, this._animation, bCrossFade, isDamageOrHitPieceMotion);

        // Every new play clears event speed and timed pause and plays at the in-game speed.
        this.ResetSpeed();
    }

    private void onAnimationComplete(bool bPlayCanceled) {
        if (this._AniEventListener != null) {
            this._AniEventListener.OnAnimationComplete(bPlayCanceled);
        }
    }

    // for cine
    public void OnCineBattleCryEfxForceQuitByUI() {
        if (this._remainTimeAniPausedByAniEvent > 0f) {
            this.CancelTimedPause();
        }

        this._playInfo.OnCineBattleCryEfxForceQuitByUI(this._animation, this._AniEventListener, this._spriteInfo.adjustDirScaleX);
        this.Play(SpriteAniName.E_TYPE.BattleCry, false, false);
        this.onAnimationComplete(true);
    }

    #endregion

}
