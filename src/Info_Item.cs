/*
 * Holds the item master tables loaded from three data files, the player's owned item stacks, and a
 * ledger used while checking whether artefacts can be crafted from owned materials. Master_Item
 * rows look up their recipe, enhance table and enhance stats through the Info_Manager singleton on
 * first use and cache them. Server replies enter through the Recv_Rpy_ methods and go to
 * SetHaveItem and RemoveItem, which edit ItemhaveList and tell Card about each stack that is
 * added, changed or removed. Crafting checks walk recipes recursively, reserving quantities in
 * dicTempUseItemInfo and copying them to dicUseItemInfo only when a whole recipe fits. Data_Init
 * must run before any lookup, because it replaces the dictionaries with the loaded tables.
 */
using System.Collections.Generic;
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// Derives from InfoType and overrides its Data_Init and Data_Release. Every member below is an
/// instance member, so each instance keeps its own tables, owned list and ledgers.
/// </summary>
public class Info_Item : InfoType
{
    #region Enumeration
    /// <summary>
    /// Byte-backed item category that Master_Item.ItemType holds and most checks compare against.
    /// The alias members at the end share values with earlier members; for example EXP equals PIECE
    /// (7), so a switch can't list both as separate case labels.
    /// </summary>
    public enum EITEM_TYPE : byte
    {
        //  DB ERROR 시 해당리스트로 우회 처리
        //      ex) enum.Parsing() -> return 0
        EQUIP_NotUsed = 0,  //  UPDATE : Artefact 전환완료로 인해 미사용 처리.
        SUMMON_STONE,       //  소환석
        ARTEFACT,           //  유물
        RECIPE,             //  레시피 :: 유물조합식
        CONSUMABLE,         //  소모품
        SPELLBOOK_NotUsed,  //  UPDATE : Spell 전환완료로 인해 미사용 처리.
        COIN,               //  재화
        PIECE,              //  조각
        USER_EXP,           //  유저경험치
        STAMINA,            //  스테미너 (유저 스테미너, 탐험 스테미너)
        SPELLITEM,          //  주문 강화 아이템 (결정, 영혼석, 마나석, 마나의 일부)
        USR_FRAME,          //  유저 프레임
        /// <summary>
        /// END is 12, one past the last real type, and is the type that blank Master_Item objects
        /// and HaveItemInfo stacks with no master row report.
        /// </summary>
        END,                // item_type 중 끝번호

        CONSUMPTION = CONSUMABLE, EQUIPMENT = ARTEFACT, EXP = PIECE, SUMMON = SUMMON_STONE,   // names callers use (EXP: the pieces a unit is fed, UI_Unit_ItemUse)
    };
    /// <summary>
    /// The order matters: sorting compares these values, so NORMAL (0) sorts before LEGENDARY (4).
    /// END (5) is the rarity of a blank Master_Item and is then also the key passed to the enhance
    /// lookup for it.
    /// </summary>
    public enum ERARITY_TYPE : byte
    {
        NORMAL = 0,
        MAGIC,
        RARE,
        UNIQUE,
        LEGENDARY,
        END,
    };

    /// <summary>
    /// Numbering starts at 1, unlike the other sub-type enums, which start at 0.
    /// </summary>
    public enum EITEMSUB_COIN_TYPE : byte
    {
        DIA = 1,
        GOLD,
        ARENA,
        SUMMONERS_WAR,
        GUILD
    };
    /// <summary>
    /// Sub-types stored in Master_Item.ItemSubType (an sbyte) for CONSUMABLE items.
    /// GetItemStateDesc also reads RECIPE items through this enum, so a recipe's sub-type picks its
    /// displayed value in the same way.
    /// </summary>
    public enum EITEMSUB_CONSUMABLE_TYPE : byte
    {
        CHAR_EXP = 0,                    //  캐릭터 경험치
        GOLD_NUGGET,                    //  금괴
        ARTIFACT_ENHANCE,               //  몬스터 강화 소모제
        USER_STAMINA,                   //  유저 스테미나
        CHEST_BOX,
        CARD_EVOLUTION,                 //  소환석 진화 재료
    }

    /// <summary>
    /// Sub-types for SPELLITEM; the GatherSpellHaveItems overloads cast these to sbyte to compare
    /// them with ItemSubType.
    /// </summary>
    public enum EITEMSUB_SPELLITEM_TYPE : byte
    {
        CRYSTAL = 0,
        SPIRIT_STONE,
        MANA_STONE,
        MANA_PIECE,
    }

    public enum EITEMSUB_USER_FRAME_TYPE : byte
    {
        NOT_USE = 0,
        DEFAULT,
        ARENA_RAKING,
        VIP_GRADE
    }

    /// <summary>
    /// Sub-types for PIECE items. NONE and INGRED both equal EQUIP_PIECE (0), so passing any of the
    /// three to GatherHaveItems selects the same pieces.
    /// </summary>
    public enum EITEMSUB_PIECE_TYPE : byte
    {
        EQUIP_PIECE = 0,
        RECIPE_PIECE,

        NONE = EQUIP_PIECE, INGRED = EQUIP_PIECE, RECIPE = RECIPE_PIECE,   // names callers use
    }

    public enum EITEMSUB_STAMINA_TYPE : byte
    {
        USER_STAMINA = 0,
        EXPLORE_STAMINA,
    }
    #endregion
    #region Sub-Class
    /// <summary>
    /// One recipe ingredient: a master PID and a required quantity. PID is fixed, and the quantity
    /// changes only through AddQty, which GetSourceItemList applies to copies when it merges
    /// repeated PIDs, so the loaded table entries keep their values.
    /// </summary>
    [Serializable]
    public class Item_Source
    {
        public readonly int PID;
        private int _iQty;

        public Item_Source( int pid, int qty )
        {
            PID = pid;
            _iQty = qty;
        }
        /// <summary>
        /// Copy constructor; GetSourceItemList uses it so that merging adds to the copy and not to
        /// the SourceList entry.
        /// </summary>
        public Item_Source( Item_Source srcData )
        {
            PID = srcData.PID;
            _iQty = srcData.Qty;
        }

        public int Qty { get { return _iQty; } }
        /// <summary>
        /// Sum of PID and quantity, e.g. PID 5001 with Qty 3 gives 5004. In C#'s default unchecked
        /// arithmetic the sum wraps on overflow instead of throwing.
        /// </summary>
        public int Get_CheckSum()
        {
            int iCheckSum = 0;
            iCheckSum += PID;
            iCheckSum += _iQty;
            return iCheckSum;
        }
        public void AddQty( int addQty )
        {
            _iQty += addQty;
        }
    };

    /// <summary>
    /// Recipe row with the gold cost and the ingredient list of one crafted item. GetItemRecipe
    /// finds it in the recipe table by the value stored in Master_Item.RecipePID.
    /// </summary>
    [Serializable]
    public class Master_ItemRecipe
    {
        public readonly int iPID;
        public readonly int iMake_Gold;
        public readonly List<Item_Source> SourceList;
        /// <summary>
        /// Merged view of SourceList built by GetSourceItemList; NonSerialized keeps it out of the
        /// stored table data.
        /// </summary>
        [NonSerialized] private List<Item_Source> lstItemSource;

        /// <summary>
        /// _masterEmptyItemRecipe is also built by this constructor, so the shared empty recipe has
        /// iPID 0 and no sources.
        /// </summary>
        public Master_ItemRecipe()
        {
            this.iPID = 0;
            this.iMake_Gold = 0;
            this.SourceList = new List<Item_Source>();
            this.lstItemSource = new List<Item_Source>();
        }

        /// <summary>
        /// Covers the gold cost and every ingredient but not iPID. Only addition is used, so order
        /// does not matter: sources (101,2) and (102,1) give 206 plus iMake_Gold.
        /// </summary>
        public int Get_CheckSum()
        {
            int iCheckSum = 0;

            iCheckSum += iMake_Gold;
            foreach (Info_Item.Item_Source iSource in SourceList)
            {
                iCheckSum += iSource.Get_CheckSum();
            }

            return iCheckSum;
        }


        /// <summary>
        /// Linear scan of the raw SourceList; true when any entry has this PID, whatever its
        /// quantity.
        /// </summary>
        public bool IsSourceItem( int iPieceItemPID )
        {
            bool bIsSource = false;

            foreach (Item_Source srcItem in SourceList)
            {
                if (srcItem.PID == iPieceItemPID)
                {
                    bIsSource = true;
                    break;
                }
            }

            return bIsSource;
        }

        /// <summary>
        /// Checks only the first entry of the unmerged SourceList, so the table's ingredient order
        /// decides which material counts as first; an empty list gives false.
        /// </summary>
        public bool IsFirstSourceItem( int iPieceItemPID )
        {
            bool bIsSource = false;

            if (SourceList.Count > 0)
            {
                bIsSource = SourceList[0].PID == iPieceItemPID;
            }
            return bIsSource;
        }
        /// <summary>
        /// Quantity of the first raw entry only; a later repeat of the same PID is not added,
        /// unlike in GetSourceItemList.
        /// </summary>
        public int GetFirstSourceItemNeedQty()
        {
            return SourceList.Count > 0 ? SourceList[0].Qty : 0;
        }
        /// <summary>
        /// An index at or past Count returns null instead of throwing.
        /// </summary>
        public Item_Source GetSourceItem( int index )
        {
            return (index < SourceList.Count) ? SourceList[index] : null;
        }

