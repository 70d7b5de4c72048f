/*
 * Tests the counting and timing widgets, their use from Lua panels, and ELabel's rich-text layout.
 * The Widget helper builds a root with an optional UILabel child; each test adds the component
 * under test, steps whole frames, and checks labels, fills and slider values against the elapsed
 * time. Panel tests load a panel prefab through DependResourceManager and parent the widgets onto
 * it before widget_panel.lua opens the panel. They then find the widgets under UIRoot. Every test
 * destroys or closes what it made and steps once, so the removal lands before the next test in the
 * "engine" collection.
 */
using UnityEngine;
using Xunit;

// The game start these tests run on (AppMain, Lua, managers): StartTests' own start, run once, so
// its output keeps the first start's lines.
public static class WidgetGameStart
{
    public static void Ensure()
    {
        StartTests.StartGame();
    }
}

[Collection("engine")]
public class WidgetTests
{
    // A widget object as its prefab holds it: components on the root, a child label named childName.
    private static GameObject Widget(string name, string childName)
    {
        GameObject root = new GameObject(name);
        // A null childName gives a bare root, for widgets that keep their UILabel on the root
        // itself.
        if (childName != null)
        {
            GameObject child = new GameObject(childName);
            child.transform.parent = root.transform;
            child.AddComponent<UILabel>();
        }
        return root;
    }

    private static string ChildText(GameObject root, string childName)
    {
        // FindChild takes a path, so "Ring/Label" reaches a grandchild. A missing child gives null
        // and the GetComponent call then throws NullReferenceException.
        return root.transform.FindChild(childName).GetComponent<UILabel>().text;
    }

    [Fact]
    public void CountDownAndTimerWidgetsCountOnTheFramePump()
    {
        // 30 frames a second.
        GameObject ring = Widget("countdown", "Label");
        UISprite sprite = ring.AddComponent<UISprite>();
        CountDownSprite countDown = ring.AddComponent<CountDownSprite>();
        // A 2 s countdown. After 15 frames (0.5 s) the fill is 1 - 0.5 / 2 = 0.75 and the label
        // shows 1.5 s left rounded up to "2". After 45 frames, with 0.5 s left, it shows "1".
        countDown.StartCountDown(2f);
        EngineLoop.Run(15);
        Assert.Equal(0.75f, sprite.fillAmount, 2);
        Assert.Equal("2", ChildText(ring, "Label"));
        EngineLoop.Run(30);
        Assert.Equal("1", ChildText(ring, "Label"));
        // At 65 frames the 2 s have passed: the count is over, the fill is 0 and the label is
        // empty.
        EngineLoop.Run(20);
        Assert.False(countDown.IsCountDown);
        Assert.Equal(0f, sprite.fillAmount);
        Assert.Equal(string.Empty, ChildText(ring, "Label"));

        GameObject cdObject = Widget("skillcd", null);
        UILabel cdLabel = cdObject.AddComponent<UILabel>();
        SkillCDLabelMono cd = cdObject.AddComponent<SkillCDLabelMono>();
        // 2.5 s shows "3" on the first frame and "2" a second later, so whole seconds are rounded
        // up. By 81 frames the cd is over and the label is empty.
        cd.CDTime = 2.5f;
        EngineLoop.Step();
        Assert.Equal("3", cdLabel.text);
        EngineLoop.Run(30);
        Assert.Equal("2", cdLabel.text);
        EngineLoop.Run(50);
        Assert.False(cd.IsInCD());
        Assert.Equal(string.Empty, cdLabel.text);

        GameObject barObject = Widget("skillbar", "Label");
        UISlider bar = barObject.AddComponent<UISlider>();
        UISkillProgressBarMono skillBar = barObject.AddComponent<UISkillProgressBarMono>();
        // A 3 s bar: 45 frames is 1.5 s, leaving half on the slider and "1." plus decimals on the
        // label. At the end it reads two decimals of zero and the slider is 0.
        skillBar.SetMaxTime(3f);
        EngineLoop.Run(45);
        Assert.Equal(0.5f, bar.value, 2);
        Assert.StartsWith("残り時間：1.", ChildText(barObject, "Label"));
        EngineLoop.Run(50);
        Assert.False(skillBar.IsInCD());
        Assert.Equal("残り時間：0.00", ChildText(barObject, "Label"));
        Assert.Equal(0f, bar.value);

        GameObject timeObject = Widget("time", null);
        UILabel timeLabel = timeObject.AddComponent<UILabel>();
        UILabelTimeCount time = timeObject.AddComponent<UILabelTimeCount>();
        // 65 s shows as 01:05. 61 frames is just over 2 s, so the label reads 01:03.
        time.CountDownStart(65);
        Assert.Equal("01:05", timeLabel.text);
        EngineLoop.Run(61);
        Assert.Equal("01:03", timeLabel.text);
        // Stopped for 90 frames, the label still reads 01:03 after resuming, so the paused time is
        // not counted.
        time.CountStop();
        EngineLoop.Run(90);
        time.CountResume();
        EngineLoop.Step();
        Assert.Equal("01:03", timeLabel.text);
        // 64 seconds of frames covers the 63 left. The label ends at 00:00 and BBattleCountDown is
        // cleared.
        EngineLoop.Run(64 * 30);
        Assert.Equal("00:00", timeLabel.text);
        Assert.False(time.BBattleCountDown);

        GameObject countObject = Widget("count", null);
        UILabel countLabel = countObject.AddComponent<UILabel>();
        countLabel.text = "10";
        UILabelCount count = countObject.AddComponent<UILabelCount>();
        // A frame lets the component start with the label at 10. At speed 4 two frames reach 18,
        // and the third stops at 20 rather than passing it.
        EngineLoop.Step();
        count.Speed = 4;
        count.AimNum = 20;
        EngineLoop.Run(2);
        Assert.Equal("18", countLabel.text);
        EngineLoop.Step();
        Assert.Equal("20", countLabel.text);

        foreach (GameObject go in new[] { ring, cdObject, barObject, timeObject, countObject })
        {
            Object.Destroy(go);
        }
        EngineLoop.Step();
    }

