// Stand-in for NGUI's UIPanel and UIDrawCall.Clipping (plain .NET, no rendering: depth and clipping state only).
using System;
using UnityEngine;

public class UIPanel : UIRect
{
    private UIDrawCall.Clipping mClipping = UIDrawCall.Clipping.None;
    private Vector4 mClipRange = Vector4.zero;
    private int mDepth;

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    public UIDrawCall.Clipping clipping
    {
        get { return mClipping; }
        set { mClipping = value; }
    }

    public Vector4 clipRange
    {
        get { return mClipRange; }
        set { mClipRange = value; }
    }

    public Vector4 finalClipRegion
    {
        get { return mClipping == UIDrawCall.Clipping.None ? Vector4.zero : mClipRange; }
    }
}

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None,
        SoftClip
    }
}
