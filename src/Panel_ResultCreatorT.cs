/*
 * Returns the prefab's existing component of type T, adding one when the prefab lacks it.
 */
using UnityEngine;

public class Panel_ResultCreatorT<T> : Panel_ResultCreator where T : Panel_Result
{
	public Panel_ResultCreatorT(string filename)
		: base(filename)
	{
	}

	protected override Panel_Result getResultPanel(GameObject goPanel)
	{
		T val = goPanel.GetComponent<T>();
		if (null == val)
		{
			val = goPanel.AddComponent<T>();
		}
		return val;
	}
}
