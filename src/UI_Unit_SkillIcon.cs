/*
 * Shows one skill slot in the property tab: a texture wrapper for the icon and a level label that
 * is shown only when the slot is usable. InitObject names the GameObject after its slot index and
 * must run before SetSkillIcon, because it creates the icon wrapper.
 */
using UnityEngine;

public class UI_Unit_SkillIcon : CachingMonoBehaviour
{
    private UITextureColorScaled    icon;
    [SerializeField]
    private UITexture               Tex_Skill;
    [SerializeField]
    private GameObject              gLevel;
    [SerializeField]
    private UILabel                 Label_Level;
    [SerializeField]
    private UILabel                 Label_PID;

    protected override void OnDestroy()
    {
        icon = null;
        Tex_Skill = null;
        gLevel = null;
        Label_Level = null;
        Label_PID = null;
        base.OnDestroy();
    }

    public void InitObject(int iIndex)
    {
        // The name is the slot index, which UI_Unit_PropertyTab.OnClickSkillIcon parses back to
        // find the skill.
        cachingGO.name = iIndex.ToString();
        icon = new UITextureColorScaled(Tex_Skill);
        Label_PID.cachedGameObject.SetActive(false);
    }

    public void SetSkillIcon( int iSkillPID, int iSkillLevel, bool bUseable)
    {
        icon.SetSkillIcon(iSkillPID);
        // A PID of 0 or less marks an empty slot: the level is hidden and the icon is drawn in
        // colour rather than greyed.
        if (iSkillPID  <= 0)
        {
            gLevel.SetActive(false);
            icon.SetActiveColored(true);
            return;
        }

        // For real skills, the level badge and the coloured icon both follow bUseable.
        gLevel.SetActive(bUseable);
        icon.SetActiveColored(bUseable);
        Label_Level.text = Info_String.FormatLevelString(iSkillLevel);
    }
}
