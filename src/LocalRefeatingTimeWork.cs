/*
 * Runs a set of callbacks once per second on a coroutine owned by a supplied MonoBehaviour. Each
 * callback is a dictionary key whose value is an optional TimeWork. Every pass ticks that work
 * with PlayWork and then calls the key with the work, or with null. Removals requested through
 * StopWork are queued and applied only after the pass, so a callback can stop itself without
 * changing the dictionary while it is being enumerated.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class LocalRefeatingTimeWork
{
    #region MemberVariables
    /// <summary>
    /// Seconds between passes. WaitForSeconds uses scaled time, so the interval stretches when
    /// Time.timeScale is below one.
    /// </summary>
    private const float fDuraion = 1f;
    private Dictionary<TimeWork.AtTimeMethod, TimeWork> dicUsedWork;
    private List<TimeWork.AtTimeMethod> lstStopWork;
    private MonoBehaviour monoMain;
    private bool bOnRefeating;
    private Coroutine coRefeat;
    #endregion // MemberVariables

    #region Method_Public
    public LocalRefeatingTimeWork(MonoBehaviour mono)
    {
        monoMain = mono;
        dicUsedWork = new Dictionary<TimeWork.AtTimeMethod, TimeWork>();
        lstStopWork = new List<TimeWork.AtTimeMethod>();
    }

    public void Dispose()
    {
        foreach (var item in dicUsedWork)
        {
            if (item.Value != null)
            {
                item.Value.Dispose();
            }
        }
		
        Util.DicDeleteAll(ref dicUsedWork);
    }

    /// <summary>
    /// Registering a callback that is already present replaces its work instead of throwing. A null
    /// work still leaves the callback running each pass, and it receives null.
    /// </summary>
    public void InsertWork(TimeWork.AtTimeMethod refeatMethod, TimeWork work = null)
    {
        if (dicUsedWork.ContainsKey(refeatMethod))
        {
            dicUsedWork[refeatMethod] = work;
        }
        else
        {
            dicUsedWork.Add(refeatMethod, work);
        }
    }
    public bool RemoveWork(TimeWork.AtTimeMethod refeatMethod)
    {
        if (dicUsedWork.ContainsKey(refeatMethod))
        {
            dicUsedWork.Remove(refeatMethod);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns false if the callback is already queued. A callback stopped from inside a pass is
    /// removed at the end of that pass; otherwise it runs once more in the next pass before
    /// removal.
    /// </summary>
    public bool StopWork(TimeWork.AtTimeMethod refeatMethod)
    {
        if (lstStopWork.Contains(refeatMethod) == false)
        {
            lstStopWork.Add(refeatMethod);
            return true;
        }

        return false;
    }

    public void OnRefeating()
    {
        // The flag guard keeps repeated calls from starting a second loop.
        if (bOnRefeating == false)
        {
            bOnRefeating = true;
            coRefeat = monoMain.StartCoroutine(RefeatWork());
        }

    }

    public void OffRefeating()
    {
        bOnRefeating = false;
        // Stop the running coroutine through its handle so a later OnRefeating starts only one loop.
        if (coRefeat != null)
        {
            monoMain.StopCoroutine(coRefeat);
            coRefeat = null;
        }
    }
    #endregion // Method_Public

    #region Method_Private
    private IEnumerator RefeatWork()
    {
        while (bOnRefeating)
        {
            var itr = dicUsedWork.GetEnumerator();
            while (itr.MoveNext())
            {
                // PlayWork runs before the callback, so the callback sees the time already
                // advanced for this pass.
                if (itr.Current.Value != null)
                {
                    itr.Current.Value.PlayWork();
                }
                itr.Current.Key(itr.Current.Value);
            }

            // Removing here rather than inside the loop above avoids modifying the dictionary
            // during enumeration, which would throw.
            if (lstStopWork.Count > 0)
            {
                var itr_lst = lstStopWork.GetEnumerator();
                while (itr_lst.MoveNext())
                {
                    RemoveWork(itr_lst.Current);
                }

                lstStopWork.Clear();
            }

            yield return new WaitForSeconds(fDuraion);
        }

    }

    public bool IsOnRefeating()
    {
        return bOnRefeating;
    }
    #endregion // Method_Private
}
