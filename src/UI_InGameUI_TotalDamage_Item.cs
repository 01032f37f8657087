/*
 * Fills one row of the total-damage list: a character icon with element, evolution, enhance and
 * boss markers, plus the damage number and a bar. SetTotalDamageItem reads the character's PID,
 * damage and team, mirrors the layout by side, then fills the damage part and the icon part. The
 * icon data comes from one of three sources: the player's own cards for allies, the match deck
 * slots in match mode, or otherwise the stage monster values passed in by the list.
 */
using UnityEngine;
using System;

//---------------------------------------------------------------
public class UI_InGameUI_TotalDamage_Item : cUIScrollListBase
{
    /// <summary>
    /// Groups the icon widgets so SetData can fill them together and SetPosX can move the whole
    /// group through its root.
    /// </summary>
    [Serializable]
    private struct CharIcon
    {
        public Transform root;
        public UITexture Tex_Char;
        public UISprite Sprite_Element;
        public UISprite Sprite_Class;
		public UISprite Sprite_Boss;
        public GameObject Evolution;
        public UILabel Label_Enhance;

        public void Release()
        {
            root = null;
            Tex_Char = null;
            Sprite_Element = null;
            Sprite_Class = null;
            Sprite_Boss = null;
            Evolution = null;
            Label_Enhance = null;
        }

        public void SetPosX(float x)
        {
            Vector3 v = root.localPosition;
            v.x = x;
            root.localPosition = v;
        }

        public void SetData(int iPID, bool bIsAlly, bool bBoss, byte byMonster_Evolution, byte byMonster_Enhance)
        {
            IconUtil.SetCharIcon(Tex_Char, iPID);
            
            Sprite_Class.spriteName = string.Empty;

            // enhance starts at 0, is set by whichever branch applies, and is written to the label
            // once at the end.
            byte enhance = 0;
            if (bIsAlly)
            {
                var charInfo = MonoSingleton<Info_Manager>.instance.Card.GetMyCardByPID(iPID);
                IconUtil.SetCardEvolution(Evolution, charInfo.byEvolution, -7);
                // In the game scene, the element comes from the owned card's PID and the card's
                // real enhance is shown; in any other scene, the element uses iPID and enhance
                // shows as 0.
                if (SR_SceneManager.IsLevelEquals(GameManager.eScene_Type.GAME))
                {
                    IconUtil.SetCharElementIcon(Sprite_Element, MonoSingleton<Info_Manager>.instance.Char.GetCharAttribute(charInfo.iCard_PID));
                    enhance = charInfo.byEnhance;
                }
                else
                {
                    IconUtil.SetCharElementIcon(Sprite_Element, MonoSingleton<Info_Manager>.instance.Char.GetCharAttribute(iPID));
                    enhance = 0;
                }
                Sprite_Boss.enabled = false;
            }
            else if(MonoSingleton<Info_Manager>.instance.Map.Check_MatchMode())
            {
                // Takes the first slot with deck type 0 whose card has this PID; the lines below
                // read slotData.card, so a matching slot is expected to exist.
                var slotData = MonoSingleton<Info_Manager>.instance.Card.lst_MatchDeckSlot.Find(_target =>
                {
                    if( _target.byDeckType == 0 &&
                        _target.card.iCard_PID == iPID)
                    {
                        return true;
                    }

                    return false;
                });

                // The evolution icon here is given the card's evolution value.
                IconUtil.SetCardEvolution(Evolution, slotData.card.byEvolution, -7);
                IconUtil.SetCharElementIcon(Sprite_Element, MonoSingleton<Info_Manager>.instance.Char.GetCharAttribute(slotData.card.iCard_PID));
                enhance = slotData.card.byEnhance;
                Sprite_Boss.enabled = false;
            }
            else
            {
                // Remaining enemies are treated as stage monsters: every row shares one evolution
                // and enhance pair, and only this branch can show the boss sprite.
                Def.E_ATTRIBUTE ElementType = MonoSingleton<Info_Manager>.instance.Char.GetCharAttribute(iPID);
                IconUtil.SetCardEvolution(Evolution, byMonster_Evolution, -7);
                IconUtil.SetCharElementIcon(Sprite_Element, ElementType);
                Sprite_Boss.enabled = bBoss;
                enhance = byMonster_Enhance;
            }

            IconUtil.SetCardEnhanceLabel(Label_Enhance, enhance);
        }
    }

    [SerializeField] private CharIcon _charIcon;

    [Serializable]
    private struct DamageInfo
    {
        public Transform root;
        public UILabel Label_TotalDamage;
        public UIProgressBar DamageBar;
        public UISprite DamageBarSprite;

        public void Release()
        {
            root = null;
            Label_TotalDamage = null;
            DamageBar = null;
            DamageBarSprite = null;
        }

        public void SetPosX(float x)
        {
            Vector3 v = root.localPosition;
            v.x = x;
            root.localPosition = v;
        }

        public void SetDamageBarColor(byte r, byte g, byte b)
        {
            DamageBarSprite.color = new Color32(r, g, b, 255);
        }

        public void SetData(int iDamage, int iMaxDamage)
        {
            Label_TotalDamage.text = iDamage.ToString();
            // The bar shows the share of the list's highest damage; for example, 300 of 1200 gives
            // 0.25. A max of 0 gives an empty bar instead of a division by zero.
            float fPercent = iMaxDamage > 0 ? (float)iDamage / (float)iMaxDamage : 0f;
            DamageBar.value = fPercent;
        }
    }

    [SerializeField] private DamageInfo _damageInfo;
    
    //-----------------------------------------------------------
    private void OnDestory()
    {
        _charIcon.Release();
        _damageInfo.Release();
    }

    public void SetTotalDamageItem(Char charDamageInfo, int iMaxDamage, byte byMonster_Evolution, byte byMonster_Enhance)
    {
        int iPID = charDamageInfo.GetPID();
        int iDamage = charDamageInfo.TotalAttackDamage;
        bool bIsAlly = charDamageInfo.IsPlayerOriginalTag();

		bool bBoss = charDamageInfo.isBossMonster;

        SetObjectPosition(bIsAlly);

        _damageInfo.SetData(iDamage, iMaxDamage);
        _charIcon.SetData(iPID, bIsAlly, bBoss, byMonster_Evolution, byMonster_Enhance);
    }

    /// <summary>
    /// Allies put the icon on the left with a green bar to its right; enemies mirror this, with the
    /// icon on the right and a red bar.
    /// </summary>
    private void SetObjectPosition(bool bIsAlly)
    {
        if (true == bIsAlly)
        {
            _charIcon.SetPosX(-98f);
            _damageInfo.SetPosX(78f);
            _damageInfo.SetDamageBarColor(0, 170, 0);
        }
        else
        {
            _charIcon.SetPosX(+98f);
            _damageInfo.SetPosX(-3f);
            _damageInfo.SetDamageBarColor(224, 0, 0);
        }
    }
}
