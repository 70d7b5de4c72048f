// Stand-in for NGUI's UIScrollView (plain .NET, no input: drag settings and content bounds only).
using System;
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public bool disableDragIfFits;

    private bool mCanMoveHorizontally = true;
    private bool mCanMoveVertically;

    public bool canMoveHorizontally
    {
        get { return mCanMoveHorizontally; }
        set { mCanMoveHorizontally = value; }
    }

    public bool canMoveVertically
    {
        get { return mCanMoveVertically; }
        set { mCanMoveVertically = value; }
    }

    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform, false); }
    }
}
