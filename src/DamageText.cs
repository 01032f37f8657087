/*
 * Queues floating combat text for one character and plays it back one entry at a time through
 * HudMgr. LinkToChar runs first to set the owner and whether that owner is the player. Each public
 * setter formats a value or string, picks an animation and a text type, and passes them to
 * ShowHUDText, which assigns a display time and enqueues the entry. A coroutine peeks at the head
 * entry, shows it, waits, and only then dequeues it, so a non-empty queue means playback is under
 * way.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;

public class DamageText : CachingMonoBehaviour
{
    /// <summary>
    /// Cast to byte, these values index HudDamageTextMgr's text slots, and END is the number of
    /// slots.
    /// </summary>
    public enum EANIMATION : byte
    {
        DAMAGE = 0,
        CRITICAL,

        VARIATION_ENERGY,
        VARIATION_STATE,
        BATTLE_END,
        ABILITY_TEXT,
        ADD_DAMAGE,
        DEL_DAMAGE,
        END,
    }

    public enum ETEXTTYPE : byte
    {
        DAMAGE = 0,
        DAMAGE_CRITICAL,

        RECOVERY_HP,
        VARIATION_MP,

        BUFF,
        DEBUFF,

        GOLD,
        ABILITY,

        DAMAGE_ADD,
        DAMAGE_DEL,
        
        END,
    }

    protected struct DELAYED_TEXT
    {
        public EANIMATION aniType;
        public ETEXTTYPE textType;
        public string text;
        public float time;
        public bool useBackGroundEffect;//여러개가 출력되어도 한번만 나오면되는것들에 체크
    }

    protected bool _isPlayer;
    private Queue<DELAYED_TEXT> _queDelayedText = new Queue<DELAYED_TEXT>();
    private ICharObj _ownerCharObj;
    private Coroutine _coShowDelayHudText;

    public void LinkToChar(Char ownerChar)
    {
        _isPlayer = ownerChar.IsPlayerTag();
        _ownerCharObj = ownerChar;
    }

    /// <summary>
    /// Stops playback and drops all pending entries and the owner. Until LinkToChar runs again, new
    /// entries reach HudMgr with no owner.
    /// </summary>
    public void Clear()
    {
        if (_coShowDelayHudText != null)
        {
            StopCoroutine(_coShowDelayHudText);
            _coShowDelayHudText = null;
        }
        _ownerCharObj = null;
        _queDelayedText.Clear();
    }

    protected override void OnDestroy()
    {
        _ownerCharObj = null;
        if (_queDelayedText != null)
        {
            _queDelayedText.Clear();
            _queDelayedText = null;
        }

        base.OnDestroy();
    }

    /// <summary>
    /// Resumes entries queued while the object was inactive. An entry interrupted during its wait
    /// is still at the head of the queue and is shown again.
    /// </summary>
    void OnEnable()
    {
        if (_queDelayedText != null && _queDelayedText.Count > 0)
        {
            startShowDelayHudText();
        }
    }

    public void SetHealText(int value)
    {
        SetVariationEnergyText(value, ETEXTTYPE.RECOVERY_HP);
    }

	public void SetVariationMPText(int value)
	{
		SetVariationEnergyText(value, ETEXTTYPE.VARIATION_MP);
	}

    public void SetRecoveryHPText(int iHP)
    {
        SetVariationEnergyText(iHP, ETEXTTYPE.RECOVERY_HP);
    }

    public void AddDamageText(int damage)
    {
        EANIMATION aniType = EANIMATION.ADD_DAMAGE;
        ETEXTTYPE textType = ETEXTTYPE.DAMAGE_ADD;

        showDamageText(damage, aniType, textType);
    }
    public void DelDamageText(int damage)
    {
        EANIMATION aniType = EANIMATION.DEL_DAMAGE;
        ETEXTTYPE textType = ETEXTTYPE.DAMAGE_DEL;

        showDamageText(damage, aniType, textType);
    }

    public void SetDamageText(int damage, bool bCritical)
    {
        EANIMATION aniType = EANIMATION.DAMAGE;
        ETEXTTYPE textType = ETEXTTYPE.DAMAGE;

        if (bCritical == true)
        {
            aniType = EANIMATION.CRITICAL;
            textType = ETEXTTYPE.DAMAGE_CRITICAL;
        }

        showDamageText(damage, aniType, textType);
    }

    /// <summary>
    /// Only the magnitude is shown; Math.Abs throws OverflowException for int.MinValue.
    /// </summary>
    private void showDamageText(int damage, EANIMATION aniType, ETEXTTYPE textType)
    {
        damage = System.Math.Abs(damage);
        ShowHUDText(damage.ToString(), aniType, textType);
    }

    public void SetDamageMissText(string text, bool bPlayer)
    {
        ShowHUDText(text, EANIMATION.BATTLE_END, bPlayer ? ETEXTTYPE.BUFF : ETEXTTYPE.DEBUFF);
    }

    /// <summary>
    /// Always writes the sign: -15 gives "-15", 20 gives "+20" and 0 gives "+0". The long cast lets
    /// int.MinValue be negated without overflow.
    /// </summary>
    public void SetVariationEnergyText(int value, ETEXTTYPE textType)
    {
        StringBuilder sb = new StringBuilder();
        if (value < 0)
        {
            sb.AppendFormat("-{0}", -(long)value);
        }
        else
        {
            sb.AppendFormat("+{0}", value);
        }

        ShowHUDText(sb.ToString(), EANIMATION.VARIATION_ENERGY, textType);
    }

    public void SetVariationStateText(string text, bool bBuff)
    {
        ETEXTTYPE type = bBuff ? ETEXTTYPE.BUFF : ETEXTTYPE.DEBUFF;
        ShowHUDText(text, EANIMATION.VARIATION_STATE, type);
    }

    public void SetBattleEndText(int ivalue, bool bPlayer)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("Stat45+\n+Stat5+{0}", ivalue);
        ETEXTTYPE type = bPlayer ? ETEXTTYPE.BUFF : ETEXTTYPE.DEBUFF;

        ShowHUDText(sb.ToString(), EANIMATION.BATTLE_END, type);
    }

    /// <summary>
    /// Gold is queued under the VARIATION_ENERGY animation. The GOLD text type is what makes the
    /// coroutine play the drop effect.
    /// </summary>
    public void SetGoldText(int value)
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("+{0}", value);

        ShowHUDText(sb.ToString(), EANIMATION.VARIATION_ENERGY, ETEXTTYPE.GOLD);
    }

    /// <summary>
    /// Looks up the display string by id in the shared string table before queuing it.
    /// </summary>
    public void SetAbilitySkillText(string idString)
    {
        string abilitytext = Info_Manager.instance.String.GetString(idString);
        ShowHUDText(abilitytext, EANIMATION.ABILITY_TEXT, ETEXTTYPE.ABILITY);
    }

    private void ShowHUDText(string text, EANIMATION aniType, ETEXTTYPE textType)
    {
        DELAYED_TEXT delayedText = new DELAYED_TEXT();
        delayedText.aniType = aniType;
        delayedText.textType = textType;

        // Checked before enqueuing: a non-empty queue means the coroutine is already running and
        // will reach the new entry on its own.
        bool bRunningShow = false;
        if (_queDelayedText.Count > 0)
        {
            bRunningShow = true;
        }

        // Display times are 0.05 s for plain, added and removed damage, 0.1 s for criticals and
        // 0.7 s for everything else.
        switch (aniType)
        {
            case EANIMATION.DAMAGE:
                {
                    delayedText.text = text;
                    delayedText.time = 0.05f;

                    _queDelayedText.Enqueue(delayedText);
                }
                break;
            case EANIMATION.ADD_DAMAGE:
                {
                    StringBuilder sb = new StringBuilder();
                    // Damage 30 becomes the padded string "( +30 )"; the DEL_DAMAGE case below
                    // uses a minus sign instead.
                    sb.AppendFormat("                         ( +{0} )", text);

                    delayedText.text = sb.ToString();
                    delayedText.time = 0.05f;

                    _queDelayedText.Enqueue(delayedText);
                }
                break;
            case EANIMATION.DEL_DAMAGE:
                {
                    StringBuilder sb = new StringBuilder();
                    sb.AppendFormat("                         ( -{0} )", text);

                    delayedText.text = sb.ToString();
                    delayedText.time = 0.05f;

                    _queDelayedText.Enqueue(delayedText);
                }
                break;
            case EANIMATION.CRITICAL:
                {
                    delayedText.text = text;
                    delayedText.time = 0.1f;
                    // Only criticals request the background effect.
                    delayedText.useBackGroundEffect = true;
                    _queDelayedText.Enqueue(delayedText);
                }
                break;
            default:
                {
                    delayedText.text = text;
                    delayedText.time = 0.7f;

                    _queDelayedText.Enqueue(delayedText);
                }
                break;
        }

        // A coroutine cannot start on an inactive GameObject, so the entry stays queued until
        // OnEnable starts playback.
        if (cachingGO.activeInHierarchy == false) return;

        if (bRunningShow == false)
        {
            startShowDelayHudText();
        }
    }

    private void startShowDelayHudText()
    {
        _coShowDelayHudText = StartCoroutine(co_ShowDelayHudText());
    }

    private IEnumerator co_ShowDelayHudText()
    {
        while (_queDelayedText.Count > 0)
        {
            DELAYED_TEXT delayedText = _queDelayedText.Peek();

            HudMgr.AddDamageText(_ownerCharObj, (byte)delayedText.aniType, delayedText.text, _isPlayer, delayedText.useBackGroundEffect);

            // Gold ignores its stored time. It waits for the end of the current frame and then
            // starts the drop effect, so the next entry follows almost at once.
            if (delayedText.textType == ETEXTTYPE.GOLD)
            {
                yield return new WaitForEndOfFrame();

                HudMgr.PlayGoldDrop(_ownerCharObj);
            }
            else
            {
                yield return new WaitForSeconds(delayedText.time);
            }

            // The entry is dequeued only after the wait, so ShowHUDText sees a non-empty queue for
            // the whole time this entry is on screen.
            _queDelayedText.Dequeue();
        }
    }
}
