/*
 * Holds the widget references of one card view and fills them from master data for a unit card or
 * a spell card. InitObject finds the widgets by child name and has to run before the setters.
 * SetCardInfo records the PID and card kind, then passes to the unit or spell filler. Each filler
 * hides its widgets and logs an error when the PID has no master entry. Because this is a struct,
 * the found references and the stored PID live only in the copy the methods were called on.
 */
using UnityEngine;

public struct SCard_Object
{
    /// <summary>
    /// Set by InitObject and used only by SetActive, which does nothing before that or after Clear.
    /// </summary>
    private GameObject goCardObject;
    public UITexture                    Tex_Char;
    public UISprite                    Sprite_TopFrame;
    public UISprite                    Sprite_Frame;
    public UISprite                    Sprite_Property;
    public UISprite                    Sprite_Class;
    public UISprite                    Sprite_Background;
    public UILabel                    Label_Cost;
    public UILabel                    Label_Name;
    public UILabel                    Label_Level;
    public UILabel                    Label_Count;
    public GameObject                    gEvolution;//진화
    public UISlider                    SliderHp;
    public UISlider                    SliderMp;

    /// <summary>
    /// iPID and bChar record the last card shown, for GetCardPID and IsChar; Clear leaves them
    /// unchanged.
    /// </summary>
    private int iPID;
    private bool bChar;
    public void InitObject(Transform trCard)
    {
        goCardObject = trCard.gameObject;

        Tex_Char            = Util.FindChildComponent<UITexture>(trCard, "Tex_Char");
        Sprite_TopFrame                    = Util.FindChildComponent<UISprite>(trCard, "Sprite_TopFrame");
        Sprite_Frame            = Util.FindChildComponent<UISprite>(trCard, "Sprite_Frame");
        Sprite_Property                    = Util.FindChildComponent<UISprite>(trCard, "Sprite_Property");
        // Sprite_Background is looked up under the Sprite_Class child, not the card root, so the
        // prefab has to nest it there.
        Transform trClass                    = trCard.FindChild("Sprite_Class");
        Sprite_Class                    = Util.FindComponent<UISprite>(trClass);
        Sprite_Background                    = Util.FindChildComponent<UISprite>(trClass, "Sprite_Background");
        Label_Cost                    = Util.FindChildComponent<UILabel>(trCard, "Label_Cost");
        Label_Name                    = Util.FindChildComponent<UILabel>(trCard, "Label_Name");
        Label_Level                    = Util.FindChildComponent<UILabel>(trCard, "Label_Level");
        gEvolution                    = Util.FindChildGameObject(trCard, "Evolution");
        SliderHp                    = Util.FindChildComponent<UISlider>(trCard, "Slider_Hp");
        SliderMp                    = Util.FindChildComponent<UISlider>(trCard, "Slider_Mp");
    }

    /// <summary>
    /// Drops every widget reference; InitObject has to run again before any setter is used.
    /// </summary>
    public void Clear()
    {
        goCardObject = null;
        Tex_Char            = null;
        Sprite_TopFrame            = null;
        Sprite_Frame            = null;
        Sprite_Property            = null;
        Sprite_Class            = null;
        Sprite_Background            = null;
        Label_Cost            = null;
        Label_Name            = null;
        Label_Level            = null;
                Label_Count = null;
        gEvolution            = null;
        SliderHp            = null;
        SliderMp            = null;
    }

    public void SetActive(bool bActive)
    {
        if (goCardObject != null)		goCardObject.SetActive(bActive);
    }

    public int GetCardPID()
    {
        return iPID;
    }

    public bool IsChar()
    {
        return bChar;
    }

    /// <summary>
    /// _bChar picks the filler: true takes the unit path with the face flag and optional async
    /// loader, and false takes the spell path.
    /// </summary>
    public void SetCardInfo(int _iPID, int _iCount, bool _bChar, bool bCardFace = false, AsyncTextureLink asyncTexLinker = null)
    {
        iPID = _iPID;
        bChar = _bChar;

        if (_bChar)
            SetUnitCardInfoObject(iPID, bCardFace, asyncTexLinker);
        else
            SetSpellCardInfoObject(iPID, asyncTexLinker);
    }
    /// <summary>
    /// Same as SetCardInfo with _bChar false and no async loader, so the spell image is set
    /// directly through IconUtil.
    /// </summary>
    public void SetCardSpellInfo(int _iPID)
    {
        iPID = _iPID;
        bChar = false;

        SetSpellCardInfoObject(iPID, null);
    }

