/*
 * Loads the game's config tables and serves lookups into them, as one shared instance. Each table
 * name maps to a parser object, built once in the constructor. LoadAllData asks ResourceManager
 * for every file in ContantVariable.TXT_NAME_ARRAY. Each completed load reaches LoadTxtCallBack,
 * which turns the file name back into an ETXT_NAME, hands the bytes to that table's parser and
 * counts the completion. Once the count reaches ETXT_NAME.Max, either the caller's callback or
 * GameToLuaInterface.LoadDataOK runs. Each getter casts its dictionary entry to the concrete
 * parser type and returns either the whole table or one row.
 */
using System;
using AnimationEditor;
using TerrainEditor;
using System.Collections.Generic;
using UnityEngine;



public class DataManager : Singleton<DataManager>
{
    public DataManager()
    {
        // The getters below cast each entry to a fixed type, so registering a different parser
        // class under a key makes that getter throw InvalidCastException.
        m_TxtDic = new Dictionary<ETXT_NAME, AbstractDataBase>
        {
            {ETXT_NAME.Terrain, new TerrainEditorDataBase()},
            { ETXT_NAME.AniEditor, new AniEditorDataBase()},
            {ETXT_NAME.BuffConfig , new BuffDataBase()},
            {ETXT_NAME.HeroConfig , new HeroDataBase()},
            {ETXT_NAME.ModelBaseConfig , new ModelBaseDataBase()},
            {ETXT_NAME.ProfessionConfig , new ProfessionDataBase()},
            {ETXT_NAME.SkillConfig , new SkillDataBase()},
            {ETXT_NAME.BulletConfig , new BulletDataBase()},
            {ETXT_NAME.Scene , new SceneDataBase()},
            {ETXT_NAME.ItemConfig , new ItemDataBase()},
            {ETXT_NAME.TalentConfig , new TalentDataBase()},
            {ETXT_NAME.LimitConfig , new LimitDataBase()},
            {ETXT_NAME.FuncConfig , new FuncDataBase()},
            {ETXT_NAME.PlotConfig , new PlotDataBase()},
            {ETXT_NAME.ConstConfig, new ConstDataBase()},
            {ETXT_NAME.NpcConfig, new NpcDataBase()},
            {ETXT_NAME.ScenePlotConfig, new ScenePlotConfigDataBase()},
            {ETXT_NAME.SSSConfig, new SSSDataBase() },
            {ETXT_NAME.ChangeLanguageConfig,new ChangeLanguageDataBase() },
            {ETXT_NAME.PayConfig,new PayDataBase() }
        };
    }

    public void LoadAllData(ResourceLoadFinish callBack)
    {
        // Every file is released before the count is reset and before any file is requested again.
        foreach (string tfile in ContantVariable.TXT_NAME_ARRAY)
        {
            Singleton<ResourceManager>.Instance.ReleaseResource(tfile);
        }
        // The count and callback are set before the first request, so a completion that arrives
        // during the request loop sees the reset values. Passing a null callback here selects the
        // LoadDataOK path on completion.
        m_iLoadCount = 0;
        m_LoadAllDataCallBack = callBack;
        foreach (string file in ContantVariable.TXT_NAME_ARRAY)
        {
            // The file name goes in as the request parameter; it is the only thing LoadTxtCallBack
            // uses to tell which table arrived.
            Singleton<ResourceManager>.Instance.CreateResource(file, LoadTxtCallBack, file, null);
        }
    }

