/*
 * Runs the program's "game" mode once for several tests: the first StartGame call caches the
 * output, the elapsed time, and whether MainGame's quit callback fired. It also checks the Lua
 * manager left by that run and the editor mode's exit codes.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class StartTests
{
    private static string Run(params string[] args)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // Main must return 0. The finally block restores the console even when this assert
            // throws.
            Assert.Equal(0, Program.Main(args));
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    private static string gameOutput;
    private static double gameSeconds;
    private static bool quitCalledBack;

    internal static string StartGame()
    {
        // Only the first call subscribes the callback and runs the game. Later calls return the
        // cached output.
        if (gameOutput == null)
        {
            // Beside ClientSession's Close, which the start subscribes: the game's end calls both.
            MainGame.Instance.CallbackOnQuit += () => quitCalledBack = true;
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            // Runs 30 frames, the count the output reports back as "30 frames".
            gameOutput = Run("game", "30");
            gameSeconds = watch.Elapsed.TotalSeconds;
        }
        return gameOutput;
    }

    [Fact]
    public void GameStartLoadsTheLanguageTableAndStartsLua()
    {
        string output = StartGame();

        Assert.Contains("[host] MainGame started on AppMain", output);
        Assert.Contains("确定 -> 決定", output);
        Assert.Contains("Game.OnInitOK", output);
        Assert.Contains("30 frames, 0 errors", output);
    }

    [Fact]
    public void TheStartRunsFramesAtTheRateAppMainSets()
    {
        StartGame();

        // 30 frames at the 30 a second of Application.targetFrameRate.
        Assert.True(gameSeconds >= 29 / 30.0, "30 frames took " + gameSeconds + " s");
    }

    [Fact]
    public void TheGameEndReachesMainGameCallbackOnQuit()
    {
        StartGame();

        Assert.True(quitCalledBack);
    }

    [Fact]
    public void LuaManagerRunsScriptsCallsFunctionsAndReloadsBundles()
    {
        StartGame();
        LuaManager lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");

        // Lua numbers come back boxed, so they are converted before comparing: 1 + 2 gives 3.0.
        Assert.Equal(3.0, Convert.ToDouble(lua.DoString("return 1 + 2")[0]));
        Assert.Equal(true, lua.DoString("return UnityEngine.GameObject ~= nil and LuaFramework.LuaManager ~= nil")[0]);
        lua.DoString("function Game.Twice(n) return n * 2 end");
        // Util.CallMethod reaches the function defined just above through the Game table.
        Assert.Equal(8.0, Convert.ToDouble(Util.CallMethod("Game", "Twice", 4)[0]));
        // Calling an undefined Lua function yields null rather than throwing.
        Assert.Null(lua.CallFunction("Game.Missing"));

        bool reloaded = false;
        // Lua packages come from bundles, as AppMain.Start leaves the resource mode.
        ResourceManager.isUseBundle = true;
        lua.ReLoadLuabundle(() => reloaded = true);
        lua.ReloadVersion();
        // The reload callback gets up to five frames to arrive.
        for (int i = 0; i < 5 && !reloaded; i++)
        {
            EngineLoop.Step();
        }
        Assert.True(reloaded);
        lua.DoFile("Game");
        // After the reload and a fresh run of Game, the Twice function added earlier is gone.
        Assert.Null(lua.CallFunction("Game.Twice", 1));
    }

    [Fact]
    public void EditorPlaysTheSkillOnTheModelToItsEnd()
    {
        ResourceManager.isUseBundle = false;
        string output = Run("editor", "gongjianshou", "10001");

        Assert.Contains("on stage", output);
        Assert.Contains("attack point of skill 10001", output);
        Assert.Contains("skill 10001 finished", output);
        // An unknown model, or a skill ID the model does not have, makes Main return 1.
        Assert.Equal(1, Program.Main(new[] { "editor", "nosuchmodel", "10001" }));
        Assert.Equal(1, Program.Main(new[] { "editor", "gongjianshou", "99999" }));
    }
}