    private void SetUnitCardInfoObject(int iPID, bool bCardFace = false, AsyncTextureLink asyncTexLinker = null)
    {
        Info_Char infoChar = MonoSingleton<Info_Manager>.instance.Char;

        Info_Char.Master_Char masterChar;

        // On a missing master entry the unit widgets other than the background are hidden, and the
        // method returns before reading any owned-card data.
        if (!infoChar.TryGetCharData(iPID, out masterChar))
        {
            if (gEvolution != null)
                gEvolution.SetActive(false);

            if (Label_Cost != null)
                Label_Cost.gameObject.SetActive(false);

            if (Label_Name != null)
                Label_Name.gameObject.SetActive(false);

            if (Sprite_Class != null)
                Sprite_Class.gameObject.SetActive(false);

            if (Sprite_Frame != null)
                Sprite_Frame.gameObject.SetActive(false);

            if (Sprite_Property != null)
                Sprite_Property.gameObject.SetActive(false);

            if (Sprite_TopFrame != null)
                Sprite_TopFrame.gameObject.SetActive(false);

            if (Tex_Char != null)
                Tex_Char.gameObject.SetActive(false);

            if (Label_Level != null)
                Label_Level.gameObject.SetActive(false);

            if (SliderHp != null)
                SliderHp.gameObject.SetActive(false);

            if (SliderMp != null)
                SliderMp.gameObject.SetActive(false);

            Debug.LogError(string.Format("fail to SetCardInfoObject, error card pid : {0}", iPID));
            return;
        }


        Info_Card infoCard = MonoSingleton<Info_Manager>.instance.Card;

        // This card's iCard_PID and nCard_UID decide below whether owned values or master defaults
        // are shown.
        PlayerCharInfo myChar = infoCard.FindCard_PID(iPID, false);
        
        
        bool bContinue = false;
        // Tex_Char has to be set here, since it is read without a null check. Example: showing PID
        // 1203 while Tex_Char holds a texture named "1203" skips the class icon, image, frame,
        // cost and background. The name, evolution and level below are still refreshed.
        if(Tex_Char.mainTexture != null && Tex_Char.mainTexture.name == iPID.ToString())
        {
            bContinue = true;	//이전에 로드된 이미지와 같은 것일 경우 변경 없이 진행.
        }
        if ( !bContinue)
        {
            IconUtil.SetCharClassIcon(Sprite_Class, masterChar.CardType.JobClassType);                // 전직 아이콘 셋팅

            // With a loader the image is assigned through it; otherwise IconUtil sets it directly.
            if (asyncTexLinker != null)
                asyncTexLinker.SetCharIcon(Tex_Char, iPID, null, null, bCardFace);
            else
                IconUtil.SetCharIcon(Tex_Char, iPID, null, null, bCardFace);			// 유닛 ( Char ) CardImage 셋팅

            IconUtil.SetCardFrame(masterChar.CardType.AttrType, Sprite_TopFrame, Sprite_Frame, Sprite_Property); // 카드 프레임과 속성 아이콘 셋팅

            if (Label_Cost != null)
            {
                // The cost shows only for PIDs that Info_Char.IsUnitPID accepts; for any other
                // char PID the label is hidden.
                if (Info_Char.IsUnitPID(iPID))                                      // Unit 만 돌도록 해준다
                {
                    Label_Cost.gameObject.SetActive(true);
                    Label_Cost.text = masterChar.Cost.ToString();                        // 유닛 ( Char ) 카드 Cost 입력
                }
                else
                {
                    Label_Cost.gameObject.SetActive(false);
                }
            }

            if (Sprite_Background != null)
            {
                Sprite_Background.spriteName = "card_background";
                Sprite_Background.gameObject.SetActive(true);
            }
        }   // if BContinue

        // The name uses myChar's enhance step. Evolution uses myChar's value when its iCard_PID is
        // nonzero, and the master's first evolution otherwise.
        IconUtil.SetCardName(Label_Name, masterChar.Name, myChar.byEnhance, true);					// 유닛 ( Char ) 카드 이름 입력
        if (myChar.iCard_PID != 0)
            IconUtil.SetCardEvolution(gEvolution, myChar.byEvolution);							// 유닛 ( Char ) 카드 진화 횟수 입력   
        else
            IconUtil.SetCardEvolution(gEvolution, masterChar.byFirstEvolution);							// 마스터 레벨의 기본 진화 횟수


        if (Label_Level != null)
        {
            Label_Level.gameObject.SetActive(true);
            // The level text appears only for a positive UID; otherwise the label stays visible
            // with empty text.
            if (myChar.nCard_UID > 0)
            {
                Label_Level.text = Info_String.FormatLevelString(myChar.iLevel);
            }
            else
            {
                Label_Level.text = string.Empty;
            }
        }	//유닛 ( Char ) 카드 레벨 입력
    }

