// Stand-in for NGUI's TypewriterEffect (plain .NET, no reveal animation: the label shows the full text).
using System;
using UnityEngine;

public class TypewriterEffect : MonoBehaviour
{
    private string mFullText = "";
    private bool mActive;

    public void SetFullText(string text)
    {
        mFullText = text;
        UILabel label = GetComponent<UILabel>();
        if (label != null)
        {
            label.text = text;
        }
    }

    public void ResetToBeginning()
    {
        mActive = true;
    }
}
