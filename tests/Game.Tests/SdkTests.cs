using UnityEngine;
using Xunit;

[Collection("engine")]
public class SdkTests
{
    [Fact]
    public void LuaAndUpdateCallsReachTheSdkStandIns()
    {
        WidgetGameStart.Ensure();
        CyritecInterface sdk = CyritecInterface.GetInstance();
        int sdkEvents = sdk.SdkEvents.Count;
        int adjustEvents = sdk.AdjustEvents.Count;
        LuaToGameInterface lua = Singleton<LuaToGameInterface>.Instance;

        lua.ToSdkEvent(5, "level=3");
        lua.ToAdjustEvent(2, "tutorial");
        sdk.ChannelID = "adjust-" + com.adjust.sdk.AdjustEnvironment.Sandbox;

        Assert.Equal(new System.Collections.Generic.KeyValuePair<int, string>(5, "level=3"), sdk.SdkEvents[sdkEvents]);
        Assert.Equal("tutorial", sdk.AdjustEvents[adjustEvents].Value);
        Assert.Equal("adjust-Sandbox", lua.GetChannelID());

        TalkingDataManager analytics = TalkingDataManager.GetInstance();
        Assert.Same(analytics, GameObject.Find("AppMain").GetComponent<TalkingDataManager>());
        analytics.AddEvent(GlobalVariable.talkingdata_step_name, "1.启动客户端");
        analytics.TDOnEvent(GlobalVariable.talkingdata_event_name);
        EngineLoop.Step();
        Assert.Same(analytics, TalkingDataManager.GetInstance());
    }
}
