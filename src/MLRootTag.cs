/*
 * Root tag that hands out an MLTempTag for the child at a given index, adding the component when
 * it is absent. If a UIScrollPanel sits on the same object, the index is resolved through the
 * panel's GetScrollCell instead of the transform's children. An unresolved index logs an error and
 * returns null.
 */
using UnityEngine;

[ExecuteInEditMode]
public class MLRootTag : MLObjectTag 
{
	public MLTempTag GetLowObject(int iIndex)
	{
		if(false == IsScrollPanel())
        {
			// Indices at or beyond childCount fall through to the error log below.
			if(cachingTR.childCount > iIndex) {
				Transform temp = cachingTR.GetChild(iIndex);
	   
		        if(null != temp.GetComponent<MLTempTag>()) {
					return temp.GetComponent<MLTempTag>();
		        }
		        else {
					return temp.gameObject.AddComponent<MLTempTag>();
		        }
			}
			
			Debug.LogError(string.Format("MLRootTag Error : do not have this index child. index {0}", iIndex));	
			return null;
		}
		else {
			UIScrollPanel scrollPanel = cachingTR.GetComponent<UIScrollPanel>();
			UIScrollCell cell = scrollPanel.GetScrollCell(iIndex);

			if(null != cell) {
				if(null != cell.GetComponent<MLTempTag>()) {
					return cell.GetComponent<MLTempTag>();
				}
				
				return cell.gameObject.AddComponent<MLTempTag>();		
			}
			
			Debug.LogError(string.Format("MLRootTag Error : do not have this index child. index {0}", iIndex));	
			return null;
		}
    }
	
	private bool IsScrollPanel()
	{
		UIScrollPanel scrollPanel = cachingTR.GetComponent<UIScrollPanel>();
		return null != scrollPanel;
	}
}
