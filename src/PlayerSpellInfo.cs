/*
 * Wraps one spell owned or used by a player, linking it to its spell master data by PID. From that
 * master data it derives the current skill master record and the enhance value. Each constructor
 * passes UID, PID, evolution and enhance to PlayerInfo and then calls linkSpellMasterInfo. The
 * getters fall back to 0, an empty string or "{0}" when no master data was found.
 */
using UnityEngine;
public class PlayerSpellInfo : PlayerInfo
{
    private Info_Spell.Master_Spell _spellMasterRef = null;
    private Info_Skill.Master_Skill _skillMasterRef = null;

	// 생성자.
	public PlayerSpellInfo( Info_Spell spellTable, BrivaFen.SSpell spell, bool bMySpell = false )
		: base(	spell.lSpell_UID, spell.iSpell_PID, spell.byEvolution, spell.byEnhance )
	{
		linkSpellMasterInfo( spellTable, bMySpell );
	}
	/// <summary>
	/// An inprint reply carries no enhance level, so enhance starts at 0.
	/// </summary>
	public PlayerSpellInfo( Info_Spell spellTable, BrivaFen.Rpy_Spell_Inprint rpy, bool bMySpell = false )
		: base(	rpy.lSpell_UID, rpy.iSpell_PID, rpy.byEvolution, 0 )
	{
		linkSpellMasterInfo( spellTable, bMySpell );
    }
    /// <summary>
    /// Deck entries start with UID 0 and are never linked as the player's own spell.
    /// </summary>
    public PlayerSpellInfo(Info_Spell spellTable, ref Info_Summon_Deck.SSpell_Info summonDeckSpell, int spellPID, byte evolution, byte enhance )
        : base( 0, spellPID, evolution, enhance )
    {
        linkSpellMasterInfo( spellTable, false );
    }
    public float fEnhanceValue { get; private set; }

	// 원본 접근자.
	public long lSpell_UID { get{ return nUID; } }
    public int iSpell_PID { get { return iPID; } }

	public Info_Spell.Master_Spell spellMasterInfo { get{ return _spellMasterRef; } }
    public Info_Skill.Master_Skill skillMasterInfo { get { return _skillMasterRef; } }

    void linkSpellMasterInfo( Info_Spell spellTable, bool bMySpell )
    {
        // The later null checks cover the case where no master record is found for this PID.
        spellTable.TryGetSpellInfo( iSpell_PID, out _spellMasterRef );
        
		if( bMySpell && _spellMasterRef != null )
		{
			_spellMasterRef.LinkMySpellInfo( this );
		}

        // Both hooks run after the master is linked, so the skill reference and fEnhanceValue
        // match the starting evolution and enhance.
        onSetEvolution();
        onSetEnhance();
    }
	public void CutLinkMySpellInfo()
	{
		if( _spellMasterRef != null )
		{
			_spellMasterRef.CutLinkMySpellInfo();
		}
	}

    protected override void onSetEvolution()
    {
        if( _spellMasterRef != null )
        {
            int iSkill_PID = _spellMasterRef.GetSkillPID(byEvolution);
            // The skill record depends on the evolution level, so a new evolution can point to a
            // different skill PID.
            _skillMasterRef = MonoSingleton<Info_Manager>.instance.Skill.GetSkillData( iSkill_PID, false );
        }
    }
    public bool GetEvolutionCost( out Info_Spell.SpellEvolutionCost evolCost )
    {
        bool bResult = false;
        if( _spellMasterRef != null )
        {
            bResult = _spellMasterRef.GetEvolutionCost( byEvolution, out evolCost );
        }
        else
        {
            evolCost = null;
        }

        return bResult;
    }
    public void Recv_Rpy_Spell_Evolution( byte evolutionNew )
    {
        // SetEvolution is only called when the server's level differs from the current one.
        if( byEvolution != evolutionNew )
        {
            SetEvolution( evolutionNew );
        }
    }

    protected override void onSetEnhance()
    {
        if( _spellMasterRef != null )
        {
            fEnhanceValue = _spellMasterRef.GetEnhanceValue(byEnhance);
        }
    }
    public float GetEnhanceValue( byte enhance )
    {
        return _spellMasterRef != null ? _spellMasterRef.GetEnhanceValue( enhance ) : 0;
    }
    public void Recv_Rpy_Spell_Enhance( byte enhanceNew )
    {
        if( byEnhance != enhanceNew )
        {
            SetEnhance( enhanceNew );
        }
    }

    public int GetSkillPID()
    {
        return _skillMasterRef != null ? _skillMasterRef.iPID : 0;
    }

	/// <summary>
	/// The parameter hides the inherited byEvolution, so this looks up the skill for any given
	/// level without changing state.
	/// </summary>
	public int GetSkillPID( byte byEvolution )
	{
		return _spellMasterRef != null ? _spellMasterRef.GetSkillPID( byEvolution ) : 0;
	}

    public int GetSpellCost()
    {
        return _spellMasterRef != null ? _spellMasterRef.iUseCost : 0;
    }

	public string GetSpiritNameKey()
	{
		return _spellMasterRef != null ? _spellMasterRef.strSpiritName : string.Empty;
	}

    public Def.E_ATTRIBUTE GetSpellAttribute()
    {
        return (Def.E_ATTRIBUTE)(_spellMasterRef != null ? (int)_spellMasterRef.eAttribute : 0);
    }

    public string GetSpellDescFormat()
    {
        return _skillMasterRef == null ? "{0}" : _skillMasterRef.GetSkillDesc();
    }

    public string GetSpellDesc()
    {
        // Without a skill record the format is "{0}", so an enhance value of 1.5 yields just
        // "1.5".
        return string.Format( GetSpellDescFormat(), fEnhanceValue );
    }

}
