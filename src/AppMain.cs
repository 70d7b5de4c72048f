/*
 * Unity entry-point component that survives scene loads and publishes itself through a static
 * accessor. Awake keeps the screen awake and caps the frame rate; Start initializes MainGame, the
 * timer manager and language data, sets the bundle-mode flags and then starts AppFacade. Each
 * frame it ticks MainGame and TimerManager inside one try block. It forwards quit and pause events
 * to MainGame and offers coroutine helpers for async level loads and delayed callbacks.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using ProtoBuf;


[ Serializable ]
public class AppMain : MonoBehaviour
{
    public bool m_bIsShowLog = false;

    public int SendCount = 0;
    public int AdjustCount = 0;
    /// <summary>
    /// Assigned in Awake, so Singleton is null before the first Awake runs, and a later AppMain
    /// would replace it.
    /// </summary>
    private static AppMain sInstance = null;
    public static AppMain Singleton { get { return sInstance; } }

    private void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
 
        Application.targetFrameRate = 30;


        DontDestroyOnLoad(this.gameObject);
        sInstance = this;
    }

    private void Start()
    {
        float targetaspect = 1.7777778f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        float scaleheight = windowaspect / targetaspect;



       
        // MainGame receives this GameObject and component before the timers and data load, and
        // keeps them as MainObject and MainScript.
        MainGame.Instance.OnStart(this.gameObject, this);
        TimerManager.Instance.Init();
        DataManager.Instance.LoadLanguageData();

        // These three flags are assigned before AppFacade.Instance.StartUp is called.
        ResourceManager.isUseBundle = true;
        LuaFramework.AppConst.LuaBundleMode = true;
        GlobalVariable.isResourcePath = false;
        AppFacade.Instance.StartUp();
        
	}

    void OnEnable()
    {
        // Subscribing here and removing in OnDisable keeps HandleLog registered only while the
        // component is enabled.
        Application.logMessageReceived += HandleLog;
    }

    void OnDisable()
    {
        Application.logMessageReceived -= HandleLog;
    }

    void HandleLog(string logString, string stackTrace, LogType type)
    {
    }

    private void OnDestroy()
    {
    }

    private void OnLevelWasLoaded(int level)
    {
        if (GameManager.Instance.CurScene != null)
        {
            GameManager.Instance.CurScene.OnLevelLoadEnd(level);
        }
    }

    public void LoadLevelAsync(string name)
    {
        StartCoroutine(LoadLevelAsynchroniusly(name));
    }

    IEnumerator LoadLevelAsynchroniusly(string name)
    {
        // Loading begins as soon as this call returns; the yield below only keeps the coroutine
        // alive while a load is in progress.
        AsyncOperation async = Application.LoadLevelAsync(name);

        // avoid unity3d warning: Level is loading, can't load new level
        if (Application.isLoadingLevel)
        {
            yield return async;
        }
    }

    private void Update()
    {
        try{
            // If this throws, TimerManager.OnUpdate is skipped for this frame; the exception is
            // logged and both run again next frame.
            MainGame.Instance.Update();

            TimerManager.Instance.OnUpdate();
        }
        catch (Exception ex)
        {
            Debug.LogException(ex);
        }
    }

    private void OnApplicationQuit()
    {
        MainGame.Instance.OnApplicationQuit();
    }

    private void OnApplicationPause(bool pause)
    {
        MainGame.Instance.OnApplicationPause(pause);
    }

	///<summary>
	/// 延时timeSecond秒后执行callback
	///</summary>
	public void Invoketmp(System.Action callback, float timeSecond)
	{
		StartCoroutine(Invoke_Impl(callback, timeSecond));
	}

	IEnumerator Invoke_Impl(System.Action callback, float timeSecond)
	{
		// If this GameObject is deactivated or destroyed before the wait ends, the coroutine stops
		// and callback never runs.
		yield return new WaitForSeconds(timeSecond);
		callback();
	}

}
