/*
 * Checks small scene components on the frame pump: floating head text, objects that follow a
 * target, the map's fog and lightmap settings, the editor orbit camera and the offscreen render
 * cameras. Each test builds its objects in code, steps EngineLoop a set number of frames and
 * compares transforms, labels, RenderSettings or camera masks with expected numbers. It then
 * destroys what it made and steps once more, so the removal lands before the next test in the
 * shared "engine" collection.
 */
using UnityEngine;
using Xunit;

[Collection("engine")]
public class WidgetSceneTests
{
    [Fact]
    public void HeadTextFloatsGrowsFadesAndGoes()
    {
        GameObject go = new GameObject("headtext");
        UILabel label = go.AddComponent<UILabel>();
        UnitHeadText text = go.AddComponent<UnitHeadText>();
        go.transform.position = new Vector3(1, 2, 0);

        // Offset (0, 1, 0) from (1, 2, 0), with DecHp and the big flag. The label turns red at
        // size 48 and starts 0.8 up at y = 2.8; it reaches the full offset, y = 3, twelve frames
        // later.
        text.Play(new Vector3(0, 1, 0), "-120", HeadTextColorType.DecHp, true);
        Assert.Equal("-120", label.text);
        Assert.Equal(Color.red, label.gradientTop);
        Assert.Equal(48, label.fontSize);
        Assert.Equal(new Vector3(1, 2.8f, 0), go.transform.localPosition);

        EngineLoop.Run(6);
        // The first scale step overshoots to 1.8 times the final 1.2 (big) size.
        Assert.Equal(2.16f, go.transform.localScale.x, 1);
        EngineLoop.Run(6);
        // After twelve frames the overshoot has settled back to the 1.2 big size.
        Assert.Equal(1.2f, go.transform.localScale.x, 2);
        Assert.Equal(new Vector3(1, 3, 0), go.transform.localPosition);
        EngineLoop.Run(22);
        // After 34 frames the label has faded to zero alpha, and eight more frames remove the
        // object.
        Assert.Equal(0f, label.alpha, 2);
        EngineLoop.Run(8);
        Assert.True(go == null);

        GameObject other = new GameObject("headtext2");
        UILabel otherLabel = other.AddComponent<UILabel>();
        other.AddComponent<UnitHeadText>().Play(Vector3.zero, "+5", HeadTextColorType.DeBuff);
        // Types without colours of their own fall back to the AddHp colours.
        Assert.Equal(Color.green, otherLabel.gradientTop);
        // Destroy takes effect at the end of a frame, so a step follows before the test ends.
        Object.Destroy(other);
        EngineLoop.Step();
    }

    [Fact]
    public void FollowersMoveToTheirTargetsAndSceneSettingsApply()
    {
        GameObject target = new GameObject("target");
        target.transform.position = new Vector3(1, 0, 0);
        GameObject mover = new GameObject("mover");
        mover.AddComponent<MoveTowardsMono>().SetAinTrans(target.transform);
        GameObject bubble = new GameObject("SayPaopao");
        bubble.AddComponent<WorldToScreenPosition>().parentTrans = target.transform;

        EngineLoop.Run(3);
        // Three frames bring the mover halfway to the target at x = 1, and the bubble sits 0.3
        // above its parent's position.
        Assert.Equal(0.5f, mover.transform.position.x, 2);
        Assert.Equal(new Vector3(1, 0.3f, 0), bubble.transform.position);
        EngineLoop.Run(3);
        // Once it has arrived the mover is gone.
        Assert.True(mover == null);
        GameObject lost = new GameObject("lost");
        // With no target set, the follower is gone within 31 frames.
        lost.AddComponent<MoveTowardsMono>();
        EngineLoop.Run(31);
        Assert.True(lost == null);

        // A scene's settings object, its fields set before Awake as the scene holds them.
        GameObject map = new GameObject("MapSetting");
        // SetActive(true) later wakes all three components together, with the fields already in
        // place.
        map.SetActive(false);
        MapSetting setting = map.AddComponent<MapSetting>();
        setting.Fog = true;
        setting.FogColor = Color.blue;
        setting.Fogmode = FogMode.Linear;
        setting.LinearFogStart = 10;
        setting.LinearFogEnd = 60;
        MonoLightSetting light = map.AddComponent<MonoLightSetting>();
        Texture2D far = Resources.Load<Texture2D>("lightmap_far_texpkg");
        Texture2D near = Resources.Load<Texture2D>("lightmap_near_texpkg");
        // Two far maps and one near map; the test expects two lightmap entries with the near
        // texture in the second and non-directional mode.
        light.lightFars = new[] { far, far };
        light.lightNear = near;
        map.AddComponent<SceneLightMapInfo>();
        map.SetActive(true);
        EngineLoop.Step();

        Assert.True(RenderSettings.fog);
        Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
        Assert.Equal(60f, RenderSettings.fogEndDistance);
        Assert.Equal(2, LightmapSettings.lightmaps.Length);
        Assert.Same(near, LightmapSettings.lightmaps[1].lightmapNear);
        Assert.Equal(LightmapsMode.NonDirectional, LightmapSettings.lightmapsMode);
        // A colour change after start is not copied out, so the fog stays blue; once IsEditor is
        // set, the next frame applies red.
        setting.FogColor = Color.red;
        EngineLoop.Step();
        Assert.Equal(Color.blue, RenderSettings.fogColor);
        setting.IsEditor = true;
        EngineLoop.Step();
        Assert.Equal(Color.red, RenderSettings.fogColor);

        foreach (GameObject go in new[] { target, bubble, map })
        {
            Object.Destroy(go);
        }
        EngineLoop.Step();
    }

