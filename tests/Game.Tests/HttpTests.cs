/*
 * Runs the HttpTest functions of the game's Lua against a local UpdateServer. One test fetches a
 * file into Lua and checks that an unpaid purchase leaves the wait panel open. The other checks
 * that a paid order closes the panel, that the purchase form carries the original JSON and an md5
 * signature, and that error reports arrive as posts. The UpdateTests helpers supply the temporary
 * folder, the game start and the frame pumping, and each folder is deleted once its server is
 * disposed.
 */
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using Servers;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class HttpTests
{
    /// <summary>
    /// The purchase fields are joined by '&amp;'. The expected signature is the md5 of the first
    /// ten fields, run together without separators and followed by the sign key; the eleventh field
    /// and the JSON are not hashed, and the JSON is posted separately as originalJson.
    /// </summary>
    private const string Order = "order1&open1&cch1&srv1&player1&120&gem_120&gp.1&google&android&sig1&{\"orderId\":\"gp.1\"}";

    // The UI root as its prefab has it, with the wait panel Lua opens while a purchase is forwarded.
    private static GameObject WaitPanel()
    {
        // An existing UI root is reused, since tests share the scene; otherwise the camera,
        // UIParent and effect hierarchy are built.
        GameObject parent = GameObject.Find("UIRoot_uipkg/Camera/UIParent");
        if (parent == null)
        {
            GameObject root = new GameObject("UIRoot_uipkg");
            GameObject camera = new GameObject("Camera");
            camera.transform.parent = root.transform;
            parent = new GameObject("UIParent");
            parent.transform.parent = camera.transform;
            GameObject effect = new GameObject("normalUIEffect");
            effect.transform.parent = camera.transform;
            effect.AddComponent<TweenScale>().tweenGroup = 0;
            effect.AddComponent<TweenScale>().tweenGroup = 1;
        }
        Transform panel = parent.transform.Find("WaitLoadingUI");
        if (panel == null)
        {
            panel = new GameObject("WaitLoadingUI").transform;
            panel.parent = parent.transform;
        }
        // The panel is reactivated on every call, so each purchase check starts with it open.
        panel.gameObject.SetActive(true);
        return panel.gameObject;
    }

    // Frames until the purchase forward has logged the server's answer.
    private static bool PurchaseAnswered(LuaManager lua, string url, string answer)
    {
        bool answered = false;
        // Any log text that contains the expected answer counts, whatever its log type.
        Application.LogCallback log = (text, stack, type) => answered |= text.Contains(answer);
        Application.logMessageReceived += log;
        Util.CallMethod("HttpTest", "Purchase", url, Order);
        // Returns whether the answer was logged before PumpUntil stopped waiting; the listener is
        // removed either way.
        bool done = UpdateTests.PumpUntil(() => answered);
        Application.logMessageReceived -= log;
        return done;
    }

    [Fact]
    public void LuaGetReachesItsCallbackAndAnUnpaidPurchaseKeepsTheWaitPanel()
    {
        string folder = UpdateTests.NewFolder();
        File.WriteAllText(Path.Combine(folder, "notice.txt"), "メンテナンスのお知らせ");
        using (UpdateServer server = UpdateServer.Start(folder))
        {
            LuaManager lua = UpdateTests.StartGame("http.lua");
            LuaBehaviour panel = new GameObject("HttpTestPanel").AddComponent<LuaBehaviour>();
            Util.CallMethod("HttpTest", "Get", panel, server.Url + "notice.txt");
            // Pumps until the Lua callback has stored the body, which must come back unchanged,
            // non-ASCII text included.
            Assert.True(UpdateTests.PumpUntil(lua, "HttpTest.got ~= nil"));
            Assert.Equal("メンテナンスのお知らせ", lua.DoString("return HttpTest.got")[0]);

            GameObject wait = WaitPanel();
            Assert.True(PurchaseAnswered(lua, server.Url + "pay", "unpaid"));
            Assert.True(wait.activeSelf);
            Object.Destroy(panel.gameObject);
        }
        Directory.Delete(folder, true);
    }

    [Fact]
    public void PurchaseIsSignedAndOnlyAPaidOrderClosesTheWaitPanelAndErrorsArePosted()
    {
        string folder = UpdateTests.NewFolder();
        using (UpdateServer server = UpdateServer.Start(folder))
        {
            LuaManager lua = UpdateTests.StartGame("http.lua");
            // Marking order1 as paid makes the answer carry errcode 0, and only then does the wait
            // panel close.
            server.MarkPaid("order1");
            GameObject wait = WaitPanel();
            Assert.True(PurchaseAnswered(lua, server.Url + "pay", "\"errcode\":0"));
            Assert.False(wait.activeSelf);
            // The server records each posted form along with its request path, so the pay form and
            // the error report can be picked out by path.
            Dictionary<string, string> form = server.Posts.Find(post => post["path"] == "/pay");
            Assert.Equal("{\"orderId\":\"gp.1\"}", form["originalJson"]);
            Assert.Equal(Util.md5("order1open1cch1srv1player1120gem_120gp.1googleandroidYOUR_PAY_SIGN_KEY"), form["sign"]);

            Util.CallMethod("HttpTest", "SendError", server.Url + "error", "k1", "stack text");
            Assert.True(UpdateTests.PumpUntil(() => server.Posts.Exists(post => post["path"] == "/error")));
            Dictionary<string, string> report = server.Posts.Find(post => post["path"] == "/error");
            Assert.Equal("k1", report["key"]);
            Assert.Equal("stack text", report["msg"]);
        }
        Directory.Delete(folder, true);
    }
}
