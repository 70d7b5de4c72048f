/*
 * Checks how the game's data tables get loaded. DataManager.LoadAllData and
 * ResourceManager.CreateResource only queue work, and that work finishes while AssetManager.Update
 * is called, so each test pumps the asset manager before it asserts. The tests cover loose
 * resources, bundle mode reading a ResTxt data folder in which one table is broken, the editor
 * loader reading a folder directly, and a resource that does not exist.
 * ResourceManager.isUseBundle is static and shared, so each test sets it first, and the bundle
 * test puts it back to false.
 */
using System.IO;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class DataManagerTests
{
    /// <summary>
    /// Calls AssetManager.Update once for each frame asked for; queued loads only complete during
    /// these calls.
    /// </summary>
    private static void PumpAssets(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Singleton<AssetManager>.Instance.Update();
        }
    }

    [Fact]
    public void LoadAllDataParsesEveryTableAndCallsBackOnce()
    {
        ResourceManager.isUseBundle = false;
        PumpAssets(2);
        int calls = 0;
        // Counts how many times the callback runs, so the check below can require exactly one call
        // for the whole set of tables.
        Singleton<DataManager>.Instance.LoadAllData(param => calls++);
        PumpAssets(2);

        DataManager data = Singleton<DataManager>.Instance;
        Assert.Equal(1, calls);
        Assert.Equal("弓箭手", data.GetHeroData(1001).Name);
        Assert.Equal(2, data.GetModelBaseDataByName("kulou").Id);
        Assert.Equal(5, data.GetSkillData(10001).Atk_range);
        Assert.Equal(1.0, data.GetAniEditorData(10001).Skilltime);
        Assert.Equal(2, data.GetTerrainData(1).GroupPathPointList.Count);
        Assert.Equal("決定", data.GetJaLanguageByCN("确定"));
        // A key with no Japanese entry returns an empty string rather than null, while an unknown
        // buff id returns null.
        Assert.Equal(string.Empty, data.GetJaLanguageByCN("未知"));
        Assert.Null(data.GetBuffData(999));
    }

    // Bundle mode reads the tables the data update keeps in ResTxt/; one of them arrived broken.
    [Fact]
    public void ATableThatDoesNotParseIsLoggedAndTheDataStillComesUp()
    {
        // Fills the data folder with a copy of every .bytes table from Resources/ResTxt, so bundle
        // mode finds a complete set; then one table is overwritten below.
        string resTxt = FilePath.GetDataFilePath("ResTxt/");
        Directory.CreateDirectory(resTxt);
        foreach (string table in Directory.GetFiles(Path.Combine(Application.dataPath, "Resources/ResTxt"), "*.bytes"))
        {
            File.Copy(table, resTxt + Path.GetFileName(table), true);
        }
        // A list of five rows that ends after its header.
        File.WriteAllBytes(resTxt + "payconfig_txtpkg.bytes", new byte[] { 15, 0, 1, 12, 0, 0, 0, 5 });
        int errors = 0;
        // Only Error entries are counted; the assert expects exactly one, from the single broken
        // table.
        Application.LogCallback listener = (text, stack, type) => errors += type == LogType.Error ? 1 : 0;
        Application.logMessageReceived += listener;
        int calls = 0;
        ResourceManager.isUseBundle = true;
        try
        {
            Singleton<DataManager>.Instance.LoadAllData(param => calls++);
            PumpAssets(30);
        }
        finally
        {
            // The cleanup runs even when the load throws: it detaches the listener, returns to
            // loose mode, deletes the copied folder and reloads every table from Resources, so
            // later tests in the collection start from complete data.
            Application.logMessageReceived -= listener;
            ResourceManager.isUseBundle = false;
            Directory.Delete(resTxt, true);
            Singleton<DataManager>.Instance.LoadAllData(param => { });
            PumpAssets(30);
        }

        Assert.Equal(1, calls);
        Assert.Equal(1, errors);
        Assert.Equal("弓箭手", Singleton<DataManager>.Instance.GetHeroData(1001).Name);
    }

    [Fact]
    public void EditorDataLoaderReadsTheFiveTablesFromAFolder()
    {
        // TXT_DATA_PATH is static and points the loader at the project's table folder; the asserts
        // follow LoadData directly, with no pumping.
        EditorDataLoader.TXT_DATA_PATH = Application.dataPath + "/Resources/ResTxt";
        EditorDataLoader.LoadData();

        Assert.Equal("gongjianshou_modelpkg", EditorDataLoader.ModelData.GetData(1).Model);
        Assert.Equal(20001, EditorDataLoader.MonsterData.GetData(2001).Skill_normal);
        Assert.Equal(10002, EditorDataLoader.SkillData.GetData(10002).Id);
        Assert.Equal("digong_01_mappkg", EditorDataLoader.SceneData.GetData(1).Res_loc);
        Assert.Equal(2, EditorDataLoader.TerrainData.GetData(1).GroupMonsterbornDataList[0].MonsterbornDataList.Count);
    }

    [Fact]
    public void MissingTableIsReportedAndNeverCalledBack()
    {
        ResourceManager.isUseBundle = false;
        string logged = null;
        Application.LogCallback listener = (text, stack, type) =>
        {
            if (type == LogType.Error)
            {
                logged = text;
            }
        };
        Application.logMessageReceived += listener;
        bool called = false;
        // The callback flag must stay false, and the error text names the resource with the
        // ResTxt/ folder in front of it.
        Singleton<ResourceManager>.Instance.CreateResource("missing_txtpkg", (id, param) => called = true, "missing_txtpkg");
        PumpAssets(2);
        Application.logMessageReceived -= listener;

        Assert.False(called);
        Assert.Equal("ResTxt/missing_txtpkg: Load resource error!!!", logged);
    }
}
