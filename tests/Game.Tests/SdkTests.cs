/*
 * Feeds events through the Lua-to-game bridge and the analytics manager, then reads back what
 * reached the shared SDK object and the AppMain component. Event counts are taken first so the
 * asserts look only at entries this run adds.
 */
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
        // The instance is shared with other tests in the engine collection, so its lists may
        // already hold events. Indexing at the saved counts picks the entries this test adds.
        int sdkEvents = sdk.SdkEvents.Count;
        int adjustEvents = sdk.AdjustEvents.Count;
        LuaToGameInterface game = Singleton<LuaToGameInterface>.Instance;

        game.ToSdkEvent(5, "level=3");
        game.ToAdjustEvent(2, "tutorial");
        // The channel is set straight on the SDK object and read back through the Lua interface,
        // so the enum's name gives "adjust-Sandbox".
        sdk.ChannelID = "adjust-" + com.adjust.sdk.AdjustEnvironment.Sandbox;

        Assert.Equal(new System.Collections.Generic.KeyValuePair<int, string>(5, "level=3"), sdk.SdkEvents[sdkEvents]);
        Assert.Equal("tutorial", sdk.AdjustEvents[adjustEvents].Value);
        Assert.Equal("adjust-Sandbox", game.GetChannelID());

        TalkingDataManager analytics = TalkingDataManager.GetInstance();
        Assert.Same(analytics, GameObject.Find("AppMain").GetComponent<TalkingDataManager>());
        analytics.AddEvent(GlobalVariable.talkingdata_step_name, "1.启动客户端");
        analytics.TDOnEvent(GlobalVariable.talkingdata_event_name);
        // After one engine step, the manager must still be the same instance that is attached to
        // AppMain.
        EngineLoop.Step();
        Assert.Same(analytics, TalkingDataManager.GetInstance());
    }
}
