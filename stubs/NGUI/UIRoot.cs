// Stand-in for NGUI's UIRoot and UICamera (plain .NET, no input: scale and selection state only).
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
}
