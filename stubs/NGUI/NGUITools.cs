// Stand-in for NGUI's NGUITools (plain .NET: widget collider helper only).
using System;
using UnityEngine;

public static class NGUITools
{
    public static BoxCollider AddWidgetCollider(GameObject go)
    {
        if (go == null)
        {
            return null;
        }
        BoxCollider box = go.GetComponent<BoxCollider>();
        if (box == null)
        {
            box = go.AddComponent<BoxCollider>();
        }
        Bounds bounds = NGUIMath.CalculateRelativeWidgetBounds(go.transform, go.transform, false);
        box.center = bounds.center;
        box.size = new Vector3(bounds.size.x, bounds.size.y, 0f);
        return box;
    }
}
