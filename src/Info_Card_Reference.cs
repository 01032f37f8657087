/*
 * Serves card enhancement and evolution lookups. Data_Init loads the enhance recipe table, keyed
 * by recipe PID, and builds a fixed five-tier evolution cost table. Enhance queries go through
 * TryGetEnhanceRecipe. A recipe holds one Enhance_Source of item-PID slots per enhance level, so
 * an enhance level is used directly as an array index. Evolution queries index the tier table by
 * evolution step and return 0 past its end.
 */
using UnityEngine;
using System.Collections.Generic;
using System;		//Types

public class Info_Card_Reference : InfoType
{
	#region Must_Have
	public Info_Card_Reference()
	{
	}

	/// <summary>
	/// Both tables are filled here; before this runs, the recipe dictionary starts empty, so every
	/// recipe query misses.
	/// </summary>
	public override void Data_Init ()
	{
		Load_Enhance_Recipe_Table();
		SetEvolutionData();
	}
	public override void Data_Release ()
	{
		Util.DicDeleteAll(ref Enhance_RecipeList);
		Evolution_QtyList = null;
	}
	#endregion

	#region Load Enhance_Recipe
	//ResourceDB
	private const string c_EnhanceRecipeTable = "Enhance_Recipe_Table";
	private Dictionary<int, Master_Enhance_Recipe> Enhance_RecipeList = new Dictionary<int, Master_Enhance_Recipe>();
	private void Load_Enhance_Recipe_Table()
	{
		string path = c_EnhanceRecipeTable;
		Enhance_RecipeList = LoadFile<Dictionary<int, Master_Enhance_Recipe>>(path);
	}
	#endregion

	#region Load Evolution
	Master_Evolution_Qty[] Evolution_QtyList = new Master_Evolution_Qty[5];
	private void SetEvolutionData()
	{
		// Entry i is the item count and gold needed to move up from evolution step i; for example,
		// step 1 needs 20 items and 35000 gold.
		Evolution_QtyList = new Master_Evolution_Qty[] {
			new Master_Evolution_Qty(10 ,1000),
			new Master_Evolution_Qty(20, 35000),
			new Master_Evolution_Qty(50, 120000),
			new Master_Evolution_Qty(100, 300000),
			new Master_Evolution_Qty(150, 800000)
		};
	}
	#endregion



	#region NotConstInfo
	public bool TryGetEnhanceRecipe(int iRecipePID, out Master_Enhance_Recipe cRecipe)
	{
		return Enhance_RecipeList.TryGetValue(iRecipePID, out cRecipe);
	}

	/// <summary>
	/// Returns null when the recipe PID is unknown or the level is at or past the recipe's level
	/// count, so callers must null-check the result.
	/// </summary>
	public Enhance_Source GetCharEnhanceRecipe(int iRecipePID, byte byEnhanceLevel)
	{
		Enhance_Source enhance_Source = null;
		Master_Enhance_Recipe cTableInfo;
		if (TryGetEnhanceRecipe(iRecipePID, out cTableInfo))
		{
			if (byEnhanceLevel < cTableInfo.Source_Items.Length)
				enhance_Source = cTableInfo.Source_Items[byEnhanceLevel];
		}
		return enhance_Source;
	}

	/// <summary>
	/// Collects the slot PIDs of every level below byEnhanceLevel, level by level in slot order.
	/// For example, level 2 adds the slots of levels 0 and 1. An unknown recipe yields an empty
	/// list.
	/// </summary>
	public List<int> Get_Artifact_Item_List(int iRecipePID, byte byEnhanceLevel)
	{
		List<int> lstItemRecipe = new List<int>();

		Master_Enhance_Recipe cTableInfo;
		if (TryGetEnhanceRecipe(iRecipePID, out cTableInfo))
			cTableInfo.FillRecipeItemAll(byEnhanceLevel, ref lstItemRecipe);

		return lstItemRecipe;
	}