    // The panel's prefab as its bundle would give it (loaded the way PanelManager loads it), with
    // the widgets given as its children; widget_panel.lua opens it.
    private static LuaFramework.LuaManager PanelWithWidgets(string panel, params GameObject[] widgets)
    {
        // Starts the game through LuaBridgeTests and loads widget_panel.lua. After three frames of
        // loading it takes the panel prefab from ResourceManager. The widgets are parented to that
        // loaded prefab, so the panel opened from it carries them.
        LuaFramework.LuaManager lua = LuaBridgeTests.StartGame();
        lua.DoFile(System.IO.Path.Combine(LuaBridgeTests.LuaDir, "widget_panel.lua"));
        Singleton<DependResourceManager>.Instance.CreateResource(panel + "_uipkg", null);
        EngineLoop.Run(3);
        GameObject prefab = (GameObject)Singleton<ResourceManager>.Instance.GetResource(panel + "_uipkg");
        foreach (GameObject widget in widgets)
        {
            widget.transform.parent = prefab.transform;
        }
        return lua;
    }

    [Fact]
    public void LuaStartsACountDownAndASkillCDLabelOnItsPanel()
    {
        GameObject ring = Widget("Ring", "Label");
        ring.AddComponent<UISprite>();
        ring.AddComponent<CountDownSprite>();
        GameObject cd = Widget("SkillCD", null);
        cd.AddComponent<UILabel>();
        cd.AddComponent<SkillCDLabelMono>();
        LuaFramework.LuaManager lua = PanelWithWidgets("WidgetCDUI", ring, cd);

        lua.DoString("WidgetPanel.OpenCountDown()");
        EngineLoop.Run(3);
        Transform panel = GameObject.Find("UIRoot_uipkg/Camera/UIParent/WidgetCDUI").transform;
        // DoString returns the chunk's results as an array; the first is the Lua boolean.
        Assert.Equal(true, lua.DoString("return WidgetPanel.ring.IsCountDown and WidgetPanel.cd:IsInCD()")[0]);
        // 45 frames in all is 1.5 s, when both labels read "1". By 90 frames both widgets have
        // ended and the ring's label is empty.
        EngineLoop.Run(42);
        Assert.Equal("1", ChildText(panel.gameObject, "Ring/Label"));
        Assert.Equal("1", panel.Find("SkillCD").GetComponent<UILabel>().text);
        EngineLoop.Run(45);
        Assert.Equal(false, lua.DoString("return WidgetPanel.ring.IsCountDown or WidgetPanel.cd:IsInCD()")[0]);
        Assert.Equal(string.Empty, ChildText(panel.gameObject, "Ring/Label"));
        lua.DoString("LuaFramework.LuaHelper.GetPanelManager():ClosePanel('WidgetCDUI')");
        EngineLoop.Step();
    }

