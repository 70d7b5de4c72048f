/*
 * Starts the game as the host does, adds the test Lua folder to the search path and checks calls
 * in both directions. bridge.lua stores the results of game functions in the Bridge table, and
 * those are read back. GameToLuaInterface calls and LuaEventManager events must reach Lua. Bad
 * calls from Lua must come back as catchable Lua errors, listener registration must stay single
 * and removable, delegates built in Lua must run their functions, and Debugger.Log must format its
 * arguments.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class LuaBridgeTests
{
    /// <summary>
    /// The Lua folder sits next to the test binaries.
    /// </summary>
    internal static readonly string LuaDir = Path.Combine(AppContext.BaseDirectory, "Lua");

    // The game start as the host runs it, shared by the tests that need it.
    internal static LuaManager StartGame()
    {
        StartTests.StartGame();
        LuaManager lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        lua.GetLuaState().AddSearchPath(LuaDir);
        return lua;
    }

    private static object Lua(LuaManager lua, string expression)
    {
        // Wraps the expression in "return" and gives back its first value; Lua numbers arrive as
        // double, hence 8.0 rather than 8.
        return lua.DoString("return " + expression)[0];
    }

    [Fact]
    public void LuaCallsTheGameAndTheGameCallsLua()
    {
        LuaManager lua = StartGame();
        lua.DoFile(Path.Combine(LuaDir, "bridge.lua"));

        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Lua(lua, "Bridge.md5"));
        Assert.Equal(8.0, Lua(lua, "Bridge.band"));
        Assert.Equal(6.0, Lua(lua, "Bridge.bxor"));
        Assert.Equal("hello", Lua(lua, "Bridge.trim"));
        Assert.Equal("wor", Lua(lua, "Bridge.sub"));
        Assert.Equal("1,234,567", Lua(lua, "Bridge.thousand"));
        Assert.Equal("1+2+250", Lua(lua, "Bridge.bytes"));
        Assert.Equal(9.0, Lua(lua, "Bridge.zone"));
        Assert.InRange((double)Lua(lua, "Bridge.serverTime"), 1700000000.0, 1700000100.0);
        Assert.Equal("value", Lua(lua, "Bridge.prefs"));
        // The step is cast to int and then to double, to match the number that comes back from
        // Lua.
        Assert.Equal((double)(int)GameManager.Instance.GetCurrntStep(), Lua(lua, "Bridge.logic"));
        Assert.InRange((double)Lua(lua, "Bridge.box"), 1.0, 100.0);
        Assert.Equal(0.5, Lua(lua, "Bridge.timeScale"));
        Assert.Equal("Ann:1001:true", Lua(lua, "Bridge.hero"));

        GameToLuaInterface.Instance.ShowMessageBoxTip("保存しました");
        Assert.Equal("保存しました", Lua(lua, "Bridge.tips[1]"));
        Assert.True(GameToLuaInterface.Instance.HaveSeverStageData(3));
        Assert.False(GameToLuaInterface.Instance.HaveSeverStageData(4));

        // Event 1001 reaches listeners a and b in that order, and the server message bytes arrive
        // in Lua as 7, 0 and 255.
        LuaEventManager.Instance.SendEvent(1001, "go");
        LuaEventManager.Instance.SendEventServerMessage(2001, new MemoryStream(new byte[] { 7, 0, 255 }));
        Assert.Equal("a:go,b:go,msg:7+0+255", Lua(lua, "table.concat(Bridge.events, ',')"));
    }

    [Fact]
    public void ErrorsInCallsFromLuaBecomeLuaErrors()
    {
        LuaManager lua = StartGame();
        // Each call goes through pcall, and Errors receives either 'ok' or the error text, one
        // entry per call in order.
        lua.DoString("Errors = {} local g = LuaToGameInterface.Instance "
            + "local function try(...) local ok, e = pcall(...) Errors[#Errors + 1] = ok and 'ok' or tostring(e) end "
            + "try(g.MathAnd, g, 1) "
            + "try(g.MathAnd, g, 'x', 2) "
            + "try(g.SetUITextureShader, g, HeroAttribute.New(), 'Unlit') "
            + "try(g.StringSub, g, 'hello', 6, 1) "
            + "try(function() return g.NoSuchMethod(g) end) "
            + "try(LuaFramework.LuaHelper.GetPanelManager().CreatePanel, LuaFramework.LuaHelper.GetPanelManager())");

        // MathAnd called with g and 1 counts as two arguments, which matches no overload.
        Assert.Contains("no overload for method takes '2' arguments", (string)Lua(lua, "Errors[1]"));
        Assert.Contains("bad argument #2 (number expected, got string)", (string)Lua(lua, "Errors[2]"));
        Assert.Contains("bad argument #2 (UITexture expected, got HeroAttribute)", (string)Lua(lua, "Errors[3]"));
        Assert.Contains("length", (string)Lua(lua, "Errors[4]"));
        Assert.Contains("attempt to call a nil value", (string)Lua(lua, "Errors[5]"));
        Assert.Contains("invalid arguments to method: LuaFramework.PanelManager.CreatePanel", (string)Lua(lua, "Errors[6]"));
    }

    [Fact]
    public void EventListenersAreKeptOncePerEventAndRemovable()
    {
        LuaManager lua = StartGame();
        // "once" removes itself while the first event is being dispatched; "twice" is added twice
        // but heard once per event. So nil gives once and kept:nil, 'x' gives only kept:x, and
        // after twice is removed, 'y' gives nothing.
        lua.DoString("Heard = {} local ev = LuaEventManager.Instance "
            + "local function once(d) Heard[#Heard + 1] = 'once' ev:RemoveEventListener(3001, OnceListener) end "
            + "OnceListener = once "
            + "local function twice(d) Heard[#Heard + 1] = 'kept:' .. tostring(d) end "
            + "ev:AddEventListener(3001, once) ev:AddEventListener(3001, twice) ev:AddEventListener(3001, twice) "
            + "ev:SendEvent(3001, nil) ev:SendEvent(3001, 'x') "
            + "ev:RemoveEventListener(3001, twice) ev:SendEvent(3001, 'y')");

        Assert.Equal("once,kept:nil,kept:x", Lua(lua, "table.concat(Heard, ',')"));
    }

    [Fact]
    public void DelegatesMadeInLuaCallTheirFunctions()
    {
        LuaManager lua = StartGame();
        object[] made = lua.DoString("Acted = 0 return System.Action(function() Acted = Acted + 1 end), "
            + "UnityEngine.Events.UnityAction(function() Acted = Acted + 10 end), "
            + "System.Comparison_UnityEngine_Transform(function(a, b) return a.childCount - b.childCount end)");

        ((Action)made[0])();
        ((UnityEngine.Events.UnityAction)made[1])();
        // The three delegates are called from C#: the Action adds 1 and the UnityAction adds 10,
        // so Acted becomes 11, and the comparison returns the difference of child counts.
        Comparison<Transform> compare = (Comparison<Transform>)made[2];
        Transform scripts = GameObject.Find("GlobalScripts").transform;
        Transform camera = GameObject.Find("GlobalScripts/GameCamera").transform;

        Assert.Equal(11.0, Lua(lua, "Acted"));
        Assert.Equal(scripts.childCount - camera.childCount, compare(scripts, camera));
        // Passing a number where System.Action expects a function gives a Lua error, read here as
        // the second result of pcall.
        Assert.Contains("bad argument #1 (function expected, got number)", (string)Lua(lua, "select(2, pcall(System.Action, 5))"));
    }

    [Fact]
    public void DebuggerLogFromLuaFormatsItsArguments()
    {
        LuaManager lua = StartGame();
        string logged = null;
        Application.LogCallback onLog = (text, stack, type) => logged = text;
        Application.logMessageReceived += onLog;
        try
        {
            // '{0}' and '{1}' are filled from the following arguments, and the last log text is
            // captured.
            lua.DoString("Debugger.Log('{0} reached stage {1}', 'hero', 3)");
        }
        finally
        {
            Application.logMessageReceived -= onLog;
        }
        Assert.Equal("hero reached stage 3", logged);
    }
}
