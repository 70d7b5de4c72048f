/*
 * Drives the asset pipeline frame by frame against real files. The first test writes a dependency
 * list and three bundle files under the data path. It loads one bundle through the dependency
 * manager, releases it, and waits for the asset manager to drop it once the keep time has passed.
 * It then checks that an unreadable bundle still answers its caller once. The other tests cover
 * name-to-type, folder and suffix mapping, and the hierarchy helpers. The "engine" xUnit
 * collection runs these tests one at a time with the other engine tests, because they share
 * singletons, static flags and the frame loop.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class AssetManagerTests
{
    /// <summary>
    /// Steps one engine frame, then calls the asset manager's Update directly, so queued loads,
    /// callbacks and timed unloads advance once per helper call.
    /// </summary>
    private static void Frame()
    {
        EngineLoop.Step();
        Singleton<AssetManager>.Instance.Update();
    }

    [Fact]
    public void BundleWithDependenciesLoadsCachesAndUnloadsAfterKeepTime()
    {
        string bundles = FilePath.GetDataFilePath("ResBundle/");
        Directory.CreateDirectory(bundles);
        // The line makes hero_modelpkg depend on hero_anipkg and sword_modelpkg. The load callback
        // later checks that both have finished before it runs.
        File.WriteAllText(FilePath.GetDataFilePath(GlobalVariable.Resource_AssetBundle_Depends_Name), "hero_modelpkg:hero_anipkg#sword_modelpkg");
        foreach (string name in new[] { "hero_modelpkg", "hero_anipkg", "sword_modelpkg" })
        {
            File.WriteAllText(bundles + name + ".assetBundle", name);
        }
        ResourceManager.isUseBundle = true;
        Singleton<DependResourceManager>.Instance.InitDependInfo();

        bool loaded = false;
        bool depsFirst = false;
        Singleton<DependResourceManager>.Instance.CreateResource("hero_modelpkg", () =>
        {
            loaded = true;
            depsFirst = Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo("hero_anipkg") != null
                && Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo("sword_modelpkg") != null;
        });
        // Caps the wait at 20 frames so a stalled load fails the assertions instead of hanging the
        // test.
        for (int i = 0; i < 20 && !loaded; i++)
        {
            Frame();
        }
        Assert.True(loaded);
        Assert.True(depsFirst);
        Assert.NotNull(Singleton<ResourceManager>.Instance.GetResourceBundle("hero_modelpkg"));

        // Releasing does not unload at once. The entry stays, marked Delete, with the time it lost
        // its last reference.
        Singleton<DependResourceManager>.Instance.ReleaseResource("hero_modelpkg");
        LoadAssetInfo info = Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo("hero_modelpkg");
        Assert.Equal(ELoadStatus.Delete, info.LoadStatus);
        // Steps until the entry disappears. The loop bound only stops a test that would never end.
        for (int i = 0; i < 30 * 45 && Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo("hero_modelpkg") != null; i++)
        {
            Frame();
        }
        Assert.Null(Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo("hero_modelpkg"));
        // Proves the entry was dropped only after at least the keep time had passed since the
        // release.
        Assert.True(Time.time - info.NullRefTime >= GlobalVariable.g_fAssetKeepTime);

        // A bundle that can't be read still answers its caller, with nothing loaded.
        int answers = 0;
        // No file was ever written for this txtpkg name, so the read fails. The callback must
        // still fire, and exactly once.
        Singleton<ResourceManager>.Instance.CreateResource("missing_txtpkg", (id, param) => answers++);
        for (int i = 0; i < 5; i++)
        {
            Frame();
        }
        Assert.Equal(1, answers);
        Assert.Null(Singleton<ResourceManager>.Instance.GetResource("missing_txtpkg"));
        ResourceManager.isUseBundle = false;
    }

    [Fact]
    public void NamesMapToTypesFoldersAndSuffixes()
    {
        // Names without a known package suffix map to EAssetType.Max.
        Assert.Equal(EAssetType.Effect, FilePath.GetAssetType("st_007_mapclick1_effectpkg"));
        Assert.Equal(EAssetType.Max, FilePath.GetAssetType("noscore"));
        Assert.Equal("ResModel/ModelPKG/point_modelpkg", FilePath.GetResourcePath("point_modelpkg"));
        Assert.Equal("ResSound/hit_soundpkg", FilePath.GetResourcePath("hit_soundpkg"));
        Assert.Equal("ResIcon/hero_iconpkg", FilePath.GetResourcePath("hero_iconpkg"));
        Assert.Equal("ResTxt/", GlobalFunction.GetAssetDocumentPath(EAssetType.Txt));
        Assert.Equal(".unity3d", GlobalFunction.GetResourceSuffix(EAssetType.Scene));
        // Data paths end with the platform folder and the build's version id before the relative
        // path.
        Assert.EndsWith("/android/" + SvnVersion.SvnVersionID + "/ResTxt/a.bytes", FilePath.GetDataFilePath("ResTxt/a.bytes"));
    }

    [Fact]
    public void FindChildAndSetLayerWalkTheHierarchy()
    {
        GameObject root = new GameObject("root");
        GameObject arm = new GameObject("arm");
        GameObject hand = new GameObject("hand");
        // hand sits two levels below root, so both helpers must search past root's direct
        // children.
        arm.transform.SetParent(root.transform);
        hand.transform.SetParent(arm.transform);

        Assert.Same(hand.transform, GlobalFunction.FindChild(root.transform, "hand"));
        Assert.Null(GlobalFunction.FindChild(root.transform, "foot"));
        GlobalFunction.SetLayerRecurrence(root, 5);
        Assert.Equal(5, hand.layer);
    }
}
