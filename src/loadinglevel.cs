/*
 * Waits a fixed time, then loads the scene named in world.newlevel in the background at low
 * priority, printing progress each frame until the load is done.
 */
using System;
using System.Collections;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class loadinglevel : MonoBehaviour
{
    public loadinglevel()
    {
    }

    public virtual IEnumerator Start()
    {
        UnityEngine.Application.backgroundLoadingPriority = UnityEngine.ThreadPriority.Low;
        UnityEngine.MonoBehaviour.print("Loading...");
        yield return new UnityEngine.WaitForSeconds(7f);
        // The coroutine is started but not yielded on, so "Loading complete" prints as soon as the
        // load begins, not when it ends.
        StartCoroutine_Auto(LoadLevelWithProgress());
        UnityEngine.MonoBehaviour.print("Loading complete");
    }

    public virtual IEnumerator LoadLevelWithProgress()
    {
        UnityEngine.AsyncOperation async = UnityEngine.Application.LoadLevelAsync(world.newlevel);
        while (!async.isDone)
        {
            // progress is a fraction from 0 to 1, not a percentage.
            UnityEngine.MonoBehaviour.print(RuntimeServices.op_Addition("%: ", async.progress.ToString()));
            yield return null;
        }
    }
}