        /// <summary>
        /// Built once, when the cache is null, and the same list object is returned on later calls,
        /// so a caller who edits it edits the cached copy.
        /// </summary>
        public List<Item_Source> GetSourceItemList()
        {
            if (lstItemSource == null)
            {
                lstItemSource = new List<Item_Source>();
                foreach (var srcItem in SourceList)
                {
                    // For a repeated PID the existing entry gains the repeat's Qty, so two
                    // entries of 2 each merge to 4.
                    int index = lstItemSource.FindIndex( ( item ) => { return ( item.PID == srcItem.PID ); } );
                    if (index == -1)
                    {
                        lstItemSource.Add( new Item_Source( srcItem ) );
                    }
                    else
                    {
                        lstItemSource[index].AddQty( srcItem.Qty );
                    }
                }
            }

            return lstItemSource;
        }
    }

    /// <summary>
    /// Read-only row of the item table. The loader sets the fields. The three NonSerialized
    /// references are resolved through the Info_Manager singleton on first use and then kept, so an
    /// item that has already cached a reference does not see a table loaded after that.
    /// </summary>
    [Serializable]
    public class Master_Item
    {
        public readonly int PID;
        public readonly string Name;
        public readonly string IconName;
        public readonly EITEM_TYPE ItemType;
        /// <summary>
        /// Its meaning depends on ItemType: it is read as an EITEMSUB_CONSUMABLE_TYPE,
        /// EITEMSUB_SPELLITEM_TYPE, EITEMSUB_PIECE_TYPE and so on, each cast from its byte enum to
        /// sbyte for comparison.
        /// </summary>
        public readonly sbyte ItemSubType;
        public readonly int Value1;         //    char_exp ->  경험치 증감량
        public readonly int Value2;
        public readonly int Retention_limit;       //  보관가능 갯수(0이나 음수면 무한대)
        public readonly ERARITY_TYPE ItemRarityType;
        public readonly int EnhancePoint;       //  유물 강화도 증감 재료 - 합성에선 %로 사용
        public readonly int Require_Level;
        /// <summary>
        /// Key into the recipe table. It is private, so other code reaches the recipe only through
        /// GetRecipe and the wrappers below.
        /// </summary>
        private readonly int RecipePID;
        /// <summary>
        /// GetStatValue and GetItemStateDesc index this per stat, and its Length bounds the stat
        /// loop in GetItemStateDesc.
        /// </summary>
        public readonly Info_Stat.ItemStat_Values iStatValues;        // 강화 능력치
        public readonly int SellPrice;                  // 판매 가격
        public readonly string Description_Stat;        // 아이템 스탯 설명
        public readonly string Description_Item;        // 아이템 효과 설명
        [NonSerialized] private Master_ItemRecipe masterRecipeRef;
        [NonSerialized] private Info_Item_Reference.Master_EnhanceArtifact masterEnhanceRef;
        [NonSerialized] private Master_ArtifactEnhanceStat masterEnhanceStatRef;


        /// <summary>
        /// FindItem returns an object built here for a PID missing from the table, so such an item
        /// has PID 0, type END, rarity END and Require_Level 1.
        /// </summary>
        public Master_Item()
        {
            this.PID = 0;
            this.Name = string.Empty;
            this.IconName = string.Empty;
            this.ItemType = EITEM_TYPE.END;
            this.ItemSubType = 0;
            this.Value1 = 0;
            this.Retention_limit = 0;
            this.ItemRarityType = ERARITY_TYPE.END;
            this.EnhancePoint = 0;
            this.Require_Level = 1;
            this.RecipePID = 0;
            this.iStatValues = new Info_Stat.ItemStat_Values();
            this.SellPrice = 0;
            this.Description_Stat = string.Empty;
            this.Description_Item = string.Empty;
        }

        /// <summary>
        /// Gold needed to craft this item; 0 when GetRecipe yields null. The empty recipe that
        /// GetItemRecipe returns for an unknown recipe PID also gives 0.
        /// </summary>
        public int iMake_Gold { get { return ( GetRecipe() == null ) ? ( 0 ) : ( masterRecipeRef.iMake_Gold ); } }

        /// <summary>
        /// Sums PID, type, sub-type, Value1, rarity, EnhancePoint, Require_Level, stats and
        /// SellPrice. Name, IconName, Value2, Retention_limit, RecipePID and both descriptions are
        /// not included, so a change to only those leaves the sum the same. A negative ItemSubType
        /// lowers the sum.
        /// </summary>
        public int Get_CheckSum()
        {
            int iCheckSum = 0;

            iCheckSum += PID;
            iCheckSum += (byte)ItemType;
            iCheckSum += ItemSubType;
            iCheckSum += Value1;
            iCheckSum += (byte)ItemRarityType;
            iCheckSum += EnhancePoint;
            iCheckSum += Require_Level;
            iCheckSum += iStatValues.Get_CheckSum();
            iCheckSum += SellPrice;

            return iCheckSum;
        }

        public bool CheckItemType( EITEM_TYPE ckType )
        {
            return ( ItemType == ckType );
        }

        public bool CheckItemType( EITEM_TYPE ckType, sbyte subType )
        {
            return ( ItemType == ckType && ItemSubType == subType );
        }
        /// <summary>
        /// True when the type matches and the sub-type equals either value; one
        /// GatherSpellHaveItems overload uses this to collect two spell sub-types in one pass.
        /// </summary>
        public bool CheckItemType( EITEM_TYPE ckType, sbyte subType1, sbyte subType2 )
        {
            return ( ItemType == ckType && ( ItemSubType == subType1 || ItemSubType == subType2 ) );
        }

        public bool CheckItemTypeSortOfNoneItem()
        {
            return ( ( ItemType == EITEM_TYPE.COIN ) || ( ItemType == EITEM_TYPE.USER_EXP ) || ( ItemType == EITEM_TYPE.STAMINA ) );
        }
        public bool CheckItemTypeSortOfGoldNugget()
        {
            return CheckItemType( EITEM_TYPE.CONSUMABLE, (sbyte)Info_Item.EITEMSUB_CONSUMABLE_TYPE.GOLD_NUGGET );
        }
        public bool CheckItemTypeSortOfArtifaceEnhance()
        {
            return CheckItemType( EITEM_TYPE.CONSUMABLE, (sbyte)Info_Item.EITEMSUB_CONSUMABLE_TYPE.ARTIFACT_ENHANCE );
        }

        /// <summary>
        /// Any item with a positive EnhancePoint counts as enhancement material, whatever its type;
        /// FindHaveItemsWithArtifactEnhancMaterial uses this test to gather materials.
        /// </summary>
        public bool CheckSortOfArtifactEnhanceMaterial()
        {
            return (EnhancePoint > 0);
        }


        /// <summary>
        /// Counts recipes and pieces as equipment, along with artefacts and the retired
        /// EQUIP_NotUsed type.
        /// </summary>
        public bool CheckItemTypeIsSortOfEquip()
        {
            return ( ItemType == EITEM_TYPE.ARTEFACT ||
                    ItemType == EITEM_TYPE.EQUIP_NotUsed ||
                    ItemType == EITEM_TYPE.RECIPE ||
                    ItemType == EITEM_TYPE.PIECE );
        }


