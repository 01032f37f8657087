/*
 * Binds the summoner's card and card-skill widgets on this object to one character unit id. Init
 * caches both components; SetSummonerData then stores the id and wakes the skill widget with the
 * card's PID. Battle events pass a unit id to CheckCharSkillState or CheckCharDeadState, which act
 * and return true only when it matches the stored id. A caller can therefore offer each event to
 * several summoner views. The other methods forward visibility, skill use and game end to
 * whichever widgets are present.
 */
using UnityEngine;
using System;


//---------------------------------------------------------------
public class UI_InGameUI_Summoner : CachingMonoBehaviour
{
    private long                _nUID;
    private UI_InGameUI_Card    _uiSummonerCard;
    private UI_InGameUI_CardSkill _uiSummonerCardSkill;
    
    //-----------------------------------------------------------
    public long UID { get { return _nUID; } }
    public UI_InGameUI_Card cardUI{ get{return _uiSummonerCard;} }
    public UI_InGameUI_CardSkill skillUI { get { return _uiSummonerCardSkill; } }  

    //-----------------------------------------------------------
    public void Init()
    {
        _uiSummonerCard = base.GetComponent<UI_InGameUI_Card>();
        _uiSummonerCardSkill = base.GetComponent<UI_InGameUI_CardSkill>();
    }

    protected override void OnDestroy()
    {
        _uiSummonerCard = null;
        _uiSummonerCardSkill = null;

        base.OnDestroy();
    }

    public UI_InGameUI_Card SetSummonerData(long uid)
    {
        _nUID = uid;
        // The found card is used without a null check, so the uid must belong to a known card.
        PlayerCharInfo InfoChar = MonoSingleton<Info_Manager>.instance.Card.FindCard(uid);
        _uiSummonerCardSkill.UnitAwake(true, InfoChar.iCard_PID);
        return _uiSummonerCard;
    }

    public bool CheckUID(long uid)
    {
        return (uid == _nUID);
    }

    public bool CheckPID(int pid)
    {
        // Returns false when the card widget is missing, for example before Init, instead of
        // throwing.
        return (_uiSummonerCard != null)  && (_uiSummonerCard.Get_CardPID() == pid);
    }

    public bool CheckCharSkillState(long uid)
    {
        // Returning false on another id tells the caller this view did not handle the event; on a
        // match, the skill state and MP are refreshed.
        if (uid != _nUID)
        {
            return false;
        }
        
        if (_uiSummonerCardSkill != null)
        {
            _uiSummonerCardSkill.CheckUseSkillState_Char();
        }

        if (_uiSummonerCard != null)
        {
            _uiSummonerCard.SetMP();
        }
        return true;
    }

    public void DoSkillPauseAnimationIfTargetChar(Char charPause)
    {
        if (_uiSummonerCardSkill != null)
        {
            _uiSummonerCardSkill.DoSkillPauseAnimationIfTargetChar(charPause);
        }
    }

    public void IsUseSkill(bool bUse)
    {
        if (_uiSummonerCardSkill != null)
        {
            _uiSummonerCardSkill.IsUseSkill(bUse);
        }
    }

    public bool CheckCharDeadState(long uid)
    {
        if (uid != _nUID)
        {
            return false;
        }

        // 죽음표시
        if (_uiSummonerCard != null
            && _uiSummonerCard.GetTarget() != null) // 유닛정보 유무 판단
        {
            _uiSummonerCard.SetDead();
        }
        return true;
    }

    public void OnGameEnd()
    {
        if (_uiSummonerCard != null)
        {
            // The card's stop call comes first; setting enabled to false on a Unity behaviour does
            // not by itself halt coroutines it started.
            _uiSummonerCard.Stop_Card_Coroutine();
            _uiSummonerCard.enabled = false;
        }

        if (_uiSummonerCardSkill != null)
        {
            _uiSummonerCardSkill.enabled = false;
        }
    }

    public void InitSkillData(long uid)
    {
        _uiSummonerCardSkill.Init(uid, 0);
    }

    public void SetVisibleEffect( bool bVisible )
    {
        if ( _uiSummonerCard != null )
        {
            _uiSummonerCard.Visible_Effect(bVisible);
        }

        if ( _uiSummonerCardSkill != null )
        {
            _uiSummonerCardSkill.Visible_Effect( bVisible );
        }
    }
}
