// Stand-in for NGUI's NGUIMath bounds and NGUIText colour helpers (plain .NET).
using System;
using System.Globalization;
using UnityEngine;

public static class NGUIMath
{
    public static Bounds CalculateRelativeWidgetBounds(Transform relativeTo, Transform content, bool considerInactive)
    {
        if (content == null)
        {
            return new Bounds(Vector3.zero, Vector3.zero);
        }
        Bounds bounds = new Bounds(Vector3.zero, Vector3.zero);
        bool first = true;
        foreach (UIWidget widget in content.GetComponentsInChildren<UIWidget>(considerInactive))
        {
            if (!considerInactive && !widget.enabled)
            {
                continue;
            }
            Bounds b = widget.CalculateBounds(relativeTo);
            if (first)
            {
                bounds = b;
                first = false;
            }
            else
            {
                bounds.Encapsulate(b);
            }
        }
        return bounds;
    }
}

public static class NGUIText
{
    public static Color ParseColor24(string text, int offset)
    {
        float r = ParseHexByte(text, offset) / 255f;
        float g = ParseHexByte(text, offset + 2) / 255f;
        float b = ParseHexByte(text, offset + 4) / 255f;
        return new Color(r, g, b);
    }

    public static string EncodeColor24(Color c)
    {
        int r = Mathf.RoundToInt(Mathf.Clamp01(c.r) * 255f);
        int g = Mathf.RoundToInt(Mathf.Clamp01(c.g) * 255f);
        int b = Mathf.RoundToInt(Mathf.Clamp01(c.b) * 255f);
        return r.ToString("X2") + g.ToString("X2") + b.ToString("X2");
    }

    private static int ParseHexByte(string text, int offset)
    {
        int value;
        if (text == null || offset < 0 || offset + 2 > text.Length
            || !int.TryParse(text.Substring(offset, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
        {
            return 0;
        }
        return value;
    }
}