    [Fact]
    public void EditorOrbitCameraFollowsItsLookObject()
    {
        GameObject hero = new GameObject("editorhero");
        hero.transform.position = new Vector3(2, 0, 3);
        GameObject camObject = new GameObject("EditorCamera");
        camObject.AddComponent<Camera>();
        camObject.transform.rotation = Quaternion.Euler(30, 90, 0);
        MouseFollowRotation orbit = camObject.AddComponent<MouseFollowRotation>();
        EngineLoop.Step();

        // Setting the look object also adds TestMove to the hero, and the orbit stays out of edit
        // mode.
        orbit.SetCameraLookObj(hero.transform);
        Assert.NotNull(hero.GetComponent<TestMove>());
        Assert.False(orbit.EditMode);
        // 50 is past the limit the frames clamp the distance to.
        orbit.distance = 50;
        EngineLoop.Run(120);

        // Yaw 90 and pitch 30 from the placed rotation; the distance clamped to 30.
        Vector3 expected = Quaternion.Euler(30, 90, 0) * new Vector3(0, 0, -30) + hero.transform.position;
        // Only x and y are compared, each to one decimal place.
        Assert.Equal(expected.x, camObject.transform.position.x, 1);
        Assert.Equal(expected.y, camObject.transform.position.y, 1);
        Assert.Equal(30f, orbit.distance);
        Object.Destroy(hero);
        Object.Destroy(camObject);
        EngineLoop.Step();
    }

    [Fact]
    public void OffscreenRenderSetsUpItsHelperCameras()
    {
        GameObject camObject = new GameObject("MainCamera");
        // Inactive while cullingMask and blendShader are set, so OffscreenSP starts with both in
        // place.
        camObject.SetActive(false);
        Camera main = camObject.AddComponent<Camera>();
        main.cullingMask = -1;
        OffscreenSP offscreen = camObject.AddComponent<OffscreenSP>();
        offscreen.blendShader = Shader.Find("Custom/Blend");
        camObject.SetActive(true);
        EngineLoop.Step();

        // The main camera's mask is cleared to 0 and its layers go to helper cameras. PreCamera is
        // disabled and draws into preTexture with everything but SpecialEffect and UI. The mid
        // camera draws only Terrain.
        Assert.Equal(0, main.cullingMask);
        Camera pre = camObject.transform.FindChild("PreCamera").GetComponent<Camera>();
        Assert.False(pre.enabled);
        Assert.Same(offscreen.preTexture, pre.targetTexture);
        int hidden = (1 << LayerMask.NameToLayer("SpecialEffect")) | (1 << LayerMask.NameToLayer("UI"));
        Assert.Equal(~hidden, pre.cullingMask);
        Assert.Equal(1 << LayerMask.NameToLayer("Terrain"), offscreen.midCamera.cullingMask);
        Assert.NotNull(camObject.transform.FindChild("SPCamera"));
        // Only checks that the call runs on the set-up cameras without throwing.
        offscreen.SetLuminance(0.5f);

        Object.Destroy(camObject);
        EngineLoop.Step();
    }
}
