// Stand-in for the in-house store billing service (ML.InAppBilling.IABManager): the store is ready and knows each product
// slot the game lists (asks a price of), but answers every purchase unpaid (refused) unless a test sets TestPaid. Each call
// the game makes is logged in one line with its values.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ML.InAppBilling
{
	public class IABManager : MonoBehaviour
	{
		// Set only by tests: purchases go through.
		public static bool TestPaid;

		// Raised (when TestPaid) with the slot and developer payload of a purchase that went through.
		public static Action<byte, string> OnPurchased;

		static IABManager s_Instance;

		public readonly List<int> consumedProductPIDs = new List<int>();

		// The product slots the game has listed (asked a price of).
		public readonly List<int> knownSlots = new List<int>();

		// The live one, or a new one on its own GameObject.
		public static IABManager instance
		{
			get
			{
				if (s_Instance == null)
				{
					s_Instance = FindObjectOfType<IABManager>();
				}
				if (s_Instance == null)
				{
					GameObject go = new GameObject("IABManager");
					DontDestroyOnLoad(go);
					s_Instance = go.AddComponent<IABManager>();
				}
				return s_Instance;
			}
		}

		protected virtual void Awake()
		{
			if (s_Instance == null)
			{
				s_Instance = this;
			}
		}

		public void Init()
		{
			Debug.Log("[IABManager] Init");
		}

		public bool GetShopReady()
		{
			Debug.Log("[IABManager] GetShopReady -> true");
			return true;
		}

		// The store learns the slot; it has no price of its own, so the caller shows its own text.
		public string GetPriceInfo(int slotIndex)
		{
			if (!knownSlots.Contains(slotIndex))
			{
				knownSlots.Add(slotIndex);
			}
			Debug.Log("[IABManager] GetPriceInfo slot=" + slotIndex + " -> \"\"");
			return string.Empty;
		}

		public void PurchaseProduct(byte slotIndex, string developerPayload)
		{
			bool known = knownSlots.Contains(slotIndex);
			Debug.Log("[IABManager] PurchaseProduct slot=" + slotIndex + " payload=" + developerPayload + " -> "
				+ (!known ? "refused (unknown product)" : TestPaid ? "paid" : "refused (unpaid)"));
			if (known && TestPaid && OnPurchased != null)
			{
				OnPurchased(slotIndex, developerPayload);
			}
		}

		public void ConsumeProductFormPID(int productPID)
		{
			Debug.Log("[IABManager] ConsumeProductFormPID pid=" + productPID);
			consumedProductPIDs.Add(productPID);
		}
	}
}