    public void LoadLanguageData()
    {
        // Only one file is requested here, so its completion raises the count from 0 to 1; the
        // ready signal below fires from this path only if ETXT_NAME.Max is 1 or less. The stored
        // callback is left as the last LoadAllData set it.
        m_iLoadCount = 0;
        Singleton<ResourceManager>.Instance.CreateResource(ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.ChangeLanguageConfig], LoadTxtCallBack
            , ContantVariable.TXT_NAME_ARRAY[(int)ETXT_NAME.ChangeLanguageConfig], null);
    }

    /// <summary>
    /// Maps a file name to the enum whose value equals its index in TXT_NAME_ARRAY, so the array
    /// order must match the enum order. With duplicate names the first index wins, and a name not
    /// found gives ETXT_NAME.Max.
    /// </summary>
    private ETXT_NAME FindEnum(string szTxtName)
    {
        for (int i = 0; i < ContantVariable.TXT_NAME_ARRAY.Length; i++)
        {
            if (ContantVariable.TXT_NAME_ARRAY[i] == szTxtName)
                return (ETXT_NAME)i;
        }
        return ETXT_NAME.Max;
    }

    /// <summary>
    /// The resource id is not used. The table is found from the file name passed in as the
    /// parameter.
    /// </summary>
    void LoadTxtCallBack(int resid, object param)
    {
        // A parameter that is neither a string nor null throws InvalidCastException here, outside
        // both try blocks.
        string szTxtName = (string)param;
        if (string.IsNullOrEmpty(szTxtName))
        {
            Debug.LogError("Load txtname is null!");
            // This early return skips the count, so a nameless completion never moves the load
            // toward its ready signal.
            return;
        }

        // The outer try catches exceptions thrown by the completion callback or by LoadDataOK, so
        // they are logged rather than passed back to ResourceManager.
        try
        {
            try
            {
                byte[] binary = Singleton<ResourceManager>.Instance.GetBytesResource(szTxtName);

                var eTxt = FindEnum(szTxtName);

                // If FindEnum returned Max, or the enum has no entry in m_TxtDic, this lookup throws
                // and is logged here, and the table is still counted below.
                m_TxtDic[eTxt].ParseData(binary);
            }
            catch (Exception ex)
            {
                Debug.LogError(ex);
            }

            // Completion is counted, not tracked per table: 20 callbacks of any kind fire the
            // ready signal, so one table loading twice can stand in for one that never arrived,
            // and a table that throws is still counted, so the signal still fires.
            if (++m_iLoadCount >= (int)ETXT_NAME.Max)
            {
                // A callback given to LoadAllData takes precedence over the Lua notification, and
                // it is passed null. The field is not cleared after it runs.
                if (m_LoadAllDataCallBack != null)
                {
                    m_LoadAllDataCallBack(null);
                }
                else
                {
                    Singleton<GameToLuaInterface>.Instance.LoadDataOK();
                }
            }
        }
        catch (Exception ex)
        {
            Debug.LogError(ex);
        }
    }

    /// <summary>
    /// Getters return whatever the parser holds, so calling one before its table has loaded gives
    /// that parser's empty or default state.
    /// </summary>
    public TerrainEditorDataArray GetTerrainDataArray()
    {
        return ((TerrainEditorDataBase)m_TxtDic[ETXT_NAME.Terrain]).GetData();
    }

    public TerrainEditorData GetTerrainData(int iID)
    {
        return ((TerrainEditorDataBase)m_TxtDic[ETXT_NAME.Terrain]).GetData(iID);
    }

    public SkillFileData GetAniEditorDataTab()
    {
        return ((AniEditorDataBase)m_TxtDic[ETXT_NAME.AniEditor]).GetData();
    }
    public SkillFrameData GetAniEditorData(int iID)
    {
        return ((AniEditorDataBase)m_TxtDic[ETXT_NAME.AniEditor]).GetData(iID);
    }

    public ModelBaseConfigTable GetModelBaseDataTab()
    {
        return ((ModelBaseDataBase)m_TxtDic[ETXT_NAME.ModelBaseConfig]).GetData();
    }

    public ModelBaseConfig GetModelBaseData(int iID)
    {
        return ((ModelBaseDataBase)m_TxtDic[ETXT_NAME.ModelBaseConfig]).GetData(iID);
    }
    /// <summary>
    /// Looks up the same table as GetModelBaseData, but through the parser's overload that takes a
    /// name instead of an id.
    /// </summary>
    public ModelBaseConfig GetModelBaseDataByName(string p_name)
    {
        return ((ModelBaseDataBase)m_TxtDic[ETXT_NAME.ModelBaseConfig]).GetData(p_name);
    }

    public HeroConfigTable GetHeroDataTab()
    {
        return ((HeroDataBase)m_TxtDic[ETXT_NAME.HeroConfig]).GetData();
    }

    public HeroConfig GetHeroData(int iID)
    {
        return ((HeroDataBase)m_TxtDic[ETXT_NAME.HeroConfig]).GetData(iID);
    }
    public SkillConfigTable GetSkillDataTab()
    {
        return ((SkillDataBase)m_TxtDic[ETXT_NAME.SkillConfig]).GetData();
    }

    public SkillConfig GetSkillData(int iID)
    {
        return ((SkillDataBase)m_TxtDic[ETXT_NAME.SkillConfig]).GetData(iID);
    }

    public ProfessionConfigTable GetProfessionDataTab()
    {
        return ((ProfessionDataBase)m_TxtDic[ETXT_NAME.ProfessionConfig]).GetData();
    }

    public ProfessionConfig GetProfessionData(int iID)
    {
        return ((ProfessionDataBase)m_TxtDic[ETXT_NAME.ProfessionConfig]).GetData(iID);
    }

    public BuffConfig GetBuffData(int iID)
    {
        return ((BuffDataBase)m_TxtDic[ETXT_NAME.BuffConfig]).GetData(iID);
    }

    public BulletConfig GetBulletData(int iID)
    {
        return ((BulletDataBase)m_TxtDic[ETXT_NAME.BulletConfig]).GetData(iID);
    }
    
    public SceneConfigTable GetSceneDataTab()
    {
        return ((SceneDataBase)m_TxtDic[ETXT_NAME.Scene]).GetData();
    }

    public SceneConfig GetSceneConfigData(int iID)
    {
        return ((SceneDataBase)m_TxtDic[ETXT_NAME.Scene]).GetData(iID);
    }

    public ItemConfigTable GetItemDataTab()
    {
        return ((ItemDataBase)m_TxtDic[ETXT_NAME.ItemConfig]).GetData();
    }

    public ItemConfig GetItemConfig(int iID)
    {
        return ((ItemDataBase)m_TxtDic[ETXT_NAME.ItemConfig]).GetData(iID);
    }

    public TalentConfig GetTalentConfig(int iID)
    {
        return ((TalentDataBase)m_TxtDic[ETXT_NAME.TalentConfig]).GetData(iID);
    }

    public LimitConfig GetLimitConfig(int iID)
    {
        return ((LimitDataBase)m_TxtDic[ETXT_NAME.LimitConfig]).GetData(iID);
    }

    public FuncConfig GetFuncConfig(int iID)
    {
        return ((FuncDataBase)m_TxtDic[ETXT_NAME.FuncConfig]).GetData(iID);
    }

    public PlotConfig GetPlotConfig(int iID)
    {
        return ((PlotDataBase)m_TxtDic[ETXT_NAME.PlotConfig]).GetData(iID);
    }

    public ConstConfig GetConstConfig(int iID)
    {
        return ((ConstDataBase)m_TxtDic[ETXT_NAME.ConstConfig]).GetData(iID);
    }

    public NpcConfig GetNpcConfig(int iID)
    {
        return ((NpcDataBase)m_TxtDic[ETXT_NAME.NpcConfig]).GetData(iID);
    }

    public ScenePlotConfig GetScenePlotConfig(int iID)
    {
        return ((ScenePlotConfigDataBase)m_TxtDic[ETXT_NAME.ScenePlotConfig]).GetData(iID);
    }

    public SSSConfig GetSSSConfig(int iID)
    {
        return ((SSSDataBase)m_TxtDic[ETXT_NAME.SSSConfig]).GetData(iID);
    }
    public ChangeLanguageConfigTable GetChangeLanguageCongfigTable()
    {
        return ((ChangeLanguageDataBase)m_TxtDic[ETXT_NAME.ChangeLanguageConfig]).GetData();
    }
    /// <summary>
    /// The string is handed unchanged to GetJaLanguge on the ChangeLanguageConfig parser.
    /// </summary>
    public string GetJaLanguageByCN(string cn)
    {
        return ((ChangeLanguageDataBase)m_TxtDic[ETXT_NAME.ChangeLanguageConfig]).GetJaLanguge(cn);
    }
    public PayConfig GetPayConfig(int id)
    {
        return ((PayDataBase)m_TxtDic[ETXT_NAME.PayConfig]).GetData(id);
    }
    public PayConfigTable GetPayConfigTable()
    {
        return ((PayDataBase)m_TxtDic[ETXT_NAME.PayConfig]).GetData();
    }
    /// <summary>
    /// Filled once in the constructor and never replaced, so each ETXT_NAME keeps one parser
    /// instance for the life of the singleton.
    /// </summary>
    private Dictionary<ETXT_NAME, AbstractDataBase> m_TxtDic;
    /// <summary>
    /// Counts completions since the last reset by LoadAllData or LoadLanguageData.
    /// </summary>
    private int m_iLoadCount;
    /// <summary>
    /// 加载完毕回调
    /// </summary>
    private ResourceLoadFinish m_LoadAllDataCallBack;
}
