/*
 * Drives the debug and test tools frame by frame through EngineLoop: DebugManager markers switched
 * on from the Lua interface, two test cameras following a TestMove target, AniEditStringRes
 * reading its ini text, BulletEdit moving a bullet, and TestResource printing skill times.
 * DebugToolTests loads all data in loose-resource mode in its constructor, which xUnit runs before
 * every test, and Dispose restores the earlier mode. The DebugManager instance is shared, so the
 * test that switches isDebug on switches it off again at the end.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DebugTests
{
    [Fact]
    public void LuaTurnsDebugOnAndDebugManagerPlacesAndClearsMarkers()
    {
        WidgetGameStart.Ensure();
        DebugManager debug = DebugManager.GetInstace();
        // With isDebug off, ShowSphere places nothing, which the following Find confirms.
        debug.isDebug = false;
        debug.ShowSphere(Vector3.zero, 1f);
        Assert.Null(GameObject.Find("Sphere"));

        // Only this Lua-facing call sits between the two checks, and afterwards isDebug is on.
        Singleton<LuaToGameInterface>.Instance.GetBattleUnitState();
        Assert.True(debug.isDebug);
        Assert.Same(debug, GameObject.Find("AppMain").GetComponent<DebugManager>());

        Vector3 first = new Vector3(1, 0, 2);
        debug.ShowPostionList(new List<Vector3> { first, new Vector3(3, 0, 4) });
        // Markers are found by their clone name, and the first one found is the marker at the
        // first position.
        GameObject marker = GameObject.Find("Cube(Clone)(Clone)");
        Assert.Equal(first, marker.transform.localPosition);
        Assert.Equal(new Vector3(0.1f, 0.8f, 0.1f), marker.transform.localScale);
        // One frame is stepped after clearing, so the removal takes effect before the next Find,
        // which then reaches the second marker at (3,0,4).
        debug.clearPostion(first);
        EngineLoop.Step();
        Assert.Equal(new Vector3(3, 0, 4), GameObject.Find("Cube(Clone)(Clone)").transform.localPosition);
        debug.clearPostionList();

        debug.ShowSphere(new Vector3(5, 0, 5), 2f);
        // A sphere of radius 2 gets scale 4 on x and z, which is the diameter, and a fixed 0.3 on
        // y.
        Assert.Equal(new Vector3(4, 0.3f, 4), GameObject.Find("Sphere").transform.localScale);
        // Seventy frames later the sphere is gone, and after clearPostionList no marker remains.
        EngineLoop.Run(70);
        Assert.Null(GameObject.Find("Sphere"));
        Assert.Null(GameObject.Find("Cube(Clone)(Clone)"));
        debug.isDebug = false;
    }

    [Fact]
    public void TestCamerasFollowTheMovedTarget()
    {
        GameObject hero = new GameObject("hero");
        TestMove move = hero.AddComponent<TestMove>();
        GameObject camObject = new GameObject("TestCam");
        camObject.AddComponent<Camera>();
        TestCam cam = camObject.AddComponent<TestCam>();
        cam.m_LookTarget = hero.transform;
        GameObject newCamObject = new GameObject("TestNewCam");
        newCamObject.AddComponent<Camera>();
        TestNewCam newCam = newCamObject.AddComponent<TestNewCam>();
        newCam.m_LookTarget = hero.transform;

        // One step first, so the components start before the hero is moved.
        EngineLoop.Step();
        move.Move(new Vector3(10, 0, 20));
        // A second move only 0.05 away leaves the hero where the first move put it.
        move.Move(new Vector3(10.05f, 0, 20));
        Assert.Equal(new Vector3(10, 0, 20), hero.transform.position);
        EngineLoop.Run(200);

        Vector3 pos = camObject.transform.position;
        // An offset of 7.07 on both x and z equals 10 × 0.707, a distance of 10 along the 45°
        // diagonal, with the camera 5 above.
        Assert.Equal(10 - 7.07f, pos.x, 2);
        Assert.Equal(20 - 7.07f, pos.z, 2);
        Assert.Equal(5f, pos.y, 1);
        Vector3 toHero = (hero.transform.position - pos).normalized;
        Assert.Equal(toHero.x, camObject.transform.forward.x, 3);
        Vector3 newPos = newCamObject.transform.position;
        // TestNewCam is placed by its own fields: m_fDistance × 0.707 back on x, at height
        // m_fHeight.
        Assert.Equal(10 - 0.707f * newCam.m_fDistance, newPos.x, 1);
        Assert.Equal(newCam.m_fHeight, newPos.y, 1);
        Object.Destroy(hero);
        Object.Destroy(camObject);
        Object.Destroy(newCamObject);
        EngineLoop.Step();
    }
}

[Collection("engine")]
public class DebugEditorTextTests
{
    [Fact]
    public void AniEditStringResReadsItsIniTextAndAnswersGet()
    {
        // As the editor scene holds it: the TextAsset is set on the component before Awake.
        GameObject holder = new GameObject("AniEditStringRes");
        holder.SetActive(false);
        holder.AddComponent<AniEditStringRes>().text = Resources.Load<TextAsset>("AniEditStringRes");
        holder.SetActive(true);

        // Lookups ignore case: "SkillID" and "skillid" find the same entry.
        Assert.Equal("技能ID", AniEditStringRes.Get("SkillID").title);
        Assert.Equal(80f, AniEditStringRes.Get("skillid").width);
        Assert.Equal(120f, AniEditStringRes.Get("ModelName").width);
        Assert.Equal(100f, AniEditStringRes.Get("Save").width);
        // An unknown key still returns an entry, with the key itself as the title and a width of
        // 100.
        AniEditStringRes.AniEditTextInfo missing = AniEditStringRes.Get("Unknown");
        Assert.Equal("Unknown", missing.title);
        Assert.Equal(100f, missing.width);
        Object.Destroy(holder);
    }
}

[Collection("engine")]
public class DebugToolTests : System.IDisposable
{
    private readonly bool useBundle;

    public DebugToolTests()
    {
        WidgetGameStart.Ensure();
        useBundle = ResourceManager.isUseBundle;
        ResourceManager.isUseBundle = false;
        bool loaded = false;
        Singleton<DataManager>.Instance.LoadAllData(param => loaded = true);
        // Steps at most 10 frames and stops as soon as the load callback has run.
        for (int i = 0; i < 10 && !loaded; i++)
        {
            EngineLoop.Step();
        }
    }

    public void Dispose()
    {
        ResourceManager.isUseBundle = useBundle;
    }

    [Fact]
    public void BulletEditDrivesBulletsOnTheFixedStep()
    {
        GameObject editor = new GameObject("BulletEdit");
        editor.AddComponent<BulletEdit>();
        GameObject aim = new GameObject("aim");
        aim.transform.position = new Vector3(0, 0, 50);
        // The bullet starts at the origin and is aimed at a target 50 ahead on z; after 3 frames
        // its transform exists, and 10 frames later it has moved further along z.
        Bullet bullet = Singleton<BulletManager>.Instance.CreateBulletID(Vector3.zero, aim.transform, 1);
        EngineLoop.Run(3);
        Assert.NotNull(bullet.bulletTransform);
        float z = bullet.bulletTransform.position.z;

        EngineLoop.Run(10);
        Assert.True(bullet.bulletTransform.position.z > z);
        Singleton<BulletManager>.Instance.RemoveBullet(bullet);
        Object.Destroy(editor);
        Object.Destroy(aim);
        EngineLoop.Step();
    }

    [Fact]
    public void TestResourcePrintsTheSkillTimes()
    {
        GameObject go = new GameObject("TestResource");
        TestResource test = go.AddComponent<TestResource>();
        // Console output is redirected so the printed text can be searched, and the finally block
        // restores it even if printing throws.
        System.IO.TextWriter console = System.Console.Out;
        System.IO.StringWriter output = new System.IO.StringWriter();
        System.Console.SetOut(output);
        try
        {
            test.PrintTxtData();
        }
        finally
        {
            System.Console.SetOut(console);
        }
        // Skill 10001 has a skill time of 1, the same value DataManagerTests reads through
        // GetAniEditorData.
        Assert.Contains("10001  ----- >>>>1", output.ToString());
        Object.Destroy(go);
        EngineLoop.Step();
    }
}
