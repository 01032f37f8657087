// Stand-in for the in-house store billing service (ML.InAppBilling.IABManager): answers unpaid (shop not ready, every purchase refused) unless a test sets TestPaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ML.InAppBilling
{
	public class IABManager : MonoBehaviour
	{
		// Set only by tests: the store is ready and purchases go through.
		public static bool TestPaid;

		// Raised (when TestPaid) with the slot and developer payload of a purchase that went through.
		public static Action<byte, string> OnPurchased;

		static IABManager s_Instance;

		public readonly List<int> consumedProductPIDs = new List<int>();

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
		}

		public bool GetShopReady()
		{
			return TestPaid;
		}

		// No store prices here: the caller shows its own text.
		public string GetPriceInfo(int slotIndex)
		{
			return string.Empty;
		}

		public void PurchaseProduct(byte slotIndex, string developerPayload)
		{
			if (!TestPaid)
			{
				Debug.Log("[IABManager] purchase refused: slot " + slotIndex);
				return;
			}
			if (OnPurchased != null)
			{
				OnPurchased(slotIndex, developerPayload);
			}
		}

		public void ConsumeProductFormPID(int productPID)
		{
			consumedProductPIDs.Add(productPID);
		}
	}
}
