// Stand-in for the Android local-notification plug-in's Notification (plain .NET, keeps its settings).
using System;
using UnityEngine;

public class Notification
{
    public Notification(string title, string content)
    {
        Title = title;
        Content = content;
    }

    public string Title { get; private set; }

    public string Content { get; private set; }

    public bool Sound { get; private set; }

    public long[] Vibrate { get; private set; }

    public Color32 LightColor { get; private set; }

    public int LightOnMs { get; private set; }

    public int LightOffMs { get; private set; }

    public bool Sticky { get; private set; }

    public long When { get; private set; }

    public void EnableSound(bool enable)
    {
        Sound = enable;
    }

    public void SetVibrate(long[] pattern)
    {
        Vibrate = pattern;
    }

    public void SetLights(Color32 color, int onMs, int offMs)
    {
        LightColor = color;
        LightOnMs = onMs;
        LightOffMs = offMs;
    }

    public void SetSticky(bool sticky)
    {
        Sticky = sticky;
    }

    public void SetWhen(long when)
    {
        When = when;
    }
}