    /// <summary>
    /// Spell evolution and enhance steps come from infoSpell rather than from a player card. The
    /// method always ends by setting the big background sprite.
    /// </summary>
    void SetSpellCardInfoObject(int iPID, AsyncTextureLink asyncTexLinker = null)
    {
        Info_Spell infoSpell = MonoSingleton<Info_Manager>.instance.Spell;
        Info_Spell.Master_Spell masterSpell;

        if (infoSpell.TryGetSpellInfo(iPID, out masterSpell))
        {
            byte bSpellEvo, bSpellEnh; 
            infoSpell.GetMySpellEvolutionAndEnhanceStep(iPID, out bSpellEvo, out bSpellEnh);

            if (asyncTexLinker != null)                                                         // 마법 ( Spell ) CardImage 셋팅
                asyncTexLinker.SetSpirit_CardImage(Tex_Char, iPID);
            else
                IconUtil.SetSpirit_CardImage(Tex_Char, iPID);
            IconUtil.SetSpellCardBigFrame(masterSpell.eAttribute, Sprite_TopFrame, Sprite_Frame, Sprite_Property);  // Spell 카드의 프레임과 속성 아이콘 셋팅
            
            IconUtil.SetCardName(Label_Name, masterSpell.strSpiritName, bSpellEnh, true);								// 마법 ( Spell ) 카드 이름 입력
            // gEvolution is read directly here, so InitObject must have found the Evolution child.
            IconUtil.SetSpiritEvolution(gEvolution.transform, bSpellEvo);    														// 마법 ( Spell ) 카드 몇성인지 입력

            if (Label_Cost != null)
            {
                Label_Cost.gameObject.SetActive(true);
                Label_Cost.text = masterSpell.iUseCost.ToString();                    // 마법 ( Spell ) 카드 Cost 셋팅
            }

            // Spells show no level or class, so both widgets are hidden when the lookup succeeds.
            if (Label_Level != null)
                Label_Level.gameObject.SetActive(false);

            if (Sprite_Class != null)
                Sprite_Class.gameObject.SetActive(false);
        }
        else
        {
            // On a failed lookup every widget is hidden and an error is logged, but execution
            // continues to the background step below.
            if (Tex_Char != null)
                Tex_Char.gameObject.SetActive(false);

            if (Sprite_Frame != null)
                Sprite_Frame.gameObject.SetActive(false);

            if (Sprite_Property != null)
                Sprite_Property.gameObject.SetActive(false);

            if (Sprite_TopFrame != null)
                Sprite_TopFrame.gameObject.SetActive(false);

            if (Label_Name != null)
                Label_Name.gameObject.SetActive(false);

            if (gEvolution != null)
                gEvolution.SetActive(false);

            if (Label_Cost != null)
                Label_Cost.gameObject.SetActive(false);

            if (Label_Level != null)
                Label_Level.gameObject.SetActive(false);

            if (Sprite_Class != null)
                Sprite_Class.gameObject.SetActive(false);

            Debug.LogError(string.Format("fail to SetCardInfoObject, error card pid : {0}", iPID));
        }

        // Runs after both branches, so even an unknown spell PID shows this background.
        if (Sprite_Background != null)
        {
            Sprite_Background.spriteName = "frame_background_02_big";
            Sprite_Background.gameObject.SetActive(true);
        }
    }
}
