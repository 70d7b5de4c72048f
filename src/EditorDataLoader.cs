/*
 * Reads the editor's model, skill, hero, terrain and scene tables from .bytes files under
 * TXT_DATA_PATH and hands each file's raw bytes to the matching static database's ParseData.
 * LoadData parses all five; ReloadTerrainData parses only the terrain table again. TXT_DATA_PATH
 * starts empty, and while it is, each path is "/" followed by the file name.
 */
using UnityEngine;
using System.IO;

/// <summary>
/// 用于加载存在Resources目录的文件  
/// </summary>
public class EditorDataLoader
{
    public static string TXT_DATA_PATH = string.Empty;
    public static readonly string RESOURCES_PATH = "Assets/BuildResData/";
    public static readonly string RESOURCES_PATH_Terr = "Assets/Script/EditTools/Editor/TerrainEdit/";

    public static ModelBaseDataBase ModelData = new ModelBaseDataBase();
    public static SkillDataBase SkillData = new SkillDataBase();
    public static HeroDataBase MonsterData = new HeroDataBase();
    public static TerrainEditorDataBase TerrainData = new TerrainEditorDataBase();

    public static SceneDataBase SceneData = new SceneDataBase();

    public static void ReloadTerrainData()
    {
        TerrainData.ParseData(LoadFileData(TXT_DATA_PATH + "/" + ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.Terrain] + ".bytes"));
    }

    /// <summary>
    /// 读取所有配置表
    /// </summary>
    public static void LoadData()
    {    
        ModelData.ParseData(LoadFileData(TXT_DATA_PATH + "/" + ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.ModelBaseConfig] + ".bytes"));
        SkillData.ParseData(LoadFileData(TXT_DATA_PATH + "/" + ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.SkillConfig] + ".bytes"));      
        MonsterData.ParseData(LoadFileData(TXT_DATA_PATH + "/" + ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.HeroConfig] + ".bytes"));
      
        TerrainData.ParseData(LoadFileData(TXT_DATA_PATH + "/" + ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.Terrain] + ".bytes"));

        SceneData.ParseData(LoadFileData(TXT_DATA_PATH + "/" + ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.Scene] + ".bytes"));
    }

    /// <summary>
    /// 加载数据文件
    /// </summary>
    /// <param name="szFilePath"></param>
    /// <returns></returns>
    static byte[] LoadFileData(string szFilePath)
    {
        // A missing file yields null, which goes straight to ParseData.
        if (!File.Exists(szFilePath))
        {
            return null;
        }

        // The using block closes the stream when the array is returned; FileMode.Open throws if
        // the file disappears after the Exists check.
        using (FileStream pFileStream = new FileStream(szFilePath, FileMode.Open))
        {
            int nBinarySize = (int)pFileStream.Length;
            byte[] pByteArray = new byte[nBinarySize];
            pFileStream.Read(pByteArray, 0, pByteArray.Length);
            return pByteArray;
        }
    }

    /// <summary>
    /// Set to true by AniEditStartUp when a level finishes loading.
    /// </summary>
    public static bool loadFinish = false;
}
