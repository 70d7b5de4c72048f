// Stand-in for EasyTouch's EasyTouch component (plain .NET, no input: NGUI settings state only).
using System;
using System.Collections.Generic;
using UnityEngine;

public class EasyTouch : MonoBehaviour
{
    private static EasyTouch current;

    public bool enabledNGuiMode;
    public List<Camera> nGUICameras = new List<Camera>();
    public LayerMask nGUILayers;

    public static EasyTouch instance
    {
        get
        {
            if (current == null)
            {
                current = new GameObject("EasyTouch").AddComponent<EasyTouch>();
            }
            return current;
        }
    }

    private void Awake()
    {
        current = this;
    }
}
