// Stand-in for NGUI's UIWidget (plain .NET, no rendering: colour, size, pivot and bounds only).
using System;
using UnityEngine;

public class UIWidget : UIRect
{
    public enum Pivot
    {
        Left,
        Center
    }

    private Color mColor = Color.white;
    private int mWidth = 100;
    private int mHeight = 100;
    private Pivot mPivot = Pivot.Center;

    public Color color
    {
        get { return mColor; }
        set { mColor = value; }
    }

    public float alpha
    {
        get { return mColor.a; }
        set { mColor.a = value; }
    }

    public int width
    {
        get { return mWidth; }
        set { mWidth = value; }
    }

    public int height
    {
        get { return mHeight; }
        set { mHeight = value; }
    }

    public Pivot pivot
    {
        get { return mPivot; }
        set { mPivot = value; }
    }

    public Bounds CalculateBounds(Transform relativeParent)
    {
        Bounds bounds = new Bounds();
        bool first = true;
        foreach (Vector3 corner in LocalCorners())
        {
            Vector3 world = transform.TransformPoint(corner);
            Vector3 point = relativeParent != null ? relativeParent.InverseTransformPoint(world) : world;
            if (first)
            {
                bounds = new Bounds(point, Vector3.zero);
                first = false;
            }
            else
            {
                bounds.Encapsulate(point);
            }
        }
        return bounds;
    }

    internal Vector3[] LocalCorners()
    {
        float left = mPivot == Pivot.Left ? 0f : -mWidth * 0.5f;
        float bottom = -mHeight * 0.5f;
        float right = left + mWidth;
        float top = bottom + mHeight;
        return new Vector3[]
        {
            new Vector3(left, bottom, 0f),
            new Vector3(left, top, 0f),
            new Vector3(right, top, 0f),
            new Vector3(right, bottom, 0f)
        };
    }
}
