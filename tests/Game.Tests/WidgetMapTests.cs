/*
 * xUnit tests for the game's UI widgets: two mini maps, a gathering bar, a hero body render, the
 * world map and a book page drag. The constructor turns off bundle loading and steps the engine
 * until data loading reports back, and Dispose restores the flag. Each test builds a GameObject
 * tree by name, defines any Lua globals it needs with DoString, adds the widget, drives EngineLoop
 * and asserts on transforms and state. Each test ends by clearing the shared singletons, the
 * camera and the scenes it changed, then destroying its objects and stepping once.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The "engine" collection makes xUnit run these tests one after another rather than in parallel,
/// since they share singletons, Lua state and the engine loop.
/// </summary>
[Collection("engine")]
public class WidgetMapTests : System.IDisposable
{
    /// <summary>
    /// Holds the isUseBundle value found at construction so Dispose can put it back for other
    /// tests.
    /// </summary>
    private readonly bool useBundle;

    public WidgetMapTests()
    {
        WidgetGameStart.Ensure();
        useBundle = ResourceManager.isUseBundle;
        ResourceManager.isUseBundle = false;
        bool loaded = false;
        // The callback only sets the flag; the loop steps at most 10 frames waiting for it and
        // then goes on even if loading has not reported.
        Singleton<DataManager>.Instance.LoadAllData(param => loaded = true);
        for (int i = 0; i < 10 && !loaded; i++)
        {
            EngineLoop.Step();
        }
    }

    public void Dispose()
    {
        ResourceManager.isUseBundle = useBundle;
    }

    // The open-field main UI's mini map: Camera beside the map's parent, the marker templates under the map.
    private static GameObject CreateMiniMap()
    {
        // Builds OpenSceneMainUI > Camera and OpenSceneMainUI > mapframe > map > markers; tests
        // reach the frame as map.parent and Camera through map.parent.parent.
        GameObject ui = new GameObject("OpenSceneMainUI");
        new GameObject("Camera").transform.parent = ui.transform;
        GameObject frame = new GameObject("mapframe");
        frame.transform.parent = ui.transform;
        GameObject map = new GameObject("map");
        map.transform.parent = frame.transform;
        foreach (string name in new[] { "my", "monster", "mine", "boss", "player" })
        {
            GameObject marker = new GameObject(name);
            marker.transform.parent = map.transform;
            // Each marker template gets a UISprite, whose spriteName is read later on the mate's
            // marker.
            marker.AddComponent<UISprite>();
        }
        return map;
    }

    [Fact]
    public void MiniMapsPlaceUnitMarkersFromPositionsAndColourTheTeam()
    {
        // Both stubs return { 12 } as the team list, making hero 12 the mate; "or {}" keeps an
        // existing table and only replaces the function.
        AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr").DoString(
            "OpenSceneMainUI = OpenSceneMainUI or {} function OpenSceneMainUI.GetTeamIDList() return { 12 } end " +
            "RankBattleMainUI = RankBattleMainUI or {} function RankBattleMainUI.GetTeamIDList() return { 12 } end");
        LogicOpenScene open = (LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open);
        LogicRankBattleScene rank = (LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle);
        // Positions use x and z as the map plane: me (3,1), mate (4,2), monster (-1,5).
        Hero me = new Hero(11, 1001);
        me.Position = new Vector3(3, 0, 1);
        Hero mate = new Hero(12, 1001);
        mate.Position = new Vector3(4, 0, 2);
        OpenMonster monster = new OpenMonster(13, 2001);
        monster.Position = new Vector3(-1, 0, 5);
        Mine mine = new Mine(14, "kuang");
        open.MyMoveHero = me;
        // Both scenes get the same units so one loop can assert both mini maps alike.
        open.UnitList.AddRange(new Unit[] { me, mate, monster, mine });
        rank.MyMoveHero = me;
        rank.UnitList.AddRange(new Unit[] { me, mate, monster, mine });
        GlobalScripts.Instance.mGameCamera.xAngel = 30;
        GameObject openMap = CreateMiniMap();
        openMap.AddComponent<UIOpenSceneSmallMapMono>();
        GameObject rankMap = CreateMiniMap();
        rankMap.AddComponent<UIRankBattleSmallMapMono>();

        EngineLoop.Step();
        foreach (GameObject map in new[] { openMap, rankMap })
        {
            // The expected values follow a scale of 8: the map sits at 8 times my (x,z) = (24,8),
            // and each marker at -8 times its unit's (x,z), e.g. mate (4,2) gives (-32,-16) and
            // monster (-1,5) gives (8,-40).
            Assert.Equal(new Vector3(24, 8, 0), map.transform.localPosition);
            Assert.Equal(new Vector3(-24, -8, 0), map.transform.FindChild("my").localPosition);
            // Camera is expected 5 above my hero's position (3,0,1), and the frame's z angle of
            // 210 is checked with the camera xAngel set to 30.
            Assert.Equal(new Vector3(3, 5, 1), map.transform.parent.parent.FindChild("Camera").position);
            Assert.Equal(210f, map.transform.parent.localEulerAngles.z, 1);
            // Unit 11 is my own hero and has no numbered marker; it is shown by "my" instead.
            Assert.Null(map.transform.FindChild("11"));
            Assert.Equal(new Vector3(-32, -16, 0), map.transform.FindChild("12").localPosition);
            Assert.Equal(new Vector3(8, -40, 0), map.transform.FindChild("13").localPosition);
            Assert.NotNull(map.transform.FindChild("14"));
        }

        // The team sprite is checked only after 81 frames and a further step; removing the monster
        // before that step expects its marker "13" to be gone.
        EngineLoop.Run(81);
        open.UnitList.Remove(monster);
        rank.UnitList.Remove(monster);
        EngineLoop.Step();
        foreach (GameObject map in new[] { openMap, rankMap })
        {
            Assert.Equal("yewaipvp_icon_12", map.transform.FindChild("12").GetComponent<UISprite>().spriteName);
            Assert.Null(map.transform.FindChild("13"));
        }

        // The scenes are shared singletons, so their unit lists and MyMoveHero are cleared to keep
        // later tests from seeing these units.
        open.UnitList.Clear();
        open.MyMoveHero = null;
        rank.UnitList.Clear();
        rank.MyMoveHero = null;
        Object.Destroy(openMap.transform.parent.parent.gameObject);
        Object.Destroy(rankMap.transform.parent.parent.gameObject);
        EngineLoop.Step();
    }

    [Fact]
    public void GatheringBarFillsOverItsTimeThenReportsToTheScene()
    {
        // The stub returns 3, which the label is expected to show.
        AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr")
            .DoString("RankBattleMainUI = RankBattleMainUI or {} function RankBattleMainUI.GetCaijiUse() return 3 end");
        GameObject panel = new GameObject("RankBattleCaijiUI");
        UISlider bar = panel.AddComponent<UISlider>();
        GameObject use = new GameObject("Labeluse");
        use.transform.parent = panel.transform;
        UILabel useLabel = use.AddComponent<UILabel>();
        panel.AddComponent<UIRankBattleCaijiMono>().SetMaxTime(4f);

        EngineLoop.Run(60);
        Assert.Equal("3", useLabel.text);
        // With a 4 second maximum, 0.5 after 60 frames and 1 after 121 frames match a linear fill
        // at 1/30 second per frame.
        Assert.Equal(0.5f, bar.value, 2);
        EngineLoop.Run(61);
        Assert.Equal(1f, bar.value);
        Object.Destroy(panel);
        EngineLoop.Step();
    }

    [Fact]
    public void LuaShowsAHeroOnTheHeroBodyRender()
    {
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // The Lua script is read from the Lua folder beside the test binaries.
        lua.DoString(System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Lua", "widget_herobody.lua")));
        GameObject panel = new GameObject("HeroRender");
        new GameObject("Camera").transform.parent = panel.transform;
        new GameObject("wing").transform.parent = panel.transform;
        HeroBodyRender render = panel.AddComponent<HeroBodyRender>();

        lua.GetLuaState().GetFunction("WidgetShowHero").Call(render, 1001);
        EngineLoop.Run(10);
        // Showing a hero removes the "wing" child but keeps Camera, leaving the model as the
        // second child at the origin.
        Assert.Null(panel.transform.FindChild("wing"));
        Assert.NotNull(panel.transform.FindChild("Camera"));
        Assert.Equal(2, panel.transform.childCount);
        Transform model = panel.transform.GetChild(1);
        Assert.Equal(Vector3.zero, model.localPosition);

        lua.GetLuaState().GetFunction("WidgetShowTalkHero").Call(render, 1001);
        EngineLoop.Run(10);
        // Unity's overloaded == reports a destroyed object as null, so this checks the first model
        // was destroyed; Assert.Null would only test the C# reference.
        Assert.True(model == null);
        Assert.Equal(2, panel.transform.childCount);
        // The talk model replaces it, offset 0.45 down.
        Assert.Equal(new Vector3(0, -0.45f, 0), panel.transform.GetChild(1).localPosition);
        lua.GetLuaState().GetFunction("WidgetShowHero").Call(render, 0);
        Object.Destroy(panel);
        EngineLoop.Step();
    }

    [Fact]
    public void WorldMapSetsTheCameraAndFocusesAShownStage()
    {
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // The stub stores the SetTipState argument in a Lua table so the final assert can read it
        // back.
        lua.DoString("WorldMapTipUI = { state = nil } function WorldMapTipUI.SetTipState(state) WorldMapTipUI.state = state end");
        GameObject world = new GameObject("worldmap");
        new GameObject("cameratarget").transform.parent = world.transform;
        GameObject scene = new GameObject("scene");
        scene.transform.parent = world.transform;
        // Stage "3" at (30,4) with child "0" and stage "5" with child "501" let the show event be
        // checked for both showing one stage and hiding another.
        GameObject stage = new GameObject("3");
        stage.transform.parent = scene.transform;
        stage.transform.localPosition = new Vector3(30, 4, 0);
        new GameObject("0").transform.parent = stage.transform;
        GameObject other = new GameObject("5");
        other.transform.parent = scene.transform;
        new GameObject("501").transform.parent = other.transform;
        new GameObject("sceneinfo").transform.parent = world.transform;

        // As LogicMainScene.OpenWorldMap adds it.
        world.AddComponent<WorldMapMono>();
        // These asserts run with no engine step, since Unity calls Awake and OnEnable inside
        // AddComponent.
        GameCamera camera = GlobalScripts.Instance.mGameCamera;
        Assert.Equal(40f, camera.distance);
        Assert.Equal(0f, camera.xAngel);
        Assert.Same(world.transform.FindChild("cameratarget"), camera.m_LookTarget);
        Assert.Equal(40f, camera.GetCamera().fieldOfView);
        Assert.False(world.transform.FindChild("sceneinfo").gameObject.activeSelf);

        // Hidden and shown again, the map still hears the stage it is to show.
        world.SetActive(false);
        world.SetActive(true);
        // The event is asserted right after it is raised, with no step between.
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_Show_stage, 3);
        Assert.Equal(8f, camera.distance);
        // Distance 8 allows the full 24 x 15 half extent: x 30 is clamped to 24.
        Assert.Equal(new Vector3(24, 4, 0), world.transform.FindChild("cameratarget").localPosition);
        Assert.True(world.transform.FindChild("sceneinfo").gameObject.activeSelf);
        Assert.True(stage.activeSelf);
        Assert.False(other.activeSelf);
        // DoString returns the chunk's results as an array; element 0 is the stored state.
        Assert.Equal(true, lua.DoString("return WorldMapTipUI.state")[0]);

        Object.Destroy(world);
        EngineLoop.Step();
        // The game camera is shared, so its look target is cleared rather than left on a destroyed
        // transform.
        camera.m_LookTarget = null;
    }

    [Fact]
    public void BookPageTurnsWhenReleasedPastTenAndTellsLuaOnce()
    {
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // The Lua counter lets the test check how many times the page callback ran.
        lua.DoString("WidgetPageTurns = 0 function WidgetPageTurned() WidgetPageTurns = WidgetPageTurns + 1 end");
        GameObject page = new GameObject("page");
        UIDragObject drag = page.AddComponent<UIDragObject>();
        SpringPosition spring = page.AddComponent<SpringPosition>();
        page.AddComponent<TweenPosition>();
        DragBookPage book = page.AddComponent<DragBookPage>();
        book.RegisterFunction(lua.GetLuaState().GetFunction("WidgetPageTurned"));
        // OnPress is non-public, so it is fetched by reflection and invoked with true or false to
        // stand for press and release without input.
        System.Reflection.MethodInfo onPress = typeof(DragBookPage).GetMethod("OnPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        EngineLoop.Step();

        // Dragged 6 to the right and released: the spring pulls it back.
        page.transform.localPosition = new Vector3(6, 0, 0);
        // A release at x 6, below the turn distance of 10, is expected to leave dragging on and
        // the spring enabled.
        onPress.Invoke(book, new object[] { false });
        EngineLoop.Step();
        Assert.True(spring.enabled);
        Assert.True(drag.enabled);

        onPress.Invoke(book, new object[] { true });
        page.transform.localPosition = new Vector3(40, 0, 0);
        // A release at x 40 is past 10, so the page is expected to turn and stop being draggable.
        onPress.Invoke(book, new object[] { false });
        EngineLoop.Run(60);
        Assert.False(drag.enabled);
        // The tween restarts from where the page is each frame, so it closes in on (720, -40).
        Assert.InRange(page.transform.localPosition.x, 700f, 720f);
        Assert.InRange(page.transform.localPosition.y, -40f, -38f);
        // The Lua number is converted to double before comparing, and exactly 1 shows the callback
        // ran once over the 60 frames.
        Assert.Equal(1.0, System.Convert.ToDouble(lua.DoString("return WidgetPageTurns")[0]));
        Object.Destroy(page);
        EngineLoop.Step();
    }
}
