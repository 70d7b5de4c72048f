/*
 * Gives the animation editor one scene component, found or created on first access to Singleton,
 * that ticks TimerManager and then AniScriptManager every frame and can run a callback after a
 * delay through a coroutine.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class AniEditScript : MonoBehaviour
{
    static AniEditScript sInstance = null;
    public static AniEditScript Singleton
    {
        get
        {
            if (sInstance == null)
            {
                sInstance = FindObjectOfType<AniEditScript>();
                if (sInstance == null)
                    sInstance = new GameObject("AniEditScript").AddComponent<AniEditScript>();

                return sInstance;
            }
            return sInstance;
        }
    }

    public void Invoketmp(Action callback, float timeSecond)
    {
        StartCoroutine(Invoke_Impl(callback, timeSecond));
    }

    IEnumerator Invoke_Impl(Action callback, float timeSecond)
    {
        // WaitForSeconds counts scaled time, so the callback comes later when Time.timeScale is
        // below 1.
        yield return new WaitForSeconds(timeSecond);

        callback();
    }


    // Use this for initialization
    void Start()
    {
        TimerManager.Instance.Init();

        sInstance = this;
    }

    // Update is called once per frame
    void Update()
    {
        TimerManager.Instance.OnUpdate();

        AniScriptManager.Instance.OnUpdate();
    }
    public void InvokeTmp()
    {
    }
}