    [Fact]
    public void AnAimLuaSetsAsThePanelOpensRollsTheCountLabel()
    {
        GameObject count = Widget("Count", null);
        count.AddComponent<UILabel>().text = "10";
        count.AddComponent<UILabelCount>();
        LuaFramework.LuaManager lua = PanelWithWidgets("WidgetCountUI", count);

        // The aim is set as the panel opens, and six frames are enough for the label to roll from
        // 10 to 20.
        lua.DoString("WidgetPanel.OpenCount(20)");
        EngineLoop.Run(6);
        Assert.Equal("20", GameObject.Find("UIRoot_uipkg/Camera/UIParent/WidgetCountUI/Count").GetComponent<UILabel>().text);
        lua.DoString("LuaFramework.LuaHelper.GetPanelManager():ClosePanel('WidgetCountUI')");
        EngineLoop.Step();
    }

    [Fact]
    public void UpDownCountStopsAtItsEndAndCallsLua()
    {
        WidgetGameStart.Ensure();
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // A global Lua counter and the function the widget calls when it ends, so the test can
        // count the calls.
        lua.DoString("WidgetTimeEnded = 0 function WidgetTimeEnd() WidgetTimeEnded = WidgetTimeEnded + 1 end");

        GameObject go = Widget("updown", null);
        UILabel label = go.AddComponent<UILabel>();
        UILabelTimeUpDownCount updown = go.AddComponent<UILabelTimeUpDownCount>();
        updown.RegiserTimeFunc(lua.GetLuaState().GetFunction("WidgetTimeEnd"));
        updown.SetTipString("残り ");
        // 3700 s shows as 01:01:40 after the tip prefix. Taking off 3698 leaves 2 s, shown as
        // plain seconds once SetOnlySecond is called.
        updown.SetTimeDown(3700);
        Assert.Equal("残り 01:01:40", label.text);
        updown.AddTime(-3698);
        updown.SetOnlySecond();
        Assert.Equal("残り 2", label.text);
        // 61 frames runs past the 2 s, so the label stops at 0 and WidgetTimeEnd runs once. Lua
        // numbers come back as doubles, hence the conversion.
        EngineLoop.Run(61);
        Assert.Equal("残り 0", label.text);
        Assert.Equal(1.0, System.Convert.ToDouble(lua.DoString("return WidgetTimeEnded")[0]));

        updown.SetOnlyMinute();
        // Counting up from 60 with a maximum of 62, in minute format. 90 frames (3 s) stop at
        // 01:02 rather than 01:03, and the end function runs a second time.
        updown.SetMax(62);
        updown.SetTimeUp(60);
        Assert.Equal("残り 01:00", label.text);
        EngineLoop.Run(90);
        Assert.Equal("残り 01:02", label.text);
        Assert.Equal(2.0, System.Convert.ToDouble(lua.DoString("return WidgetTimeEnded")[0]));
        Object.Destroy(go);
        EngineLoop.Step();
    }

    // The drawing board's camera with LineMono2: a press, a drag and a release draw one stroke, a
    // line through the pointer's points in front of the camera; a move after the release draws none.
    [Fact]
    public void LineMono2DrawsAStrokeWhereThePointerDrags()
    {
        GameObject board = Widget("drawboard", null);
        Camera camera = board.AddComponent<Camera>();
        LineMono2 line = board.AddComponent<LineMono2>();
        EngineLoop.Step();
        // Queued input: three frames with the left button held along the drag, then one released
        // at the last point and one moved to (400, 400) with no button down.
        Vector3[] drag = { new Vector3(100f, 100f, 0f), new Vector3(200f, 150f, 0f), new Vector3(300f, 300f, 0f) };
        foreach (Vector3 point in drag)
        {
            Input.Give(new Input.Frame { mouseButtons = new[] { true, false, false }, mousePosition = point });
        }
        Input.Give(new Input.Frame { mousePosition = drag[2] }, new Input.Frame { mousePosition = new Vector3(400f, 400f, 0f) });
        EngineLoop.Run(6);

        Assert.Single(board.GetComponentsInChildren<LineRenderer>());
        // positionList is private, so it is read by reflection.
        System.Collections.Generic.List<jointl> points = (System.Collections.Generic.List<jointl>)typeof(LineMono2).GetField("positionList", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(line);
        Assert.Equal(3, points.Count);
        for (int i = 0; i < drag.Length; i++)
        {
            // Each stored point is the screen position put through ScreenToWorldPoint at depth
            // -10, and all three belong to stroke 0.
            Assert.Equal(camera.ScreenToWorldPoint(new Vector3(drag[i].x, drag[i].y, -10f)), points[i].pos);
            Assert.Equal(0, points[i].lineIndex);
        }
        System.Console.WriteLine("[widget] LineMono2 stroke of " + points.Count + " points: " + points[0].pos + " " + points[1].pos + " " + points[2].pos);
        Object.Destroy(board);
        EngineLoop.Step();
    }
}

[Collection("engine")]
public class WidgetLabelTests
{
    /// <summary>
    /// An ELabel whose mLabel and mSprite templates carry a UILabel and a UISprite. The tests
    /// expect its laid-out children to be labels and objects named "sprite".
    /// </summary>
    private static ELabel CreateELabel()
    {
        ELabel label = new GameObject("content").AddComponent<ELabel>();
        label.mLabel = new GameObject("labeltemplate");
        label.mLabel.AddComponent<UILabel>();
        label.mSprite = new GameObject("spritetemplate");
        label.mSprite.AddComponent<UISprite>();
        return label;
    }

