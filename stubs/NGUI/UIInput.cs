// Stand-in for NGUI's UIInput (plain .NET, no keyboard: the text value, its change and submit listener lists).
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public static UIInput current;

    public List<EventDelegate> onSubmit = new List<EventDelegate>();
    public List<EventDelegate> onChange = new List<EventDelegate>();

    private string mValue = string.Empty;

    public string value
    {
        get { return mValue; }
        set
        {
            if (mValue == value)
            {
                return;
            }
            mValue = value ?? string.Empty;
            current = this;
            EventDelegate.Execute(onChange);
            current = null;
        }
    }

    // What the return key does on a focused input.
    public void Submit()
    {
        current = this;
        EventDelegate.Execute(onSubmit);
        current = null;
    }
}