        /// <summary>
        /// A null recipe and a recipe with iPID 0 both mean no recipe. The empty recipe returned
        /// for an unknown RecipePID has iPID 0, so an item without a valid recipe answers false.
        /// </summary>
        public bool IsExistRecipe()
        {
            Master_ItemRecipe masterRecipe = GetRecipe();
            if ( masterRecipe == null )
            {
                return false;
            }
            if ( masterRecipe.iPID == 0 )
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Each of these wrappers calls GetRecipe first, which fills masterRecipeRef, and then
        /// reads the field directly. The call in the condition is what makes masterRecipeRef
        /// non-null in the second branch.
        /// </summary>
        public bool IsSourceItem( int iPieceItemPID )
        {
            return ( GetRecipe() == null ) ? ( false ) : ( masterRecipeRef.IsSourceItem( iPieceItemPID ) );
        }

        public bool IsFirstSourceItem( int iPieceItemPID )
        {
            return ( GetRecipe() == null ) ? ( false ) : ( masterRecipeRef.IsFirstSourceItem( iPieceItemPID ) );
        }

        public int GetFirstSourceItemNeedQty()
        {
            return GetRecipe() == null ? 0 : masterRecipeRef.GetFirstSourceItemNeedQty();
        }

        public Item_Source GetSourceItem( int index )
        {
            return ( GetRecipe() == null ) ? ( null ) : ( masterRecipeRef.GetSourceItem( index ) );
        }
        /// <summary>
        /// Never returns null. Without a recipe a new empty list is returned; with one, the
        /// recipe's merged and cached list is returned.
        /// </summary>
        public List<Item_Source> GetSourceItemList()
        {
            List<Item_Source> lstItemSource = null;

            if (GetRecipe() != null)
            {
                lstItemSource = masterRecipeRef.GetSourceItemList();
            }
            else
            {
                lstItemSource = new List<Item_Source>();
            }

            return lstItemSource;
        }

        public int GetStatValue( int index )
        {
            return iStatValues[index];
        }

        /// <summary>
        /// Resolves the recipe once and caches it. A null result is not cached, so the lookup runs
        /// again on every call until it returns a recipe.
        /// </summary>
        public Master_ItemRecipe GetRecipe()
        {
            if ( masterRecipeRef == null )
            {
                masterRecipeRef = MonoSingleton<Info_Manager>.instance.Item.GetItemRecipe( RecipePID );
            }
            return masterRecipeRef;
        }

        /// <summary>
        /// The enhance rules are looked up by rarity and not by PID, so all items of one rarity
        /// share one entry.
        /// </summary>
        private Info_Item_Reference.Master_EnhanceArtifact GetEnhanceArtifactInfo()
        {
            if ( masterEnhanceRef == null )
            {
                masterEnhanceRef = MonoSingleton<Info_Manager>.instance.Item_Reference.FincEnhanceArtifact( ItemRarityType );
            }
            return masterEnhanceRef;
        }

        /// <summary>
        /// Turns accumulated enhance points into an enhance level through the rarity's table entry;
        /// 0 when no entry was found.
        /// </summary>
        public byte GetItemEnhance( int iEnhancePoint )
        {
            return GetEnhanceArtifactInfo() == null ? ( (byte)0 )
                                                    : ( masterEnhanceRef.GetItemEnhance( iEnhancePoint ) );
        }

        /// <summary>
        /// Per-level stat bonuses looked up by this item's PID and cached after the first lookup,
        /// like the other references.
        /// </summary>
        public Master_ArtifactEnhanceStat GetEnhanceStatInfo()
        {
            if ( masterEnhanceStatRef == null )
            {
                masterEnhanceStatRef = MonoSingleton<Info_Manager>.instance.Item.Find_ArtifactEnhanceInfo( PID );
            }
            return masterEnhanceStatRef;
        }

        /// <summary>
        /// Builds the localized stat text shown for the item. For artefacts, a byEnhance below 10
        /// adds to each stat a bonus equal to the enhance stat value times the level; e.g. a value
        /// of 1.5 at level 3 gives 4.5, truncated to +4. Any value of 10 or more, including the
        /// default 255, shows the plain stats.
        /// </summary>
        public string GetItemStateDesc( byte byEnhance = 255 )        // 255 이면 강화 적용 안시킴
        {
            string strDesc = string.Empty;
            switch ( ItemType )
            {
                case EITEM_TYPE.SUMMON_STONE:
                    {
                        string strText = MonoSingleton<Info_Manager>.instance.String.GetString( Description_Stat );
                        string strName = MonoSingleton<Info_Manager>.instance.String.GetString( Name );
                        strDesc = string.Format( strText, strName );
                    }
                    break;
                case EITEM_TYPE.ARTEFACT:
                    {
                        StringBuilder sb = new StringBuilder();
                        List<string> lstState = new List<string>();
                        int iSize = iStatValues.Length;
                        // Only levels 0 to 9 take this branch. Level 0 still goes through it, but
                        // every bonus is 0, so no plus suffix is added.
                        if ( byEnhance < 10 )
                        {
                            Info_Item.Master_ArtifactEnhanceStat enhanceStat = GetEnhanceStatInfo();
                            for ( int i = 0; i < iSize; ++i )
                            {
                                if ( iStatValues[i] != 0 )
                                {
                                    // Each stat line starts with a bracketed colour tag. A
                                    // positive bonus follows with its own tag, and then the
                                    // builder is reset for the next stat.
                                    sb.AppendFormat( "[FFD34B]{0}", iStatValues.ToString( i ) );
                                    int iAddValue = (int)( enhanceStat.GetStatValue( i ) * byEnhance );
                                    if ( iAddValue > 0 )
                                    {
                                        sb.AppendFormat( "[B4EAE7]  +{0}", iAddValue );
                                    }
                                    lstState.Add( sb.ToString() );
                                    sb.Length = 0;
                                }
                            }
                        }
                        else
                        {
                            lstState = iStatValues.ToStringList();
                        }

                        // The builder is empty again at this point, so it is reused to join the
                        // collected stat lines.
                        foreach ( string strState in lstState )
                        {
                            sb.Append( strState );
                            if (lstState.IndexOf(strState) < lstState.Count)
                            sb.Append( "\n" );
                        }
                        strDesc = sb.ToString();
                    }
                    break;
                // RECIPE shares the consumable path, so its ItemSubType is read as a consumable
                // sub-type. Sub-types without a case (CHEST_BOX, CARD_EVOLUTION) leave the value
                // at 0. E.g. a CHAR_EXP item with Value1 500 fills the description's {0} with 500.
                case EITEM_TYPE.RECIPE:
                case EITEM_TYPE.CONSUMABLE:
                    {
                        int iValue = 0;
                        switch ( (EITEMSUB_CONSUMABLE_TYPE)ItemSubType )
                        {
                            case EITEMSUB_CONSUMABLE_TYPE.CHAR_EXP:         iValue = Value1;        break;
                            case EITEMSUB_CONSUMABLE_TYPE.GOLD_NUGGET:      iValue = SellPrice;     break;
                            case EITEMSUB_CONSUMABLE_TYPE.ARTIFACT_ENHANCE: iValue = EnhancePoint;  break;
                            case EITEMSUB_CONSUMABLE_TYPE.USER_STAMINA:     iValue = Value1;        break;
                        }

                        string strText = MonoSingleton<Info_Manager>.instance.String.GetString( Description_Stat );
                        strDesc = string.Format( strText, iValue );
                    }
                    break;
                // Other types show the localized Description_Stat, or an empty string when the key
                // is null or empty.
                default:
                    {
                        if (!string.IsNullOrEmpty(Description_Stat))
                        {
                            strDesc = MonoSingleton<Info_Manager>.instance.String.GetString(Description_Stat);
                        }
                    }
                    break;
            }

            return strDesc;
        }
    };
    /// <summary>
    /// Per-stat float values for one artefact PID, which GetItemStateDesc multiplies by the enhance
    /// level to get each stat's bonus.
    /// </summary>
    [Serializable]
    public class Master_ArtifactEnhanceStat
    {
        public readonly int PID;
        public readonly string Name;
        public readonly Info_Stat.ArtifactEnhanceStat_Values fStatValues;

        public Master_ArtifactEnhanceStat()
        {
            this.PID = 0;
            this.Name = string.Empty;
            this.fStatValues = new Info_Stat.ArtifactEnhanceStat_Values();
        }

        public int Length { get { return fStatValues.Length; } }

        /// <summary>
        /// Only the stat values are summed; Get_Artiface_Enhance_Stat_CheckSum adds the PID
        /// separately.
        /// </summary>
        public int Get_CheckSum()
        {
            int iCheckSum = 0;
            iCheckSum += fStatValues.Get_CheckSum();
            return iCheckSum;
        }

        public float GetStatValue( int index )
        {
            return fStatValues[index];
        }
    }
    #endregion //class_ItemInfo
    #region Custom-Class
    /// <summary>
    /// One owned stack: the server's UID, the master row it is an instance of, and a quantity. Each
    /// property and check falls back to a neutral value (0, empty, END or false) when masterRef is
    /// null, so these members never dereference null.
    /// </summary>
    public class HaveItemInfo
    {
        public readonly long nUID;
        public readonly Master_Item masterRef;
        private int _iQty;

        public HaveItemInfo()
        {
            this.nUID = 0;
            this.masterRef = null;
            this._iQty = 0;
        }

        public HaveItemInfo( long uid, Master_Item info, int qty )
        {
            this.nUID = uid;
            this.masterRef = info;
            this._iQty = qty;
        }

        /// <summary>
        /// PID comes from the master row. Stacks are identified by UID, while FindHaveItem matches
        /// them by this derived PID.
        /// </summary>
        public int PID { get { return ( masterRef == null ) ? ( 0 ) : ( masterRef.PID ); } }
        public string Name { get { return ( masterRef == null ) ? ( string.Empty ) : ( masterRef.Name ); } }
        public EITEM_TYPE ItemType { get { return ( masterRef == null ) ? ( EITEM_TYPE.END ) : ( masterRef.ItemType ); } }
        public sbyte ItemSubType { get { return ( masterRef == null ) ? ( (sbyte)0 ) : ( masterRef.ItemSubType ); } }
        public int Consum_Value { get { return ( masterRef == null ) ? ( 0 ) : ( masterRef.Value1 ); } }
        public int Require_Level { get { return ( masterRef == null ) ? ( 0 ) : ( masterRef.Require_Level ); } }
        public int EnhancePoint { get { return ( masterRef == null ) ? ( 0 ) : ( masterRef.EnhancePoint ); } }
        public int SellPrice { get { return ( masterRef == null ) ? ( 0 ) : ( masterRef.SellPrice ); } }
        public string Description_Stat { get { return ( masterRef == null ) ? ( string.Empty ) : ( masterRef.Description_Stat ); } }
        public string Description_Item { get { return ( masterRef == null ) ? ( string.Empty ) : ( masterRef.Description_Item ); } }
        public int Qty { get { return _iQty; } }
        /// <summary>
        /// QtyMax is only reported: SetQty and SetHaveItem accept any quantity without checking it
        /// against this limit.
        /// </summary>
        public int QtyMax { get { return ( masterRef == null ) ? ( 0 ) : ( masterRef.Retention_limit ); } }

