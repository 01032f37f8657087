/*
 * Declares the request and reply shapes for spell features: listing, training, imprinting,
 * equipping a spell deck, evolving and enhancing. Each comes as a Req_/Rpy_ pair of public fields
 * with no logic. Replies open with a byRet result and mostly echo the request's identifying field
 * next to the new gold, dia or item values.
 */
using System.Collections.Generic;

namespace BrivaFen
{
    #region Spell
    public class Req_Spell_List
    {

    }

    public class Rpy_Spell_List
    {
        public byte byRet;
        public int iPageCurCnt;
        public int iPageMaxCnt;
        public List<SSpell> lstSpell;
    }

    public class Req_Spell_Train
    {
        public byte byTryType;
        public long lCard_UID;
    }

    /// <summary>
    /// Echoes byTryType and lCard_UID and adds the training progress with the updated gold and
    /// crystal item.
    /// </summary>
    public class Rpy_Spell_Train
    {
        public byte byRet;
        public byte byTryType;
        public long lCard_UID;
        public int iTrain_Exp;
        public byte byTrain_Pos;
        public int iGold;
        public SItem sItem_Crystal;
    }

    public class Req_Spell_Inprint
    {
        public int iSpell_PID;
        public byte byInprintType;
    }

    public class Rpy_Spell_Inprint
    {
        public byte byRet;
        public long lSpell_UID;
        public int iSpell_PID;
        public byte byEvolution;
        public int iGold;
        public int iDia;
    }

    /// <summary>
    /// The spell deck is sent as a list of long spell UIDs and returned in the same form.
    /// </summary>
    public class Req_Spell_Puton
    {
        public List<long> lst_SpellDeck;
    }

    public class Rpy_Spell_Puton
    {
        public byte byRet;
        public List<long> lst_SpellDeck;
    }

    public class Req_Spell_Evolution
    {
        public long lSpell_UID;
    }

    public class Rpy_Spell_Evolution
    {
        public byte byRet;
        public long lSpell_UID;
        public byte byEvolution;
        public int iGold;
        public SItem tSpritStoneInfo;
    }

    public class Req_Spell_Enhance
    {
        public long lSpell_UID;
        public byte byEnhanceType;
    }
    public class Rpy_Spell_Enhance
    {
        public byte byRet;
        public byte byEnhanceType;
        public long lSpell_UID;
        public byte byEnhance;
        public int iMyDia;
        public int iMyGold;
        public List<SItem> lstSrcItem;
    }
    #endregion Spell
}
