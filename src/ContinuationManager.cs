/*
 * Runs WWW requests as coroutines on this singleton. Add records a Job and starts its coroutine,
 * which waits for the request and logs any error. It then passes the response text to the
 * callback, disposes the request and removes the job.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// www 같은 애들이 IEnumerator로 처리 하기 때문에 따로 생성되게 만들어줌,
/// </summary>
public class ContinuationManager : MonoSingleton<ContinuationManager>
{
    private List<Job> jobs = new List<Job>();

    public delegate void Completed(string www);

    public ContinuationManager()
    {
    }

    protected override void OnDestroy()
    {
        Util.ListDeleteAll (jobs); 
        base.OnDestroy();
    }

    public void Add(WWW DownLoad, Completed _completed) 
    {
        jobs.Add(new Job(DownLoad, _completed));
        // The newly added job is the last element, so its coroutine is the one started.
        StartCoroutine(jobs[jobs.Count - 1].UpdateJob(jobs));
    }

    private class Job
    {
        public WWW www;
        public Completed completed;

        public Job(WWW DownLoad, Completed _completed)
        {
            www = DownLoad;
            completed = _completed;
        }
        
        public IEnumerator UpdateJob(List<Job> lstJobs)
        {
            yield return www;

            if (string.IsNullOrEmpty(www.error) != true)
            {
                Debug.LogError("WWW failed: " + www.error);
            }
            
            if (www.isDone)
            {
                // The callback runs even after an error, with whatever text the request returned,
                // and before Dispose so the text is still readable.
                completed(www.text);

                int iIndex = lstJobs.FindIndex(_target => _target == this);
                www.Dispose();
                lstJobs.RemoveAt(iIndex);

                MonoSingleton<ContinuationManager>.instance.StopCoroutine(UpdateJob(lstJobs));
            }
        }
    }

}
