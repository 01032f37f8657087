/*
 * Sets renderer sorting orders down a transform hierarchy so that they sit relative to the nearest
 * enclosing UIPanel. On Start, the component reads that panel's sortingOrder as a base. It adds
 * its own serialized offset and a runtime value, and writes the sum to every Renderer beneath it.
 * The recursive walk stops at child UIPanels and also sets the order on NcAttachPrefab children.
 * Nested AdjustSortingOrder children receive only the runtime value, so each one recomputes its
 * order from its own base and offset.
 */
using UnityEngine;

public class AdjustSortingOrder : CachingMonoBehaviour
{
	[SerializeField] private int _sortingOrder;

	int _baseSortingOrder; // 주어진 상황에 맞게 결정됨.
	int _runtimeSortingOrder; // 런타임 변경 값.
	/// <summary>
	/// Sum of base, offset and runtime order, recomputed on every apply.
	/// </summary>
	int _currSortingOrder;


	private void Start()
	{
		UIPanel uiPanel = FindAffectedPanel( cachingTR );
		// When no panel is found on this object or any ancestor, the base stays 0, so only the
		// offset and the runtime value count.
		if( uiPanel != null )
		{
			_baseSortingOrder = uiPanel.sortingOrder;
		}

		applySortingOrder();
	}


	/// <summary>
	/// Checks tr itself first and then each parent in turn, returning the first UIPanel found; it
	/// returns null for a null tr or when no ancestor has a panel.
	/// </summary>
	public static UIPanel FindAffectedPanel( Transform tr )
	{
		UIPanel uiPanel = null;
		if( tr != null )
		{
			uiPanel = tr.GetComponent<UIPanel>();

			if(uiPanel == null && tr.parent != null)
			{
				uiPanel = FindAffectedPanel(tr.parent);
			}
		}

		return uiPanel;
	}


	/// <summary>
	/// The same value is used as the renderer order and as the runtime order passed to nested
	/// components. For example, SetSortingOrder(tr, 5) gives plain renderers 5, and a nested
	/// component with base 10 and offset 2 ends up at 17.
	/// </summary>
	public static void SetSortingOrder( Transform tr, int nSortOrder )
	{
		applySortingOrder( tr, nSortOrder, nSortOrder );
	}


	private static void applySortingOrder( Transform tr, int nCurrOrder, int nRuntimeOrder )
	{
        Renderer r = tr.GetComponent<Renderer>();

		if(r != null)
		{
			r.sortingOrder = nCurrOrder;
		}

		int cntChild = tr.childCount;
		for( int i = 0; i < cntChild; ++i )
		{
			Transform tr_child = tr.GetChild(i);

            AdjustSortingOrder adjustSortingOrder = tr_child.GetComponent<AdjustSortingOrder>();
			if( adjustSortingOrder != null )
			{
				// The nested component's subtree is not walked here; it takes the runtime part
				// only and applies its own base plus offset plus runtime.
				adjustSortingOrder.ChangeSortingOrder(nRuntimeOrder);
			}
			else
			{
				// A child panel keeps its own sorting, so its whole subtree is skipped.
				if( tr_child.GetComponent<UIPanel>() != null )
					continue;

                NcAttachPrefab attachPrefab = tr_child.GetComponent<NcAttachPrefab>();
                if (attachPrefab != null) {
                    // This assigns the value, so repeated calls keep it at the current order.
                    attachPrefab.m_iRendererSortOrder = nCurrOrder;
                }

				applySortingOrder(tr_child, nCurrOrder, nRuntimeOrder);
			}
		}
	}


	public void ChangeSortingOrder( int nSortOrder )
	{
		_runtimeSortingOrder= nSortOrder;
		applySortingOrder();
	}


	private void applySortingOrder()
	{
		// Example: panel order 10, serialized offset 3 and runtime 2 give 15 for the renderers
		// under this object.
		_currSortingOrder = _baseSortingOrder + _sortingOrder + _runtimeSortingOrder;
		applySortingOrder(cachingTR, _currSortingOrder, _runtimeSortingOrder);
	}

}
