/*
 * Scene switching driven from Lua, end to end. SceneTestGame boots the game once per process. Each
 * test then copies the data tables into place, loads them once, runs scene_switch.lua and asks its
 * SceneTest functions to change scenes. The tests step EngineLoop frame by frame and check
 * GameManager's current scene, the Lua call log, the loading bar and where units stand. Server
 * coordinates are tenths of world units: sending 30 for x puts a player at x 3.
 */
using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The game started once for the scene and network tests, the way the host starts it.
/// </summary>
internal static class SceneTestGame
{
    /// <summary>
    /// Runs only while AppMain.Singleton is null, so later calls reuse the game that is already
    /// running.
    /// </summary>
    public static void Start()
    {
        if (AppMain.Singleton == null)
        {
            TextWriter console = Console.Out;
            // Startup output is muted, and the old writer is put back in the finally block even if
            // Main throws.
            Console.SetOut(TextWriter.Null);
            try
            {
                Program.Main(new[] { "game", "30" });
            }
            finally
            {
                Console.SetOut(console);
            }
        }
    }
}

/// <summary>
/// Scenes switched by Lua from the game start through GameManager and the LogicSceneBase
/// lifecycle. The tables are put where the data update leaves them; the login and home maps' objects
/// come from the host's level load, the pathfinding grid is made here (MapObjects).
/// </summary>
[Collection("engine")]
public class SceneTests
{
    /// <summary>
    /// Shared by every test in the class and set by the LoadAllData callback; it stays false if
    /// loading does not finish, so the next test tries again.
    /// </summary>
    private static bool tablesLoaded;

    private static LuaManager Lua()
    {
        SceneTestGame.Start();
        // The files are copied on every call, overwriting earlier copies, into the place the data
        // update would leave them.
        string tables = FilePath.GetDataFilePath("ResTxt/");
        Directory.CreateDirectory(tables);
        foreach (string file in Directory.GetFiles(Application.dataPath + "/Resources/ResTxt"))
        {
            File.Copy(file, tables + Path.GetFileName(file), true);
        }
        if (!tablesLoaded)
        {
            // The home scene loads them on its first visit; a test starting elsewhere loads them
            // the same way.
            Singleton<DataManager>.Instance.LoadAllData(param => tablesLoaded = true);
            // Waits up to 100 frames for the asynchronous load to report back.
            for (int i = 0; i < 100 && !tablesLoaded; i++)
            {
                EngineLoop.Step();
            }
        }
        LuaManager lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Runs again on each call, so the SceneTest functions the tests call are in place.
        lua.DoString(File.ReadAllText("Lua/scene_switch.lua"));
        return lua;
    }

    private static GameObject MapObject(string path)
    {
        // An existing object at the full path is reused as it is.
        GameObject found = GameObject.Find(path);
        if (found != null)
        {
            return found;
        }
        GameObject go = null;
        Transform parent = null;
        // Otherwise one new object is made per path segment, each a child of the one before.
        // "EasyTouchObj/Joystick" gives a root EasyTouchObj with a Joystick child, and the child
        // is returned.
        foreach (string name in path.Split('/'))
        {
            go = new GameObject(name);
            go.transform.parent = parent;
            parent = go.transform;
        }
        // DontDestroyOnLoad is given the root, so the whole chain survives scene loads.
        UnityEngine.Object.DontDestroyOnLoad(go.transform.root.gameObject);
        return go;
    }

    /// <summary>
    /// The pathfinding grid the scenes look up.
    /// </summary>
    private static void MapObjects()
    {
        // Each test calls this, but the component is added only the first time.
        GameObject grid = MapObject("A*");
        if (grid.GetComponent<AstarPath>() == null)
        {
            grid.AddComponent<AstarPath>();
        }
    }

    private static string Calls(LuaManager lua)
    {
        // The Lua side's record of the calls the game made into it, as one comma-separated string,
        // mostly checked by its tail.
        return (string)lua.CallFunction("SceneTest.Calls")[0];
    }