        public bool CheckItemType( EITEM_TYPE ckType )
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckItemType( ckType ) );
        }
        public bool CheckItemType( EITEM_TYPE ckType, sbyte subType )
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckItemType( ckType, subType ) );
        }
        public bool CheckItemType( EITEM_TYPE ckType, sbyte subType1, sbyte subType2 )
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckItemType( ckType, subType1, subType2 ) );
        }

        public bool CheckItemTypeSortOfGoldNugget()
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckItemTypeSortOfGoldNugget() );
        }
        public bool CheckItemTypeSortOfArtifaceEnhance()
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckItemTypeSortOfArtifaceEnhance() );
        }
        public bool CheckSortOfArtifactEnhanceMaterial()
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckSortOfArtifactEnhanceMaterial() );
        }

        public bool CheckItemTypeIsSortOfEquip()
        {
            return ( masterRef == null ) ? ( false ) : ( masterRef.CheckItemTypeIsSortOfEquip() );
        }

        /// <summary>
        /// Compares the two stacks for one type: the stack of that type goes first, and when both
        /// are of it the lower rarity goes first. Both masterRef reads are non-null here because
        /// CheckItemType returns false for a null masterRef. Returns 0 when neither stack matches
        /// or the rarities are equal.
        /// </summary>
        private int checkTypeForSort( HaveItemInfo nextItem, EITEM_TYPE itemType )
        {
            int Result = 0;
            bool front = this.CheckItemType( itemType ), back = nextItem.CheckItemType( itemType );
            if ( front && !back )
                Result = -1;
            else if ( !front && back )
                Result = 1;
            else if ( front && back )
            {
                if ( this.masterRef.ItemRarityType < nextItem.masterRef.ItemRarityType )
                    Result = -1;
                else if ( this.masterRef.ItemRarityType > nextItem.masterRef.ItemRarityType )
                    Result = 1;
            }
            return Result;
        }
        /// <summary>
        /// Sort order: consumables, spell items, pieces, artefacts, recipes, summon stones, then
        /// unlisted types, with rarity and then PID breaking ties. E.g. a CONSUMABLE compared with
        /// an ARTEFACT returns -1 at the first step. Two MAGIC artefacts return 0 at every step and
        /// are then ordered by PID.
        /// </summary>
        public int CheckTypeForSort( HaveItemInfo nextItem )
        {
            EITEM_TYPE[] itemType_priority = new EITEM_TYPE[]
            {
                EITEM_TYPE.CONSUMABLE,
                EITEM_TYPE.SPELLITEM,
                EITEM_TYPE.PIECE,
                EITEM_TYPE.ARTEFACT,
                EITEM_TYPE.RECIPE,
                EITEM_TYPE.SUMMON_STONE,
            };

            int checkResult = 0;
            for ( int i = 0, end = itemType_priority.Length ; i < end ; ++i )
            {
                checkResult = checkTypeForSort( nextItem, itemType_priority[i] );
                if ( checkResult != 0 )
                    break;
            }

            if ( checkResult == 0 )
                checkResult = ( this.PID < nextItem.PID ) ? ( -1 ) : ( 1 );

            return checkResult;
        }

        /// <summary>
        /// Sets the quantity directly and does not notify Card; changeHaveItemQty wraps this call
        /// with the notification.
        /// </summary>
        public void SetQty( int qty )
        {
            _iQty = qty;
        }
    }
    /// <summary>
    /// Pairs a stack touched by a clear ticket with the quantity change that SetHaveItem reported
    /// for it.
    /// </summary>
    public class Item_ClearTicketReward
    {
        public readonly HaveItemInfo haveItem;
        public readonly int iAddQty;
        public Item_ClearTicketReward( HaveItemInfo info, int qty ) { haveItem = info; iAddQty = qty; }
    }
    /// <summary>
    /// Rewards from one drop entry of a clear-ticket reply.
    /// </summary>
    public class Item_ClearTicketResult
    {
        public List<Item_ClearTicketReward> lstReward;
        public Item_ClearTicketResult() { lstReward = new List<Item_ClearTicketReward>(); }
    }
    #endregion
    #region Define
    /// <summary>
    /// Names of the three tables that Data_Init passes to LoadFile.
    /// </summary>
    private const string c_ItemTable = "Item_Table";
    private const string c_ItemTable_Recipe = "ItemRecipe_Table";
    private const string c_ArtifactEnhanceStatTable = "Artifact_Enhance_Stat_Table";

    public const int STATUS_COUNT = 21;				//  유물 능력치에 해당하는 개수 -> RPG 특성

    private const int SOURCE_COUNT = 6;
    #endregion
    #region Variables
    /// <summary>
    /// Master rows keyed by item PID.
    /// </summary>
    Dictionary<int, Master_Item> _dicMasterItem = new Dictionary<int, Master_Item>();
    /// <summary>
    /// Recipes keyed by recipe PID, the value Master_Item.RecipePID refers to.
    /// </summary>
    Dictionary<int, Master_ItemRecipe> _dicMasterItemRecipe = new Dictionary<int, Master_ItemRecipe>();
    /// <summary>
    /// Shared recipe that GetItemRecipe returns for any unknown recipe PID. Every item that caches
    /// it shares its lazily built source list as well.
    /// </summary>
    readonly Master_ItemRecipe _masterEmptyItemRecipe = new Master_ItemRecipe();
    /// <summary>
    /// Artefact enhance stat rows keyed by item PID.
    /// </summary>
    Dictionary<int, Master_ArtifactEnhanceStat> _dicMasterArtifectEnhance = new Dictionary<int, Master_ArtifactEnhanceStat>();

    /// <summary>
    /// The player's owned stacks. Lookups scan the list linearly by UID or by PID, and
    /// SortHaveItemList reorders it in place.
    /// </summary>
    private List<HaveItemInfo> ItemhaveList = new List<HaveItemInfo>();

    //  유물 강화 사용 아이템 임시 리스트
    private Dictionary<int, int> dicUseItemInfo = new Dictionary<int, int>();
    /// <summary>
    /// Working copy of dicUseItemInfo for one IsCombineAble_Overlap check. Reservations made while
    /// walking a recipe go here and are copied back only if the whole recipe fits.
    /// </summary>
    private Dictionary<int, int> dicTempUseItemInfo = new Dictionary<int, int>();
    #endregion
    #region Override Functions
    public Info_Item() : base()
    {
        ;
    }

    /// <summary>
    /// Loads the three tables, replacing the dictionaries created at construction, then starts both
    /// reservation ledgers empty.
    /// </summary>
    public override void Data_Init()
    {
        Load_Item_Table();
        Load_ItemRecipe_Table();
        Load_Artifact_Enhance_Stat_Table();

        //  유물 강화 사용 아이템 리스트 초기화
        dicUseItemInfo = new Dictionary<int, int>();
        dicTempUseItemInfo = new Dictionary<int, int>();
    }
    public override void Data_Release()
    {
        Util.DicDeleteAll( ref _dicMasterItem );
        Util.DicDeleteAll( ref _dicMasterItemRecipe );
        Util.DicDeleteAll( ref _dicMasterArtifectEnhance );
        Util.ListDeleteAll( ItemhaveList );

        Util.DicDeleteAll( ref dicUseItemInfo );
        Util.DicDeleteAll( ref dicTempUseItemInfo );
    }
    private void Load_Item_Table()
    {
        string itemTableFile = Info_Item.c_ItemTable;
        _dicMasterItem = LoadFile<Dictionary<int, Master_Item>>( itemTableFile );
    }

    private void Load_ItemRecipe_Table()
    {
        string itemTableFile = Info_Item.c_ItemTable_Recipe;
        _dicMasterItemRecipe = LoadFile<Dictionary<int, Master_ItemRecipe>>( itemTableFile );
    }

    private void Load_Artifact_Enhance_Stat_Table()
    {
        string itemTableFile = Info_Item.c_ArtifactEnhanceStatTable;
        _dicMasterArtifectEnhance = LoadFile<Dictionary<int, Master_ArtifactEnhanceStat>>( itemTableFile );
    }

    /// <summary>
    /// True only for PIDs present in the loaded item table.
    /// </summary>
    public bool IsValidItem( int pid )
    {
        return _dicMasterItem.ContainsKey( pid );
    }

    public bool TryGetItem( int pid, out Master_Item info )
    {
        return _dicMasterItem.TryGetValue( pid, out info );
    }

    /// <summary>
    /// Never returns null. An unknown PID gets a new blank Master_Item with PID 0 and type END
    /// instead of a table row, so a reference comparison against table rows fails for it.
    /// </summary>
    public Master_Item FindItem( int pid )
    {
        Master_Item info = null;
        if ( !TryGetItem( pid, out info ) )
        {
            info = new Master_Item();
        }
        return info;
    }

    /// <summary>
    /// Returns the first item whose recipe lists this piece, in dictionary enumeration order; with
    /// several candidates, that order decides which one is returned, and null means none. Every
    /// item visited looks up and caches its recipe.
    /// </summary>
    public Master_Item TryGetCompleteItem( int iPieceItemPID )
    {
        Master_Item masterCompleteItem = null;
        foreach ( Master_Item iMasterInfo in _dicMasterItem.Values )
        {
            if ( iMasterInfo.IsSourceItem( iPieceItemPID ) )
            {
                masterCompleteItem = iMasterInfo;
                break;
            }
        }
        return masterCompleteItem;
    }

    /// <summary>
    /// Collects every item whose recipe lists the given PID among its sources, at any position.
    /// </summary>
    public List<int> GetCombinableList( int mainItemPID )
    {
        List<int> lstCombinable = new List<int>();
        foreach ( var pair in _dicMasterItem )
        {
            Master_Item masterRef = pair.Value;
            if ( masterRef.IsSourceItem( mainItemPID ) )
            {
                lstCombinable.Add( masterRef.PID );
            }
        }
        return lstCombinable;
    }
    /// <summary>
    /// True only when the first PID is a PIECE in the table, the second item exists, and the second
    /// item's recipe lists that piece.
    /// </summary>
    public bool CheckItemPiece( int iPiecePID, int iItemPID )
    {
        Master_Item MasterInfo = null;
        if ( TryGetItem( iPiecePID, out MasterInfo ) == false )
        {
            return false;
        }
        if ( MasterInfo.ItemType != EITEM_TYPE.PIECE )
        {
            return false;
        }
        Master_Item MasterInfo2 = null;
        if ( TryGetItem( iItemPID, out MasterInfo2 ) == false )
        {
            return false;
        }
        return MasterInfo2.IsSourceItem( iPiecePID );
    }

    /// <summary>
    /// Craftable here means the item has a recipe with a non-zero PID; owned materials are not
    /// checked.
    /// </summary>
    public bool IsArtefactRecipeFuse( int iPID )
    {
        Master_Item itemInfo;
        if ( TryGetItem( iPID, out itemInfo ) == false )
        {
            return false;
        }
        return itemInfo.IsExistRecipe();
    }

    /// <summary>
    /// Merged ingredient list for a PID, or a new empty list for an unknown PID; never null.
    /// </summary>
    public List<Item_Source> GetSourceItemList( int iPID )
    {
        List<Item_Source> lstItemSource = null;
        Master_Item itemInfo;
        if ( TryGetItem( iPID, out itemInfo ) )
        {
            lstItemSource = itemInfo.GetSourceItemList();
        }
        else
        {
            lstItemSource = new List<Item_Source>();
        }

        return lstItemSource;
    }

    /// <summary>
    /// Checks each merged ingredient against owned stock with no reservation, so two ingredients
    /// that both need the same sub-material are each compared with the full owned count. A null
    /// item or an item with no ingredients is not fusable.
    /// </summary>
    public bool IsArtefactEnableFuse( Master_Item itemInfo )
    {
        bool bEnableCombine = false;
        if ( itemInfo != null )
        {
            List<Item_Source> lstItemSource = itemInfo.GetSourceItemList();
            if ( lstItemSource.Count > 0 )
            {
                bEnableCombine = true;
                foreach ( var iItemSource in lstItemSource )
                {
                    if ( IsArtefactRecipeAndExistItem( iItemSource.PID, iItemSource.Qty ) == false )
                    {
                        bEnableCombine = false;
                        break;
                    }
                }
            }
        }
        return bEnableCombine;
    }
    /// <summary>
    /// Builds a depth-first build order. For each source the player holds no stack of and that has
    /// a recipe, that source's own chain is added first, then the item itself. E.g. item A needs B
    /// (not held, made from held C) and D (held): the list gains B, then A. Held sources are not
    /// expanded, whatever their quantity, and an item with no table row adds nothing.
    /// </summary>
    public void Add_RecipeCombineList( int iMakeItemPID, ref List<int> lst_CombineReceipe )
    {
        Master_Item OutInfo;
        if ( TryGetItem( iMakeItemPID, out OutInfo ) == false )
        {
            return;
        }
        Master_ItemRecipe masterRecipe = OutInfo.GetRecipe();
        if ( masterRecipe == null )
        {
            return;
        }
        foreach ( var iSourceData in masterRecipe.SourceList )
        {
            int iMasterPid = iSourceData.PID;
            HaveItemInfo itemInfo = FindHaveItem( iMasterPid );
            if ( itemInfo == null )                            //  해당 재료가 없으면
            {
                if ( IsArtefactRecipeFuse( iMasterPid ) )             //  재료의 JobCode가 조합가능이면,
                {
                    Add_RecipeCombineList( iMasterPid, ref lst_CombineReceipe );
                }
            }
        }
        lst_CombineReceipe.Add( iMakeItemPID );
    }

    /// <summary>
    /// An unknown PID also yields 0, which under the Retention_limit convention reads as unlimited.
    /// </summary>
    public int GetRetentionlimit( int pid )
    {
        int iRetention_Limit = 0;
        Master_Item masterItemInfo;
        if ( TryGetItem( pid, out masterItemInfo ) )
        {
            iRetention_Limit = masterItemInfo.Retention_limit;
        }
        return iRetention_Limit;
    }

    /// <summary>
    /// Never returns null; an unknown recipe PID, including 0, yields the shared empty recipe.
    /// </summary>
    public Master_ItemRecipe GetItemRecipe( int iRecipePID )
    {
        Master_ItemRecipe masterData = null;
        if ( !_dicMasterItemRecipe.TryGetValue( iRecipePID, out masterData ) )
        {
            masterData = _masterEmptyItemRecipe;
        }
        return masterData;
    }

    public bool TryGetArtifactEnhance( int iPID, out Master_ArtifactEnhanceStat info )
    {
        return _dicMasterArtifectEnhance.TryGetValue( iPID, out info );
    }
    /// <summary>
    /// Never returns null; an unknown PID gets a new blank row whose stat values come from a
    /// default ArtifactEnhanceStat_Values.
    /// </summary>
    public Master_ArtifactEnhanceStat Find_ArtifactEnhanceInfo( int iPID )
    {
        Master_ArtifactEnhanceStat masterData;
        if ( !TryGetArtifactEnhance( iPID, out masterData ) )
        {
            masterData = new Master_ArtifactEnhanceStat();
        }
        return masterData;
    }

    /// <summary>
    /// 0 when no stack has this UID.
    /// </summary>
    public int GetHaveItemPID( long uid )
    {
        HaveItemInfo info = FindHaveItem_UID( uid );
        return info == null ? 0 : info.PID;
    }
    public HaveItemInfo FindHaveItem_UID( long uid )
    {
        HaveItemInfo target = null;
        foreach ( var item in ItemhaveList )
        {
            if ( uid == item.nUID )
            {
                target = item;
                break;
            }
        }
        return target;
    }
    /// <summary>
    /// Returns the first stack with this PID. If several stacks share a PID, this method and
    /// FindHaveItemQty never see the later ones.
    /// </summary>
    public HaveItemInfo FindHaveItem( int pid )
    {
        HaveItemInfo target = null;
        foreach ( var item in ItemhaveList )
        {
            if ( pid == item.PID )
            {
                target = item;
                break;
            }
        }
        return target;
    }
    /// <summary>
    /// Returns a new list, so callers can sort or edit it without changing the order of
    /// ItemhaveList; the stacks inside are the same objects.
    /// </summary>
    public List<HaveItemInfo> FindHaveItem_List( Predicate<HaveItemInfo> match )
    {
        return new List<HaveItemInfo>( ItemhaveList.FindAll( match ) );
    }
    public HaveItemInfo FindHaveItem_Terms( Predicate<HaveItemInfo> _Match )
    {
        return ItemhaveList.Find( _Match );
    }
    /// <summary>
    /// Gathers stacks with a positive EnhancePoint and orders them: ARTIFACT_ENHANCE consumables
    /// first, then by ascending EnhancePoint, then by ascending PID. E.g. such a consumable with 50
    /// points comes before another material with 10 points, and two such consumables with 20 and 30
    /// points stay in that order.
    /// </summary>
    public List<HaveItemInfo> FindHaveItemsWithArtifactEnhancMaterial()
    {
        List<HaveItemInfo> haveItemWithArtifactEnhancMaterial = FindHaveItem_List( ( item ) => { return item.CheckSortOfArtifactEnhanceMaterial(); } );
        haveItemWithArtifactEnhancMaterial.Sort( ( left, right ) =>
        {
            bool fromTypeIsGolegan_a = left.CheckItemTypeSortOfArtifaceEnhance(), formTypeIsGolegan_b = right.CheckItemTypeSortOfArtifaceEnhance();
            if ( fromTypeIsGolegan_a == formTypeIsGolegan_b )
            {
                if ( left.EnhancePoint < right.EnhancePoint )
                {
                    return -1;
                }
                else if ( left.EnhancePoint > right.EnhancePoint )
                {
                    return 1;
                }
                else
                {
                    return ( left.PID < right.PID ) ? ( -1 ) : ( 1 );
                }
            }
            return fromTypeIsGolegan_a ? -1 : 1;
        } );
        return haveItemWithArtifactEnhancMaterial;
    }

    public int FindHaveItemQty( int pid )
    {
        HaveItemInfo info = FindHaveItem( pid );
        return info == null ? 0 : info.Qty;
    }
    public int FindHaveItemQty_UID( long uid )
    {
        HaveItemInfo info = FindHaveItem_UID( uid );
        return info == null ? 0 : info.Qty;
    }

    public List<HaveItemInfo> GetHaveItemGoldNuggetList()
    {
        List<HaveItemInfo> haveItemGoldNuggetList = FindHaveItem_List( ( item ) => { return item.CheckItemTypeSortOfGoldNugget(); } );
        return haveItemGoldNuggetList;
    }

    /// <summary>
    /// Quantity of the first stack matching the type and sub-type, or 0; other matching stacks are
    /// not added in.
    /// </summary>
    public int GetHaveItemQty( EITEM_TYPE itemType, sbyte itemSubType )
    {
        HaveItemInfo info = FindHaveItem_Terms( ( item ) => { return item.CheckItemType( itemType, itemSubType ); } );
        return info == null ? 0 : info.Qty;

    }

    /// <summary>
    /// Returns null and adds nothing when the PID is not in the item table.
    /// </summary>
    HaveItemInfo addToHaveItemList( long uid, int pid, int qty )
    {
        HaveItemInfo itemInfo = null;
        Master_Item masterInfo;
        if ( TryGetItem( pid, out masterInfo ) )
        {
            itemInfo = addToHaveItemList( uid, masterInfo, qty );
        }

        return itemInfo;
    }

    /// <summary>
    /// Appends the new stack and tells Card that a stack of this PID was added; this also happens
    /// when another stack with the same PID already exists.
    /// </summary>
    HaveItemInfo addToHaveItemList( long uid, Master_Item masterInfo, int qty )
    {
        HaveItemInfo info = new HaveItemInfo( uid, masterInfo, qty );
        ItemhaveList.Add( info );

        MonoSingleton<Info_Manager>.instance.Card.OnHaveItemFirstAdded( masterInfo.PID );
        return info;
    }

    /// <summary>
    /// Returns true when any entry's PID had no stack before that entry was applied, which includes
    /// an entry with quantity 0 that adds nothing. When a queue is given, each entry's quantity
    /// change is enqueued in list order.
    /// </summary>
    public bool SetHaveItems( List<BrivaFen.SItem> lstItem, Queue<int> queRealDeltaQty = null )
    {
        bool bNewItemAdded = false;
        foreach ( var item in lstItem )
        {
            bNewItemAdded |= ( FindHaveItem( item.iPID ) == null );
            int realDeltaQty = SetHaveItem( item );
            if ( queRealDeltaQty != null )
            {
                queRealDeltaQty.Enqueue( realDeltaQty );
            }
        }
        return bNewItemAdded;
    }

    public int SetHaveItem( BrivaFen.SItem sItemInfo )
    {
        return SetHaveItem( sItemInfo.lUID, sItemInfo.iPID, sItemInfo.iQty );
    }

    public int SetHaveItem( BrivaFen.SItem sItemInfo, out HaveItemInfo haveItem )
    {
        return SetHaveItem( sItemInfo.lUID, sItemInfo.iPID, sItemInfo.iQty, out haveItem );
    }

    public int SetHaveItem( long uid, int pid, int qty )            // ret : 변동된 아이템 수량 
    {
        HaveItemInfo haveItem;
        return SetHaveItem( uid, pid, qty, out haveItem );
    }
    // ret : 변동된 아이템 수량
    public int SetHaveItem( long uid, int pid, int qty, out HaveItemInfo haveItem )
    {
        // qty is the new total, not an amount to add. Traced: with 5 held, qty 3 sets 3 and
        // returns -2; qty 0 returns -5 and removes the stack. For a UID not held, qty 4 with a
        // known PID adds a stack and returns 4, while an unknown PID or qty 0 returns 0 and leaves
        // haveItem null.
        int delta = 0;

        // Stacks are matched by UID, so pid is used only when a new stack is created.
        haveItem = FindHaveItem_UID( uid );

        if ( haveItem != null )
        {   //  UID의 아이템이 존재하면,
            
            delta = qty - haveItem.Qty;
            // The stack is set to 0 and removed without a quantity-change notice; Card hears only
            // OnHaveItemRemoved.
            if ( qty <= 0 )             //  수량이 0보다 작거나 같으면,
            {
                haveItem.SetQty( 0 );
                removeHaveItemFromList( haveItem );
            }
            else
            {
                changeHaveItemQty( haveItem, qty );
            }
        }
        else 
        {   //  UID의 아이템이 없으면,
            if ( qty > 0 )
            {   //  수량이 0보다 크면, 추가한다.
                haveItem = addToHaveItemList( uid, pid, qty );
                if ( haveItem != null )
                    delta = qty;
            }
        }
        return delta;
    }

    /// <summary>
    /// Every quantity update on an existing stack that should reach Card goes through here.
    /// </summary>
    void changeHaveItemQty( HaveItemInfo haveItem, int qty )
    {
        haveItem.SetQty( qty );
        MonoSingleton<Info_Manager>.instance.Card.OnHaveItemQtyChanged( haveItem.PID );
    }

    /// <summary>
    /// qty is the quantity left afterwards: a positive value replaces the stack's quantity, and 0
    /// or less removes the stack. E.g. a stack of 8 given qty 3 ends at 3, not 5. A missing stack
    /// is only logged.
    /// </summary>
    void removeHaveItem( HaveItemInfo haveItem, int qty )
    {
        if ( haveItem != null )
        {
            if ( qty > 0 )
            {
                changeHaveItemQty( haveItem, qty );
            }
            else
            {
                removeHaveItemFromList( haveItem );
            }
        }
        else
        {
            Debug.Log( "Info_Item - RemoveItem Error : 925, 가지고 있지 않은 아이템입니다." );
        }
	}

    /// <summary>
    /// The PID is read before Remove and passed to Card after the stack has left the list.
    /// </summary>
    private void removeHaveItemFromList( HaveItemInfo haveItem )
    {
        int pid = haveItem.PID;
        ItemhaveList.Remove( haveItem );

        MonoSingleton<Info_Manager>.instance.Card.OnHaveItemRemoved( pid );
    }

    /// <summary>
    /// Acts on the first stack with this PID, as found by FindHaveItem.
    /// </summary>
    public void RemoveItem( int pid, int qty )
    {
        HaveItemInfo item = FindHaveItem( pid );
        removeHaveItem( item, qty );
    }

    public void RemoveItem_UID( long uid, int qty )
    {
        HaveItemInfo item = FindHaveItem_UID( uid );
        removeHaveItem( item, qty );
    }

    //  진화석 사용가능 여부 : 
    //  소환석 10개 이상 && ( 소환석 소모 재료 개수 <= 보유 OBJ 개수 )
    public bool CheckAbleSummonCard()
    {
        // Returns true at the first SUMMON_STONE stack that holds at least 10, whose card the
        // player owns, and whose quantity also covers the evolution cost that Card_Reference gives
        // for the card's byFirstEvolution. E.g. 12 stones against a cost of 15 fail and the scan
        // moves on to the next stack; 12 against 10 succeed.
        Info_Manager mng = MonoSingleton<Info_Manager>.instance;

        foreach ( var item in ItemhaveList )
        {
            //  가지고 있는 아이템 유형이 진화석이면,
            if ( item.CheckItemType( EITEM_TYPE.SUMMON_STONE ) )
            {
                if ( item.Qty >= 10 )
                {
                    int needSellPID = item.PID;
                    PlayerMyCharInfo myCardInfo = mng.Card.GetMyCardByPID( needSellPID, true );
                    if ( myCardInfo != null )
                    {
                        Info_Char.Master_Char charMasterRef = myCardInfo.charMasterRef;
                        if ( charMasterRef != null )
                        {
                            int cardEvolutionRecipeQty = mng.Card_Reference.GetEvolutionRecipeQty( charMasterRef.byFirstEvolution );
                            if ( item.Qty >= cardEvolutionRecipeQty )
                            {
                                return true;
                            }
                        }
                    }
                }
            }
        }
        return false;
    }

    // 모든 종류의 HaveList 수집
    public void GatherNormalHaveItemsAll( ref List<HaveItemInfo> out_lstPickItem )
    {
        // Appends every stack to the caller's list without clearing the list first; the other
        // Gather methods also only append.
        foreach ( var item in ItemhaveList )
        {
            out_lstPickItem.Add( item );
        }
    }

	//  아이템 타입 별로 해당되는 아이템만 수집하여 리턴해준다.
	public void GatherHaveItems( ref List<HaveItemInfo> out_lstPickItem, EITEM_TYPE pickItemType )
    {
        foreach ( var item in ItemhaveList )
        {
            if (item.CheckItemType(pickItemType))
            {
                out_lstPickItem.Add( item );
            }
        }
    }

    /// <summary>
    /// Collects stacks of pickType1 with any sub-type, plus stacks of pickType2 whose sub-type is
    /// pickType2Sub.
    /// </summary>
    public void GatherHaveItems( ref List<HaveItemInfo> out_lstPickItem, EITEM_TYPE pickType1, EITEM_TYPE pickType2, EITEMSUB_PIECE_TYPE pickType2Sub )
    {
        sbyte cvtUnpackPickType2Sub = (sbyte)pickType2Sub;

        foreach ( var item in ItemhaveList )
        {
            if ( item.CheckItemType( pickType1 ) || item.CheckItemType( pickType2, cvtUnpackPickType2Sub ) )
            {
                out_lstPickItem.Add( item );
            }
        }
    }

    public void GatherSpellHaveItemsAll( ref List<HaveItemInfo> out_lstPickItem )
    {
        GatherHaveItems( ref out_lstPickItem, EITEM_TYPE.SPELLITEM);
    }

    //  JOB 사용 가능 아이템을 수집한다.
    public void GatherSpellHaveItems( ref List<HaveItemInfo> out_lstPickItem, EITEMSUB_SPELLITEM_TYPE spellItemType )
    {
        EITEM_TYPE mainType = EITEM_TYPE.SPELLITEM;
        sbyte subType = (sbyte)spellItemType;

        foreach ( var item in ItemhaveList )
        {
            if ( item.CheckItemType( mainType, subType ) )
            {
                out_lstPickItem.Add( item );
            }
        }
    }

    public void GatherSpellHaveItems( ref List<HaveItemInfo> out_lstPickItem, EITEMSUB_SPELLITEM_TYPE spellItemType1, EITEMSUB_SPELLITEM_TYPE spellItemType2 )
    {
        EITEM_TYPE mainType = EITEM_TYPE.SPELLITEM;
        sbyte subType1 = (sbyte)spellItemType1;
        sbyte subType2 = (sbyte)spellItemType2;

        foreach (var item in ItemhaveList)
        {
            if (item.CheckItemType(mainType, subType1, subType2))
            {
                out_lstPickItem.Add(item);
            }
        }
    }

    #endregion //class_UserItemInfo
    #region Method
    /// <summary>
    /// Resets both reservation ledgers. Call it before a new series of IsCombineAble_Overlap
    /// checks; otherwise the earlier reservations carry over.
    /// </summary>
    public void Clear_UseItemInfo()
    {
        dicUseItemInfo.Clear();
        dicTempUseItemInfo.Clear();
    }
    /// <summary>
    /// Checks whether this item can be crafted on top of everything already reserved. Only when
    /// every ingredient passes is the working copy written back; on failure it is cleared, which
    /// drops partial reservations, and the committed ledger stays unchanged. E.g. with 4 of a
    /// material owned and 3 reserved, a recipe needing 2 more fails unless that material can itself
    /// be crafted.
    /// </summary>
    public bool IsCombineAble_Overlap( int iPID )		// ret : 현재 까지는 조합 가능한가?
    {
        List<Item_Source> lstItemSource = GetSourceItemList( iPID );
		//임시 중첩 용 리스트 초기화
		dicTempUseItemInfo.Clear();
		// Starting from the committed state lets the check for a second item see what the first
		// item already reserved.
		foreach (var pair in dicUseItemInfo)
		{
			dicTempUseItemInfo.Add(pair.Key, pair.Value);			//	현재상태 복사
		}
		// Uses the merged list, so a PID repeated in the recipe is checked once, for its total.
		for ( int i = 0 ; i < lstItemSource.Count ; ++i )
        {
            int iItemPID = lstItemSource[i].PID;
            int iItemQty = lstItemSource[i].Qty;
            bool bCheckIsRetu = IsArtefactRecipeAndExistItem( iItemPID, iItemQty, true );
            if ( bCheckIsRetu == false )
            {
				dicTempUseItemInfo.Clear();
				return false;		//제료가 부족하다.
            }
        }

		//더해진 정보가 완성정보이다.
		//정보를 미리 틈에 직접 덮어 쓰고 플래그를 리턴한다.
		dicUseItemInfo.Clear();
		foreach (var pair in dicTempUseItemInfo)
		{
			dicUseItemInfo.Add(pair.Key, pair.Value);				//	현재상태 복사
		}

		return true;							//재료 조합가능
    }

	/// <summary>
	/// Writes straight to the committed ledger without any stock check.
	/// </summary>
	public void Add_UseItem(int iItemPID, int iQty)
	{
		if (dicUseItemInfo.ContainsKey(iItemPID))							//사용한 아이템 리스트에 포함된 아이템이면, 더한다.
		{
			dicUseItemInfo[iItemPID] += iQty;
		}
		else
		{																	//사용한 아이템 리스트에 없으면, 등록
			dicUseItemInfo.Add(iItemPID, iQty);
		}
	}

	/// <summary>
	/// Reserves iTempQty in the working ledger when owned stock covers it together with what is
	/// already reserved there. E.g. with 5 owned and 2 reserved, asking for 3 succeeds and leaves 5
	/// reserved, while asking for 4 fails and reserves nothing. Unlike
	/// IsArtefactRecipeAndExistItem, it never falls back to crafting.
	/// </summary>
	public bool Check_UseItem(int iItemPID, int iTempQty)
	{
		int iCheck_Qty = iTempQty;
		if (dicTempUseItemInfo.ContainsKey(iItemPID) == true)				//임시 보관 아이템 리스트에 포함된 아이템이면, 요청한 양에 대해 보관된 수를 더한다.
		{
			iCheck_Qty = dicTempUseItemInfo[iItemPID] + iTempQty;
		}
		int iTableCount = FindHaveItemQty(iItemPID);					// 가지고 있는 아이템 보관수정보 를 가져온다.
		if (iTableCount >= iCheck_Qty)								// 현재 보관중인 갯수가 예상되는 갯수에 미치는 지를 판단
		{
			if (dicTempUseItemInfo.ContainsKey(iItemPID))
			{
				dicTempUseItemInfo[iItemPID] += iTempQty;				//임시 보관 아이템 리스트에 포함된 아이템이면, 수를 더한다.
			}
			else
			{
				dicTempUseItemInfo.Add(iItemPID, iCheck_Qty);			// 아직 없으면, 임시 등록
			}
			return true;											//이번의 수는 가능하다(같은 종류를 더해왔다.)
		}
		return false;
	}

	/// <summary>
	/// Recursive stock check for a quantity of one PID. When owned stock covers the need, counting
	/// what is already reserved when bCheckOverlap is set, it reserves the quantity and succeeds.
	/// Otherwise the shortfall must be crafted: each recipe source is checked recursively, and the
	/// part taken from stock is reserved afterwards. Without bCheckOverlap nothing is reserved, so
	/// each level compares only against direct stock.
	/// </summary>
	bool IsArtefactRecipeAndExistItem( int iRecipePID, int iRecipeQty, bool bCheckOverlap = false )
    {
		int iCheck_RecipePID = iRecipePID;
		int iCheck_RecipeQty = iRecipeQty;
		if ( bCheckOverlap == true )
		{
			if (dicTempUseItemInfo.ContainsKey(iCheck_RecipePID) == true)		//임시 보관 아이템 리스트에 포함된 아이템이면, 요청한 양에 대해 보관된 수를 더한다.
			{
				iCheck_RecipeQty = dicTempUseItemInfo[iCheck_RecipePID] + iRecipeQty;
			}
		}
		int iTableCount = FindHaveItemQty( iRecipePID );		// 가지고 있는 아이템 보관수정보 를 가져온다.
        if (iTableCount >= iCheck_RecipeQty)					// 현재 보관중인 갯수가 예상되는 갯수에 미치는 지를 판단
        {
			if (bCheckOverlap == true)							// 조합과정에서 호출된 경우, 본 리스트에 복사
			{
				if (dicTempUseItemInfo.ContainsKey(iCheck_RecipePID) == true)
				{
					dicTempUseItemInfo[iCheck_RecipePID] += iRecipeQty;			//임시 보관 아이템 리스트에 포함된 아이템이면, 수를 더한다.
				}
				else
				{
					dicTempUseItemInfo.Add(iCheck_RecipePID, iCheck_RecipeQty);
				}
			}
            return true;
        }
        Master_Item outInfo;
        bool bRetu = TryGetItem( iRecipePID, out outInfo );
        if ( bRetu == false )
        {
            return false;
        }
        Master_ItemRecipe masterRecipe = outInfo.GetRecipe();
        if ( masterRecipe == null || masterRecipe.SourceList.Count == 0 )
        {
            return false;
        }
        // iMakeQty is the shortfall, capped at the requested amount, and iOwnedQty is the rest,
        // taken from stock. Traced: need 3, have 1, none reserved gives check 3, make 2, own 1.
        // With 5 already reserved and 2 owned, it gives check 8, make 3, own 0.
        int iMakeQty = Math.Min( iRecipeQty, iCheck_RecipeQty - iTableCount );
        int iOwnedQty = iRecipeQty - iMakeQty;
        foreach ( var item in masterRecipe.SourceList )
        {
			// Each source is checked for item.Qty times the amount to make, e.g. 2 per unit for 3
			// units checks 6. A failure returns at once, but the reservations that earlier sources
			// made stay in the working ledger; IsCombineAble_Overlap clears that ledger on
			// failure.
			bool bArtefactRecipeAndExistItem = IsArtefactRecipeAndExistItem( item.PID, item.Qty * iMakeQty, bCheckOverlap );
            if ( bArtefactRecipeAndExistItem == false )
            {
                return false;
            }
        }
        // The owned part is reserved only after every source has passed, so a failed craft does
        // not also hold the stock that was available.
        if ( bCheckOverlap == true && iOwnedQty > 0 )
        {
            if ( dicTempUseItemInfo.ContainsKey( iCheck_RecipePID ) == true )
            {
                dicTempUseItemInfo[iCheck_RecipePID] += iOwnedQty;
            }
            else
            {
                dicTempUseItemInfo.Add( iCheck_RecipePID, iOwnedQty );
            }
        }

        return true;
    }

    /// <summary>
    /// Turns committed reservations into new HaveItemInfo copies that carry the reserved quantity
    /// and the UID of the real stack; PIDs with no held stack are skipped.
    /// </summary>
    public void GatherEquipUseItem( ref List<HaveItemInfo> out_lstPickItem )
    {
        foreach (var useItem in dicUseItemInfo)
        {
            int iPID = useItem.Key;
            HaveItemInfo info = FindHaveItem(iPID);
            if (info != null)
            {
                HaveItemInfo useItemInfo = new HaveItemInfo( info.nUID, info.masterRef, useItem.Value );
                out_lstPickItem.Add( useItemInfo );
            }
        }
    }

    /// <summary>
    /// Appends the item's stat strings to lstState; an unknown PID leaves the list unchanged.
    /// </summary>
    public void FillItemStatStrings( int iItemPID, ref List<string> lstState )
    {
        Master_Item lstInfo;
        if ( !TryGetItem( iItemPID, out lstInfo ) )
            return;

        lstInfo.iStatValues.AddToStringList( ref lstState );
    }

    #endregion

    #region Sort
    /// <summary>
    /// Sorts in place by CheckTypeForSort; List.Sort is not stable, but the PID tie-break orders
    /// any two stacks with different PIDs.
    /// </summary>
    public void SortHaveItemList()
    {
        ItemhaveList.Sort( ( HaveItemInfo _front, HaveItemInfo _back ) =>
        {
            return _front.CheckTypeForSort( _back );
        } );
    }
    #endregion //class_ItemInfo
    #region UserFrame
    /// <summary>
    /// Scans the whole item table on each call and returns every USR_FRAME row in enumeration
    /// order.
    /// </summary>
    public List<Master_Item> GetUserFrameList()
    {
        List<Master_Item> OutData = new List<Master_Item>();

        foreach ( var data in _dicMasterItem.Values )
        {
            if ( data.CheckItemType( EITEM_TYPE.USR_FRAME ) )
            {
                OutData.Add( data );
            }
        }
        return OutData;
    }
    #endregion
    #region CheckSum
    /// <summary>
    /// Adds up every master item's checksum in dictionary order. The addition wraps on overflow in
    /// default unchecked arithmetic, and any exception stops the loop and returns the sum reached
    /// so far.
    /// </summary>
    public int Get_CheckSum()
    {
        int check = 0;
        int iCheckSum = 0;
        Dictionary<int, Info_Item.Master_Item>.Enumerator Item_e = _dicMasterItem.GetEnumerator();
        try
        {
            while ( Item_e.MoveNext() )
            {
                KeyValuePair<int, Info_Item.Master_Item> Item = ( KeyValuePair<int, Info_Item.Master_Item> )Item_e.Current;

                Info_Item.Master_Item temp = ( Info_Item.Master_Item )Item.Value;
                iCheckSum += temp.Get_CheckSum();
                check++;
            }
        }
        catch ( System.Exception )
        {
        }
        return iCheckSum;
    }

    /// <summary>
    /// Adds each enhance row's PID and stat checksum, with the same wrapping and exception handling
    /// as Get_CheckSum.
    /// </summary>
    public int Get_Artiface_Enhance_Stat_CheckSum()
    {
        int check = 0;
        int iCheckSum = 0;
        Dictionary<int, Info_Item.Master_ArtifactEnhanceStat>.Enumerator ArtifiEnhance = _dicMasterArtifectEnhance.GetEnumerator();
        try
        {
            while ( ArtifiEnhance.MoveNext() )
            {
                KeyValuePair<int, Info_Item.Master_ArtifactEnhanceStat> Item = ( KeyValuePair<int, Info_Item.Master_ArtifactEnhanceStat> )ArtifiEnhance.Current;

                Info_Item.Master_ArtifactEnhanceStat temp = ( Info_Item.Master_ArtifactEnhanceStat )Item.Value;
                iCheckSum += temp.PID;
                iCheckSum += temp.Get_CheckSum();
                check++;
            }
        }
        catch ( System.Exception )
        {
        }
        return iCheckSum;
    }
    #endregion

    #region Network
    /// <summary>
    /// Applies each item in the reply as an absolute quantity, then sorts once at the end. Stacks
    /// not named in the reply keep their values.
    /// </summary>
    public void Recv_Rpy_Inventory(BrivaFen.Rpy_Inventory rpy)
    {
        foreach (BrivaFen.SItem item in rpy.ItemList)
        {
            SetHaveItem(item);
        }

        SortHaveItemList();
    }
	/// <summary>
	/// Only entries with a positive quantity are applied, so this reply adds or raises stacks and
	/// never removes one; each entry's quantity replaces the held quantity.
	/// </summary>
	public void Recv_Rpy_Game_Success( BrivaFen.Rpy_Game_Success rpy )
	{
		if ( rpy.listItem.Count > 0 )
		{
			for ( int i = 0; i < rpy.listItem.Count; ++i )
			{
				if ( rpy.listItem[i].iQty > 0 )
				{
					SetHaveItem( rpy.listItem[i] );
				}
			}
		}
	}
    public void Recv_Rpy_Item_PutOn(BrivaFen.Rpy_Item_PutOn rpy)
    {
        SetHaveItem(rpy.sItem);
    }

    /// <summary>
    /// SetHaveItem returns 0 both for an unknown item and when the reply's quantity equals the held
    /// quantity, so either case logs the warning.
    /// </summary>
    public void Recv_Rpy_Item_PutOn_Auto(BrivaFen.Rpy_Item_PutOn_Auto rpy)
    {
        foreach (BrivaFen.SItem item in rpy.lst_UseItem)
        {
            if (SetHaveItem(item) == 0)
            {
                Debug.LogWarningFormat("Recv_Rpy_Item_PutOn_Auto():: Item Not Have\n");
            }
        }
    }

    /// <summary>
    /// The reply's quantity becomes the stone stack's remaining count; 0 or less removes the stack.
    /// </summary>
    public void Recv_Rpy_Card_Evolution(BrivaFen.Rpy_Card_Evolution rpy)
    {
        RemoveItem_UID(rpy.lSummonStone_UID, rpy.iSummonStone_Qty);
    }
    
    /// <summary>
    /// The crafted stack is set to its reply quantity. Then each material with a positive PID is
    /// set through RemoveItem to the quantity given for it, with 0 or less removing it; materials
    /// are matched by PID, so the first stack of that PID is the one changed.
    /// </summary>
    public void Recv_Rpy_Item_Combine(BrivaFen.Rpy_Item_Combine rpy)
    {
        SetHaveItem(rpy.lItem_UID, rpy.iItem_PID, rpy.iItem_Qty);

        for (int i = 0; i < rpy.lst_ItemSimple.Count; i++)
        {
            int iMatPid = rpy.lst_ItemSimple[i].iItem_PID;
            if (iMatPid > 0)
            {   //  조합 마스터 PID가 유효하면,
                int iMatQty = rpy.lst_ItemSimple[i].iItem_Qty;
                RemoveItem(iMatPid, iMatQty);
            }
        }
    }
    
    /// <summary>
    /// Each entry's quantity becomes the remaining count of that UID's stack.
    /// </summary>
    public void Recv_Rpy_Artifact_Enhance(BrivaFen.Rpy_Artifact_Enhance rpy)
    {
        foreach (BrivaFen.SItem item in rpy.ItemList)
        {
            RemoveItem_UID(item.lUID, item.iQty);
        }
    }

    public void Recv_Rpy_Market_Buy(BrivaFen.Rpy_Market_Buy rpy)
    {
        SetHaveItems(rpy.lstItem);
    }
    public void Recv_Rpy_Item_Sell(long uid, int qty)
    {
        SetHaveItem(uid, 0, qty);
    }
    /// <summary>
    /// Builds one result per drop entry, in reply order. Each reward records the stack and
    /// SetHaveItem's change, so an item held at 5 and reported at 8 records 3. An entry for a UID
    /// not held that adds nothing is left out, while a stack whose quantity did not change is kept
    /// with 0.
    /// </summary>
    public List<Item_ClearTicketResult> Recv_Rpy_ClearTicket(ref BrivaFen.Rpy_ClearTicket rpy)
    {
        List<Item_ClearTicketResult> lstResult = new List<Item_ClearTicketResult>();
        foreach ( var listDropItem in rpy.listDrop_Item )
        {
            Item_ClearTicketResult reward = new Item_ClearTicketResult();
            foreach ( var rewardItem in listDropItem.listReward_Item )
            {
                HaveItemInfo outItem;
                int realQty = SetHaveItem( rewardItem, out outItem );
                if ( outItem != null )
                {
                    reward.lstReward.Add( new Item_ClearTicketReward( outItem, realQty ) );
                }
            }
            lstResult.Add( reward );
        }
        return lstResult;
    }
    #endregion
}
