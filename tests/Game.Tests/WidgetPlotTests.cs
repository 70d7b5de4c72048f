/*
 * Plays scene plot 2 on the frame pump and checks what it shows. Each test builds the plot
 * prefab's hierarchy by hand, loads the data tables with bundles off and stubs the Lua stage-data
 * check. It sets ScenePlotMono.ScenePlotID before adding the component. It then steps set numbers
 * of frames and checks the text, slide textures, tweens, masks and skip button along the way. The
 * constructor saves ResourceManager.isUseBundle and Dispose puts it back, because StartPlot
 * switches that static off and other tests in the "engine" collection share it.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class WidgetPlotTests : System.IDisposable
{
    private readonly bool useBundle;

    public WidgetPlotTests()
    {
        // Runs the shared game start before the flag is read, so the saved value is the one the
        // start left.
        WidgetGameStart.Ensure();
        useBundle = ResourceManager.isUseBundle;
    }

    // The game reads bundles after the start; the plot tests read the tables the editor's way.
    public void Dispose()
    {
        ResourceManager.isUseBundle = useBundle;
    }

    /// <summary>
    /// Walks a slash-separated path under root, creating each missing segment as a new child, and
    /// returns the last one. A second call with the same path finds the existing objects, so the
    /// two calls on "frontmask/top/bg" put both components on one object.
    /// </summary>
    private static GameObject Child(GameObject root, string path)
    {
        Transform parent = root.transform;
        GameObject go = null;
        foreach (string name in path.Split('/'))
        {
            Transform found = parent.FindChild(name);
            if (found == null)
            {
                go = new GameObject(name);
                go.transform.parent = parent;
                found = go.transform;
            }
            parent = found;
        }
        return parent.gameObject;
    }

    // The plot prefab's hierarchy, as BattleLogic.PlotAnalysis instantiates it.
    private static GameObject CreatePlotPrefab()
    {
        GameObject root = new GameObject("ScenePlot");
        Child(root, "frontmask/top/bg").AddComponent<UISprite>();
        Child(root, "frontmask/top/bg").AddComponent<TweenColor>();
        Child(root, "frontmask/bottom/bg").AddComponent<UISprite>();
        Child(root, "bg");
        Child(root, "texture/texture1").AddComponent<UITexture>();
        Child(root, "texture/texture1").AddComponent<TweenAlpha>();
        Child(root, "texture/texture1/modelpkg").AddComponent<Animator>();
        Child(root, "texture/texture1/modelpkg/Plane001").AddComponent<MeshRenderer>().material = new Material(Shader.Find("Unlit/Texture"));
        Child(root, "bottom/sayLabel").AddComponent<UILabel>();
        Child(root, "bottom/sayLabel").AddComponent<TypewriterEffect>();
        // A one-second move in group 1 from x = -100 to 0 and a one-second shrink in group 2 from
        // 2 to 1. The first test's checks on the slide (x between -100 and -90 at start, scale
        // between 1.01 and 2 later) fall inside these ends.
        TweenPosition move = Child(root, "effectPosition").AddComponent<TweenPosition>();
        move.tweenGroup = 1;
        move.from = new Vector3(-100, 0, 0);
        move.to = Vector3.zero;
        move.duration = 1f;
        TweenScale scale = Child(root, "effectScale").AddComponent<TweenScale>();
        scale.tweenGroup = 2;
        scale.from = Vector3.one * 2;
        scale.to = Vector3.one;
        scale.duration = 1f;
        Child(root, "effectRotation");
        Child(root, "Skip/ButtonSkip");
        return root;
    }

    private static GameObject StartPlot(int plotID, bool haveStageData)
    {
        WidgetGameStart.Ensure();
        // The tables as the editor and a game without downloaded bundles read them.
        ResourceManager.isUseBundle = false;
        bool loaded = false;
        // LoadAllData reports through its callback. The loop pumps at most ten frames waiting for
        // it and carries on even if it never fires.
        Singleton<DataManager>.Instance.LoadAllData(param => loaded = true);
        for (int i = 0; i < 10 && !loaded; i++)
        {
            EngineLoop.Step();
        }
        // Replaces Game.HaveSeverStageData with a function that returns the given flag. The skip
        // test passes true to get the button shown.
        AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr")
            .DoString("function Game.HaveSeverStageData(id) return " + (haveStageData ? "true" : "false") + " end");
        ScenePlotMono.ScenePlotID = plotID;
        GameObject plot = CreatePlotPrefab();
        plot.AddComponent<ScenePlotMono>();
        return plot;
    }

    [Fact]
    public void ScenePlotPlaysItsSlidesAndLinesToTheEnd()
    {
        GameObject plot = StartPlot(2, false);
        UILabel say = plot.transform.FindChild("bottom/sayLabel").GetComponent<UILabel>();
        Transform texture = plot.transform.FindChild("texture/texture1");

        Assert.Equal("遥か昔、この地には…", say.text);
        Assert.InRange(texture.localPosition.x, -100f, -90f);
        // Without stage data the skip button stays hidden, and the top mask bar starts at height
        // 1.
        Assert.False(plot.transform.FindChild("Skip").gameObject.activeSelf);
        Assert.Equal(1, plot.transform.FindChild("frontmask/top/bg").GetComponent<UISprite>().height);
        EngineLoop.Run(5);
        Assert.Equal("juqing_01_texpkg", texture.GetComponent<UITexture>().mainTexture.name);
        EngineLoop.Run(30);
        Assert.Equal(Vector3.zero, texture.localPosition);

        EngineLoop.Run(15);
        Assert.Equal("そして今、再び。", say.text);
        EngineLoop.Run(20);
        // The last slide goes onto the model's plane.
        Assert.True(texture.FindChild("modelpkg").gameObject.activeSelf);
        Assert.Equal("juqing_02_texpkg", texture.FindChild("modelpkg/Plane001").GetComponent<MeshRenderer>().material.mainTexture.name);
        Assert.InRange(texture.localScale.x, 1.01f, 2f);

        EngineLoop.Run(90);
        // Near the end the background and speech label are hidden, and 40 frames later the whole
        // plot object is gone.
        Assert.False(plot.transform.FindChild("bg").gameObject.activeSelf);
        Assert.False(say.gameObject.activeSelf);
        EngineLoop.Run(40);
        // Unity's overloaded == makes a destroyed object equal null, so this checks that the plot
        // removed itself.
        Assert.True(plot == null);
    }

    [Fact]
    public void SkipIsOfferedWithStageDataAndEndsThePlot()
    {
        GameObject plot = StartPlot(2, true);
        Assert.True(plot.transform.FindChild("Skip").gameObject.activeSelf);
        EngineLoop.Step();

        GameObject button = plot.transform.FindChild("Skip/ButtonSkip").gameObject;
        // Calls the click delegate directly, as a tap on the button would, and one frame later the
        // plot is gone.
        UIEventListener.Get(button).onClick(button);
        EngineLoop.Step();
        Assert.True(plot == null);
    }
}
