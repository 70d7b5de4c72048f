// Stand-in for the Cyritec publisher SDK bridge (plain .NET, keeps the events it is given, no device or network).
using System;
using System.Collections.Generic;

public class CyritecInterface
{
    private static CyritecInterface instance;

    public readonly List<KeyValuePair<int, string>> SdkEvents = new List<KeyValuePair<int, string>>();
    public readonly List<KeyValuePair<int, string>> AdjustEvents = new List<KeyValuePair<int, string>>();

    public string sdkverseion = string.Empty;
    public string Operators = string.Empty;
    public string modelinfo = string.Empty;
    public string wifimac = string.Empty;
    public string l3gmac = string.Empty;
    public string netstate = string.Empty;
    public string ChannelID = string.Empty;
    public string uid = string.Empty;
    public string adjustID = string.Empty;
    public string googleAdvertisingID = string.Empty;
    public string RecruitFriendsInfo = string.Empty;

    public static CyritecInterface GetInstance()
    {
        if (instance == null)
        {
            instance = new CyritecInterface();
        }
        return instance;
    }

    public void ToSdkEvent(int type, string data)
    {
        SdkEvents.Add(new KeyValuePair<int, string>(type, data));
    }

    public void ToAdjustEvent(int type, string data)
    {
        AdjustEvents.Add(new KeyValuePair<int, string>(type, data));
    }

    public string GetModelName()
    {
        return modelinfo;
    }
}