    private static double Progress(LuaManager lua)
    {
        return Convert.ToDouble(lua.DoString("return SceneTest.progress")[0]);
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.Step();
        }
    }

    [Fact]
    public void LuaSwitchesLoginMainBattleAndCityScenes()
    {
        LuaManager lua = Lua();
        MapObjects();
        GameManager manager = Singleton<GameManager>.Instance;

        lua.CallFunction("SceneTest.Change", (int)eLogicStep.Logic_Login);
        Frames(30);
        GameObject role = GameObject.Find("xd0077");
        Assert.IsType<LoginSceneLogic>(manager.CurScene);
        Assert.True(manager.CurScene.isInit);
        Assert.Equal("ShowLoading2,ShowLogin", Calls(lua));
        // The login role has moved toward negative z.
        Assert.True(role.transform.position.z < -0.5f);
        Console.WriteLine("[scene] login: " + Calls(lua) + ", role walked to z " + role.transform.position.z);

        lua.CallFunction("SceneTest.Change", (int)eLogicStep.Logic_Main);
        Frames(45);
        Assert.Equal(eLogicStep.Logic_Main, manager.GetCurrntStep());
        Assert.False(LogicMainScene.isNeedLoadData);
        Assert.EndsWith("ShowLoading2,ChangeMainOK,CloseLoading2", Calls(lua));
        // The loading bar reaches 1 once the main scene is in.
        Assert.True(Progress(lua) >= 1.0);
        Console.WriteLine("[scene] main: " + Calls(lua) + ", loading bar at " + Progress(lua));

        lua.CallFunction("SceneTest.Battle", 1);
        Frames(70);
        Assert.Same(manager.GetLogicScene(eLogicStep.Logic_Battle), manager.CurScene);
        Assert.False(((LogicBattleScene)manager.CurScene).isLoading);
        Assert.True(BattleLogic.isShowStart);
        Console.WriteLine("[scene] battle: " + Calls(lua) + ", loading bar at " + Progress(lua) + ", battle started");

        lua.CallFunction("SceneTest.Change", (int)eLogicStep.Logic_City);
        Frames(40);
        Assert.False(Singleton<BattleLogic>.Instance.isInBattle);
        Assert.EndsWith("ShowLoading2,CloseLoading2,EnterMap 0 0 0,OpenCityUI", Calls(lua));
        LogicCityScene city = (LogicCityScene)manager.CurScene;
        lua.CallFunction("SceneTest.AddOther", 2, 10, 0, 20);
        Frames(5);
        Unit other = city.GetUnit(2);
        Assert.True(other.isInstanceOk);
        lua.CallFunction("SceneTest.MoveOther", 2, 30, 0, 20);
        Frames(5);
        // AddOther put the player at (1, 0, 2) and the move targets (3, 0, 2); after 5 frames the
        // player must be part way, strictly between 1.1 and 2.9.
        Assert.InRange(other.Position.x, 1.1f, 2.9f);
        Frames(25);
        // Another 25 frames later the player has arrived, within 0.1.
        Assert.True(Vector3.Distance(new Vector3(3f, 0f, 2f), other.Position) < 0.1f);
        Console.WriteLine("[scene] city: " + Calls(lua) + ", other player moved to " + other.Position);
        lua.CallFunction("SceneTest.OtherLeave", 2);
        Assert.Null(city.GetUnit(2));
    }

    /// <summary>
    /// Frames until the requested scene has loaded its map, then the given number more.
    /// </summary>
    private static void Switch(LuaManager lua, eLogicStep step, int frames)
    {
        lua.CallFunction("SceneTest.Change", (int)step);
        // The change is taken on the next frame, so one step is always made before the wait
        // starts.
        EngineLoop.Step();
        GameManager manager = Singleton<GameManager>.Instance;
        // Waits up to 60 frames until the current scene is the one for the step and has
        // initialised; past that cap the loop falls through and the caller's checks decide.
        for (int i = 0; i < 60 && (manager.CurScene != manager.GetLogicScene(step) || !manager.CurScene.isInit); i++)
        {
            EngineLoop.Step();
        }
        Frames(frames);
    }

    [Fact]
    public void LuaSwitchesToLoginAndHomeWithoutErrors()
    {
        LuaManager lua = Lua();
        MapObjects();
        int errors = 0;
        // Counts only Error and Exception messages; warnings and plain logs add 0.
        Application.LogCallback count = (text, stack, type) => errors += type == LogType.Error || type == LogType.Exception ? 1 : 0;
        Application.logMessageReceived += count;
        try
        {
            Switch(lua, eLogicStep.Logic_Login, 30);
            Switch(lua, eLogicStep.Logic_Main, 30);
        }
        finally
        {
            // Removed in the finally block so the handler does not outlive the test.
            Application.logMessageReceived -= count;
        }
        Assert.Equal(0, errors);
    }

    [Fact]
    public void ASwitchDeactivatesTheOldSceneAndKeepsItForLater()
    {
        LuaManager lua = Lua();
        MapObjects();
        GameManager manager = Singleton<GameManager>.Instance;
        // Taken before any switch: GameManager hands back this same instance each time the step is
        // chosen.
        LogicSceneBase login = manager.GetLogicScene(eLogicStep.Logic_Login);
        Switch(lua, eLogicStep.Logic_Login, 5);
        Assert.Same(login, manager.CurScene);
        Assert.True(login.isInit);

        // Only the requested step is taken, on the next frame; an unknown step is logged and
        // changes nothing.
        lua.CallFunction("SceneTest.Change", (int)eLogicStep.Logic_Max);
        Assert.Same(login, manager.CurScene);
        Frames(1);
        Assert.Same(login, manager.CurScene);
        Assert.Equal(eLogicStep.Logic_Login, manager.GetCurrntStep());

        Switch(lua, eLogicStep.Logic_City, 20);
        // Leaving a scene clears its isInit but keeps the object; coming back initialises the same
        // instance again.
        Assert.False(login.isInit);
        Assert.True(manager.CurScene.isInit);
        Switch(lua, eLogicStep.Logic_Login, 5);
        Assert.Same(login, manager.CurScene);
        Assert.True(login.isInit);
    }

    [Fact]
    public void LoginMapCopiesLeapfrogTheWalkingRole()
    {
        LuaManager lua = Lua();
        MapObjects();
        Switch(lua, eLogicStep.Logic_Login, 5);
        GameObject role = GameObject.Find("xd0077");
        LoginSceneLogic login = (LoginSceneLogic)Singleton<GameManager>.Instance.CurScene;
        Assert.Equal(-15.27f, login.map2.transform.position.z);

        // With the role at z -50, map1 jumps past it to below -54 while map2 stays put; at z -60
        // it is map2's turn, each within one frame.
        role.transform.position = new Vector3(0f, 0f, -50f);
        Frames(1);
        Assert.True(login.map1.transform.position.z < -54f);
        Assert.Equal(-15.27f, login.map2.transform.position.z);
        role.transform.position = new Vector3(0f, 0f, -60f);
        Frames(1);
        Assert.True(login.map2.transform.position.z < -64f);
    }

    [Fact]
    public void BattleBarHoldsAtEightyPercentWithTipsUntilResourcesAreIn()
    {
        LuaManager lua = Lua();
        MapObjects();
        lua.CallFunction("SceneTest.Battle", 1);
        LogicBattleScene battle = (LogicBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Battle);
        for (int i = 0; i < 20 && !battle.isInit; i++)
        {
            Frames(1);
        }
        lua.DoString("SceneTest.tips = 0");
        for (int i = 0; i < 60; i++)
        {
            // Resources still loading.
            Singleton<BattleLogic>.Instance.isResourceLoadOk = false;
            Frames(1);
        }
        Assert.True(battle.isLoading);
        // The bar holds at 0.8 while the tips counter climbs to at least 15 over the 60 frames.
        Assert.Equal(0.8, Progress(lua), 3);
        Assert.True(Convert.ToInt32(lua.DoString("return SceneTest.tips")[0]) >= 15);

        Singleton<BattleLogic>.Instance.isResourceLoadOk = true;
        // Once resources are in, the bar reaches 0.98 within 10 frames while still loading, and
        // the next frame ends loading and shows the start.
        Frames(10);
        Assert.True(battle.isLoading);
        Assert.Equal(0.98, Progress(lua), 3);
        Frames(1);
        Assert.False(battle.isLoading);
        Assert.True(BattleLogic.isShowStart);
    }

    [Fact]
    public void CityControlModeIsKeptInPlayerPrefsAndShowsOrHidesTheJoystick()
    {
        LuaManager lua = Lua();
        MapObjects();
        // The joystick and the UI camera of the start scene's UI root.
        GameObject joystick = MapObject("EasyTouchObj/Joystick");
        GameObject uiCamera = MapObject("UIRoot_uipkg/Camera");
        if (uiCamera.GetComponent<Camera>() == null)
        {
            uiCamera.AddComponent<Camera>();
        }
        // Deleting the key lets the scene pick its default: the city picks the joystick, and the
        // open map picks click control.
        PlayerPrefs.DeleteKey("EBattleOperationModel");
        Switch(lua, eLogicStep.Logic_City, 20);
        Assert.Equal((int)EBattleOperationModel.EBattleOperationModel_Easyjoy, PlayerPrefs.GetInt("EBattleOperationModel"));
        Assert.True(joystick.activeSelf);

        // SetControl returns the mode it set, stores it in PlayerPrefs and hides the joystick for
        // click control.
        Assert.Equal((int)EBattleOperationModel.EBattleOperationModel_Click, Convert.ToInt32(lua.CallFunction("SceneTest.SetControl", (int)EBattleOperationModel.EBattleOperationModel_Click)[0]));
        Assert.Equal((int)EBattleOperationModel.EBattleOperationModel_Click, PlayerPrefs.GetInt("EBattleOperationModel"));
        Assert.False(joystick.activeSelf);

        Switch(lua, eLogicStep.Logic_Login, 5);
        // From the login scene the mode can still be set and saved.
        Assert.Equal((int)EBattleOperationModel.EBattleOperationModel_Easyjoy, Convert.ToInt32(lua.CallFunction("SceneTest.SetControl", (int)EBattleOperationModel.EBattleOperationModel_Easyjoy)[0]));
        Assert.Equal((int)EBattleOperationModel.EBattleOperationModel_Easyjoy, PlayerPrefs.GetInt("EBattleOperationModel"));
        // The joystick root was made DontDestroyOnLoad, so it is destroyed here to keep it out of
        // later tests.
        UnityEngine.Object.Destroy(joystick.transform.root.gameObject);
    }

    // The open map's hero walks where a click lands on the ground (click control, the default),
    // then, with the joystick chosen, while the stick is held off centre, and stops when let go.
    [Fact]
    public void OpenMapHeroWalksToAClickedPointAndWithTheJoystick()
    {
        LuaManager lua = Lua();
        MapObjects();
        GameObject ground = MapObject("ground");
        ground.layer = LayerMask.NameToLayer("Terrain");
        ground.transform.position = new Vector3(0f, -0.1f, 0f);
        // The ground's box spans y -0.2 to 0 and 200 units each way on the Terrain layer, level
        // with the hero's y of 0.
        ground.AddComponent<BoxCollider>().size = new Vector3(200f, 0.2f, 200f);
        GameObject stick = MapObject("EasyTouchObj/Joystick");
        EasyJoystick joystick = stick.AddComponent<EasyJoystick>();
        // Stays inactive until joystick mode is chosen and shows it.
        stick.SetActive(false);
        PlayerPrefs.DeleteKey("EBattleOperationModel");
        Switch(lua, eLogicStep.Logic_Open, 30);
        LogicOpenScene open = (LogicOpenScene)Singleton<GameManager>.Instance.CurScene;
        lua.CallFunction("SceneTest.ForceMyPosition", 0, 0, 0);
        Frames(2);
        Unit hero = open.MyMoveHero;

        Vector3 point = new Vector3(4f, 0f, 3f);
        Vector3 screen = GlobalScripts.Instance.mGameCamera.GetCamera().WorldToScreenPoint(point);
        // Two frames of input: the left button down at the point's screen position, then released
        // at the same place.
        Input.Give(new Input.Frame { mouseButtons = new[] { true, false, false }, mousePosition = screen }, new Input.Frame { mousePosition = screen });
        Frames(90);
        Console.WriteLine("[scene] open map: clicked " + point + ", hero walked to " + hero.Position + ", " + Calls(lua));
        Assert.True(Vector3.Distance(point, hero.Position) < 0.3f);
        // An x of 4 reaches the server as 40, in tenths of a world unit.
        Assert.Contains("OpenMove 40 0 ", Calls(lua));

        lua.CallFunction("SceneTest.SetControl", (int)EBattleOperationModel.EBattleOperationModel_Easyjoy);
        Assert.True(stick.activeSelf);
        Vector3 start = hero.Position;
        // Ten frames of the stick pushed up: after 5 the hero is in MainMove, and once the input
        // runs out it returns to Idle.
        joystick.Give(Vector2.up, Vector2.up, Vector2.up, Vector2.up, Vector2.up, Vector2.up, Vector2.up, Vector2.up, Vector2.up, Vector2.up);
        Frames(5);
        Assert.Equal(ELifeState.MainMove, hero.getLifeState());
        Frames(10);
        Console.WriteLine("[scene] open map: joystick moved the hero from " + start + " to " + hero.Position + ", then " + hero.getLifeState());
        Assert.True(Vector3.Distance(start, hero.Position) > 0.5f);
        Assert.Equal(ELifeState.Idle, hero.getLifeState());
        // Click control is put back, and the ground and stick are destroyed, so later tests start
        // from the defaults.
        lua.CallFunction("SceneTest.SetControl", (int)EBattleOperationModel.EBattleOperationModel_Click);
        Switch(lua, eLogicStep.Logic_Login, 1);
        UnityEngine.Object.Destroy(ground);
        UnityEngine.Object.Destroy(stick.transform.root.gameObject);
    }

    [Fact]
    public void OpenMapMirrorsRemotePlayersAndDefaultsToClickControl()
    {
        LuaManager lua = Lua();
        MapObjects();
        PlayerPrefs.DeleteKey("EBattleOperationModel");
        Switch(lua, eLogicStep.Logic_Open, 30);
        LogicOpenScene open = (LogicOpenScene)Singleton<GameManager>.Instance.CurScene;
        // With the key deleted, the open map defaults to click control.
        Assert.Equal((int)EBattleOperationModel.EBattleOperationModel_Click, PlayerPrefs.GetInt("EBattleOperationModel"));
        Assert.Contains("OpenOpenSceneMainUI", Calls(lua));
        lua.CallFunction("SceneTest.ForceMyPosition", 0, 0, 0);

        // Moves that come before the model has loaded only change where it will appear.
        lua.CallFunction("SceneTest.AddOther", 5, 100, 0, 100);
        lua.CallFunction("SceneTest.MoveOther", 5, 120, 0, 100);
        Unit other = open.GetUnit(5);
        Assert.False(other.isInstanceOk);
        Frames(5);
        Assert.True(other.isInstanceOk);
        Assert.Equal(12f, other.Position.x, 3);
        // A move after loading is walked: x 14 is reached within 20 frames.
        lua.CallFunction("SceneTest.MoveOther", 5, 140, 0, 100);
        Frames(20);
        Assert.True(Math.Abs(other.Position.x - 14f) < 0.1f);

        // A hero id of 0 makes no unit; a leaving player is released.
        lua.DoString("LuaToGameInterface.Instance:AddOtherPlayer(6, 0, 'none', 0, 0, 0, '', '', HeroAttribute.New())");
        Assert.Null(open.GetUnit(6));
        lua.CallFunction("SceneTest.OtherLeave", 5);
        Assert.Null(open.GetUnit(5));
        // Leaving also releases the model, so RootTrans is null.
        Assert.Null(other.RootTrans);
        Switch(lua, eLogicStep.Logic_Login, 1);
    }
}
