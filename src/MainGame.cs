/*
 * Singleton game loop driven by AppMain. OnStart stores the host GameObject and AppMain component,
 * then starts time control and the client session. Update ticks the asset, game, session,
 * animation-script and model-effect managers in a fixed order each frame. Any exception is passed
 * to ExceptionProcessor and logged, so it does not propagate to AppMain. Application quit is
 * relayed to the CallbackOnQuit delegate.
 */
using System;
using UnityEngine;

public class MainGame : Singleton<MainGame>
{
    public delegate void CallbackApplicationQuit();

    /// <summary>
    /// Null until a caller assigns it; assigning with = replaces any earlier handler.
    /// </summary>
    public CallbackApplicationQuit CallbackOnQuit;

    public GameObject MainObject { get; private set; }

    public AppMain MainScript { get; private set; }

    public void OnStart(GameObject p_mainObj, AppMain p_main)
    {
        MainObject = p_mainObj;
        MainScript = p_main;

        // Time control is initialized before the client session starts.
        TimeControl.Instance.InitializeTimecontrol(); 
        ClientSession.Instance.Start();
    }

    public void Update()
    {

        try
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                
            }

            // An exception in one manager skips the managers after it for this frame only.
            AssetManager.Instance.Update();
            GameManager.Instance.Update();
            ClientSession.Instance.Update();
            AniScriptManager.Instance.OnUpdate();
            ModelAnimEffManager.Instance.Update();
        }
        catch (Exception e)
        {
            this.ExceptionProcessor(e);
        }
        
    }


    private void OnExitCallBack(bool ok)
    {
        if (ok)
        {
            
            Application.Quit();
        }
    }
    public void OnApplicationQuit()
    {
        if (CallbackOnQuit != null)
        {
            CallbackOnQuit();
        }
    }

    public void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            
        }
    }


    /// <summary>
    /// The log line reads "[Application Update] ", then the message, a space and the stack trace;
    /// subclasses may override this.
    /// </summary>
    protected virtual void ExceptionProcessor(Exception e)
    {
        Debug.LogError("[Application Update] " + e.Message + " " + e.StackTrace);
    }

    protected virtual void LateExceptionProcessor(Exception e)
    {
        Debug.LogError("[Application LateUpdate] " + e.Message + " " + e.StackTrace);
    }

    protected virtual void FixedExceptionProcessor(Exception e)
    {
        Debug.LogError("[Application FixedUpdate] " + e.Message + " " + e.StackTrace);
    }

    protected virtual void GUIExceptionProcessor(Exception e)
    {
        Debug.LogError("[Application OnGUI] " + e.Message + " " + e.StackTrace);
    }
}