	/// <summary>
	/// Scans enhance levels 0 to 9 and adds one entry for each level whose source holds iItemPID in
	/// any slot. An item appearing twice in one level is still added once. Levels the recipe lacks
	/// are skipped.
	/// </summary>
	public void FillEquipEnableCharList(int iCharPID, int iRecipePID, int iItemPID, ref List<UI_Inventory_DetailInfo_Item.SEquip_Card> lstEquipCharList)
	{
		for (byte i = 0; i < 10; i++)
		{
			Enhance_Source cSource = GetCharEnhanceRecipe(iRecipePID, i);
			if (cSource == null)
				continue;
			for (int s = 0; s < cSource.Length; s++)
			{
				if (cSource[s] == iItemPID)
				{
					lstEquipCharList.Add(new UI_Inventory_DetailInfo_Item.SEquip_Card() {
						byEnhance = i, iPID = iCharPID
					});
					break;
				}
			}
		}
	}
	#region Evolution
	/// <summary>
	/// Sums the per-step quantities of all steps below byEvolution; for byEvolution 3 this is 10 +
	/// 20 + 50 = 80, and steps past the table add 0.
	/// </summary>
	public int GetEvolutionRecipeQty(byte byEvolution)
	{
		int iQty = 0;
		for (byte i = 0; i < byEvolution; i++)
			iQty += GetEvolutionNeedQty(i);
		return iQty;
	}
	public int GetEvolutionNeedQty(byte byEvolution)
	{
		int idx = byEvolution;
		return idx < Evolution_QtyList.Length ? Evolution_QtyList[idx].Qty : 0;
	}
	public int GetEvolutionNeedGold(byte byEvolution)
	{
		int idx = byEvolution;
		return idx < Evolution_QtyList.Length ? Evolution_QtyList[idx].Gold : 0;
	}
	#endregion
	#endregion

	#region DefineValue
	[System.Serializable]
	public class Enhance_Source
	{
		private readonly int[] ItemPIDs = null;

		public Enhance_Source()
		{
			ItemPIDs = new int[6];
		}

		public int Length { get { return ItemPIDs == null ? 0 : ItemPIDs.Length; } }
		public int this[int index]
		{
			// An index at or past the end reads as 0 instead of throwing.
			get { return ItemPIDs == null || index >= ItemPIDs.Length ? 0 : ItemPIDs[index]; }
		}

		public void FillRecipeItemAll(ref List<int> lstItemRecipe)
		{
			if (ItemPIDs == null)
				return;

			int iMax = Length;
			for (int i = 0; i < iMax; i++)
				lstItemRecipe.Add(ItemPIDs[i]);
		}
		/// <summary>
		/// Returns the first slot index holding pid, or -1 when no slot matches or the slots are
		/// absent.
		/// </summary>
		public int GetRecipeItemSlotIndex(int pid)
		{
			int result = -1;
			if (ItemPIDs != null)
			{
				int iMax = Length;
				for (int i = 0; i < iMax; i++)
				{
					if (pid == ItemPIDs[i])
					{
						result = i;
						break;
					}
				}
			}
			return result;
		}
		public bool IsArtifactSlotItemPiece(int pid)
		{
			bool bResult = false;
			Info_Item pItemInfo = MonoSingleton<Info_Manager>.instance.Item;
			int iMax = Length;
			for (int i = 0; i < iMax; i++)
			{
				// Only slots holding a positive PID are checked as piece slots for pid.
				if (ItemPIDs[i] > 0 && pItemInfo.CheckItemPiece(pid, ItemPIDs[i]))
				{
					bResult = true;
					break;
				}
			}
			return bResult;
		}
	}
	[System.Serializable]
	public class Master_Enhance_Recipe
	{
		public readonly Enhance_Source[] Source_Items = null;

		public Master_Enhance_Recipe()
		{
		}

		public Enhance_Source this[int index]
		{
			get { return Source_Items == null || index >= Source_Items.Length ? null : Source_Items[index]; }
		}

		/// <summary>
		/// The level is clamped to the recipe's level count, so asking beyond the last level
		/// returns the items of every level.
		/// </summary>
		public void FillRecipeItemAll(byte byEnhanceLevel, ref List<int> lstItemRecipe)
		{
			int iMax = Mathf.Min((int)byEnhanceLevel, Source_Items.Length);
			for (int i = 0; i < iMax; i++)
				Source_Items[i].FillRecipeItemAll(ref lstItemRecipe);
		}
	}

	/// <summary>
	/// 진화에 필요한 아이템 수와 골드양
	/// </summary>
	public class Master_Evolution_Qty
	{
		public readonly int Qty;
		public readonly int Gold;

		public Master_Evolution_Qty(int qty, int gold)
		{
			Qty = qty;
			Gold = gold;
		}
	}
	#endregion
}
