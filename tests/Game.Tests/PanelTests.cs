using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PanelTests
{
    private static void Frames(int n)
    {
        for (int i = 0; i < n; i++)
        {
            EngineLoop.Step();
        }
    }

    private static object Lua(LuaManager lua, string expression)
    {
        return lua.DoString("return " + expression)[0];
    }

    // The panel's prefab as its bundle would give it: loaded the way PanelManager loads it, with a
    // title label still in Chinese and an OK button.
    private static void PreparePrefab(string name)
    {
        Singleton<DependResourceManager>.Instance.CreateResource(name + "_uipkg", null);
        Frames(3);
        GameObject prefab = (GameObject)Singleton<ResourceManager>.Instance.GetResource(name + "_uipkg");
        GameObject title = new GameObject("Title");
        title.AddComponent<UILabel>().text = "确定";
        title.transform.parent = prefab.transform;
        new GameObject("BtnOk").transform.parent = prefab.transform;
        GameObject input = new GameObject("Input");
        input.AddComponent<UIInput>();
        input.transform.parent = prefab.transform;
        Singleton<DependResourceManager>.Instance.ReleaseResource(name + "_uipkg");
    }

    [Fact]
    public void LuaOpensAPanelClicksHidesShowsAndClosesIt()
    {
        LuaManager lua = LuaBridgeTests.StartGame();
        PreparePrefab("PanelTestUI");
        lua.DoFile(Path.Combine(LuaBridgeTests.LuaDir, "panel.lua"));
        Frames(3);

        GameObject panel = GameObject.Find("UIRoot_uipkg/Camera/UIParent/PanelTestUI");
        Assert.NotNull(panel.GetComponent<LuaBehaviour>());
        Assert.Equal("決定", Lua(lua, "PanelTestUI.title"));
        // Only numbers are kept from translation: a lone sign or dot is text.
        Assert.True(GlobalFunction.IsNumeric("-1.5") && GlobalFunction.IsNumeric(".5"));
        Assert.False(GlobalFunction.IsNumeric("-") || GlobalFunction.IsNumeric("."));
        UICamera.Notify(panel.transform.Find("BtnOk").gameObject, "OnClick", null);
        UICamera.Notify(panel.transform.Find("BtnOk").gameObject, "OnPress", true);
        UIInput input = panel.transform.Find("Input").GetComponent<UIInput>();
        input.value = "Ann";
        input.Submit();
        Assert.Equal(false, Lua(lua, "PanelTest.Hide()"));
        Assert.Equal(true, Lua(lua, "PanelTest.Show()"));
        lua.DoString("PanelTest.Close()");
        Frames(1);

        Assert.Null(GameObject.Find("UIRoot_uipkg/Camera/UIParent/PanelTestUI"));
        Assert.Equal("Awake 決定,OnShow,opened,Start,click BtnOk,press true,submit Ann,OnHide,OnShow,OnHide,OnDestroy", Lua(lua, "PanelTest.Log()"));
        Assert.Equal(ELoadStatus.Delete, Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo("PanelTestUI_uipkg").LoadStatus);
    }

    [Fact]
    public void PanelManagerReopensHidesPendingLoadsAndTweensEffectPanelsClosed()
    {
        LuaManager lua = LuaBridgeTests.StartGame();
        lua.DoString("Calls = 0 Pm = LuaFramework.LuaHelper.GetPanelManager() "
            + "function Count() Calls = Calls + 1 end "
            + "Pm:CreatePanel('PanelRuleA', Count) Pm:CreatePanel('PanelRuleB') Pm:HidePanel('PanelRuleB') Pm:CreatePanel('TipsUI')");
        Frames(3);
        GameObject parent = GameObject.Find("UIRoot_uipkg/Camera/UIParent");
        Transform a = parent.transform.Find("PanelRuleA");
        a.gameObject.SetActive(false);

        // An open panel is shown again and its callback runs at once, with no second load.
        lua.DoString("Pm:CreatePanel('PanelRuleA', Count)");
        Assert.True(a.gameObject.activeSelf);
        Assert.Equal(2.0, Lua(lua, "Calls"));
        // A panel hidden while it was loading arrives inactive.
        Assert.False(parent.transform.Find("PanelRuleB").gameObject.activeSelf);

        // A panel in the effect list shrinks with the close tween and goes 0.1 s after it.
        Transform tips = parent.transform.Find("TipsUI");
        lua.DoString("Pm:ClosePanel('TipsUI')");
        Frames(2);
        Assert.NotNull(parent.transform.Find("TipsUI"));
        Assert.True(tips.localScale.x < 1f);
        Frames(10);
        Assert.Null(parent.transform.Find("TipsUI"));

        // Opened again while it still shrinks, it stays, back at full size.
        lua.DoString("Pm:CreatePanel('TipsUI')");
        Frames(3);
        tips = parent.transform.Find("TipsUI");
        lua.DoString("Pm:ClosePanel('TipsUI')");
        Frames(2);
        lua.DoString("Pm:CreatePanel('TipsUI')");
        Frames(10);
        Assert.Same(tips, parent.transform.Find("TipsUI"));
        Assert.True(tips.gameObject.activeSelf);
        Assert.Equal(Vector3.one, tips.localScale);

        lua.DoString("Pm:CloseAllPanel()");
        Frames(1);
        Assert.Equal(0, parent.transform.childCount);
    }

    [Fact]
    public void SetUITextureInBundleModeSetsATexture()
    {
        LuaManager lua = LuaBridgeTests.StartGame();
        // Art comes from bundles, as AppMain.Start leaves the resource mode; this one is missing.
        ResourceManager.isUseBundle = true;
        lua.DoString("LuaFramework.LuaHelper.GetPanelManager():CreatePanel('PanelTextureUI')");
        Frames(3);
        UITexture texture = GameObject.Find("UIRoot_uipkg/Camera/UIParent/PanelTextureUI").AddComponent<UITexture>();
        lua.DoString("local panel = UnityEngine.GameObject.Find('UIRoot_uipkg/Camera/UIParent/PanelTextureUI') "
            + "panel:GetComponent('LuaBehaviour'):SetUITexture(panel:GetComponent('UITexture'), 'bg_login_texpkg')");
        Frames(3);

        Assert.Equal("bg_login_texpkg", texture.mainTexture.name);
        lua.DoString("LuaFramework.LuaHelper.GetPanelManager():ClosePanel('PanelTextureUI')");
        Frames(1);
    }
}