    [Fact]
    public void LuaFillsAnELabelWithEmoticonsAndAClickableEquipmentName()
    {
        WidgetGameStart.Ensure();
        LuaFramework.LuaManager lua = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // Runs widget_elabel.lua from the Lua folder next to the test binaries, which defines
        // WidgetELabelFill.
        lua.DoString(System.IO.File.ReadAllText(System.IO.Path.Combine(System.AppContext.BaseDirectory, "Lua", "widget_elabel.lua")));
        ELabel label = CreateELabel();

        object[] layout = lua.GetLuaState().GetFunction("WidgetELabelFill").Call(label, "got Sword::05ab");

        Transform root = label.transform;
        Assert.Equal(4, root.childCount);
        // The underlined, coloured equipment name is expected as the first child, ahead of "got ",
        // although it comes second in the text.
        UILabel equipment = root.GetChild(0).GetComponent<UILabel>();
        Assert.Equal("[u]Sword[/u]", equipment.text);
        Assert.Equal(new Color(211 / 255f, 106 / 255f, 1), equipment.color);
        Assert.Equal("got ", root.GetChild(1).GetComponent<UILabel>().text);
        Assert.Equal("sprite", root.GetChild(2).name);
        Assert.Equal("05", root.GetChild(2).GetComponent<UISprite>().spriteName);
        Assert.Equal("ab", root.GetChild(3).GetComponent<UILabel>().text);
        // "Sword" 19+21+18+17+18 = 93, "got " 18+18+15+7 = 58, the emoticon 36, "ab" 18+18 = 36.
        Assert.Equal(93 + 58, (int)root.GetChild(2).localPosition.x);
        // Both layout results equal the total width 93 + 58 + 36 + 36 = 223.
        Assert.Equal(223.0, System.Convert.ToDouble(layout[0]));
        Assert.Equal(223.0, System.Convert.ToDouble(layout[2]));
        // Not wrapped: the last line moves right by the room left.
        Assert.Equal(300 - 223, (int)root.localPosition.x);

        // The click on the name reaches Lua, which keeps the clicked object in
        // WidgetELabelClicked.
        UIEventListener.Get(equipment.gameObject).onClick(equipment.gameObject);
        Assert.Same(equipment.gameObject, lua.DoString("return WidgetELabelClicked")[0]);
    }

    [Fact]
    public void ELabelBreaksLinesByCharacterWidth()
    {
        ELabel label = CreateELabel();
        // wight is the width limit for each line.
        label.wight = 100;
        label.isme = true;
        // "WWWW" 4 * 27 = 108 passes 100 at the fourth W.
        label.estring = "WWWWab::99";
        Transform root = label.transform;
        Assert.Equal("WWWW", root.GetChild(0).GetComponent<UILabel>().text);
        Assert.Equal("ab", root.GetChild(1).GetComponent<UILabel>().text);
        // The break puts "ab" at the start of the second line, 36 down.
        Assert.Equal(-36, (int)root.GetChild(1).localPosition.y);
        // "::99" is no emoticon: it stays text, after "ab" on the second line.
        Assert.Equal("::99", root.GetChild(2).GetComponent<UILabel>().text);
        Assert.Equal(new Vector3(36, -36, 0), root.GetChild(2).localPosition);
        // The layout leaves the limit unchanged, and here root x stays 0, unlike the unwrapped
        // line in the Lua test.
        Assert.Equal(100, label.wight);
        Assert.Equal(0f, root.localPosition.x);
    }
}
