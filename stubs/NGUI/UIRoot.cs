// Stand-in for NGUI's UIRoot and UICamera (plain .NET, no input: scale and selection state; Notify delivers an event to an object).
using System;
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    private float mPixelSizeAdjustment = 1f;

    public float pixelSizeAdjustment
    {
        get { return mPixelSizeAdjustment; }
        set { mPixelSizeAdjustment = value; }
    }
}

public class UICamera : MonoBehaviour
{
    public static bool isUISelected { get; set; }

    // Sends an NGUI event (OnClick, OnPress ...) to the scripts on the object, as a touch on it would.
    public static void Notify(GameObject go, string funcName, object obj)
    {
        if (go == null || !go.activeInHierarchy)
        {
            return;
        }
        foreach (MonoBehaviour behaviour in go.GetComponents<MonoBehaviour>())
        {
            if (obj == null)
            {
                EngineLoop.CallMessage(behaviour, funcName);
            }
            else
            {
                EngineLoop.CallMessage(behaviour, funcName, obj);
            }
        }
    }
}
