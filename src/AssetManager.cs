/*
 * Tracks loaded assets in two name-keyed tables, one for loads in flight and one for finished
 * ones, and gives each request a callback id. LoadLocalResource loads at once through
 * Resources.Load, while LoadLocalAsset starts a WWW read of an asset bundle file; both reuse a
 * finished entry when one exists. Callbacks do not run inside these two load calls. Update runs
 * the queued finish callbacks, then moves at most one completed WWW load per frame into the
 * finished table, then unloads released entries that have stayed unused long enough.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AssetManager : Singleton<AssetManager>
{
    /// <summary>
    /// Seconds added up outside battle since the last unload scan in UpdateNullRefAsset; it is
    /// reset to zero once it passes 2.
    /// </summary>
    private float                                        UpdateTime;

    /// <summary>
    /// Completed entries, including Resources loads; the unload passes remove entries only from
    /// this table.
    /// </summary>
    private Dictionary<string, LoadAssetInfo>            m_mapLocalAssetLoadFinish       = new Dictionary<string, LoadAssetInfo>();
    /// <summary>
    /// Asset bundle loads whose WWW is still in flight; several requests for one name share one
    /// entry and its callbacks.
    /// </summary>
    private Dictionary<string, LoadAssetInfo>            m_mapLocalAssetLoading          = new Dictionary<string, LoadAssetInfo>();
 
    /// <summary>
    /// Names of finished entries whose new callbacks must run on the next Update; cleared after
    /// each pass.
    /// </summary>
    private List<string>                                 m_listLoadFinishCallback        = new List<string>();

    /// <summary>
    /// 同步加载 
    /// </summary> 
    public AssetLoadRet LoadResourceSynchro(string name, LoadLocalResourceCallback loadCallBack, LoadLocalAssetCallback assetloadCallBack)
    {
        // Only a cached entry is served: its callback runs at once with progress 1, while a miss
        // returns a result with no name and runs no callback.
        EAssetType eType = FilePath.GetAssetType(name);
        AssetLoadRet ret = new AssetLoadRet();

        LoadAssetInfo info = GetLocalAssetFinsishInfo(name);
        if(info != null)
        {     
            info.AddRef();
            ret.name = name;

            //同步加载，直接执行回调
            loadCallBack(eType, name, info.resObject, 1, null);
            return ret;
        }

        return ret;
    }

    /// <summary>
    /// 加载原始资源
    /// </summary> 
  
    public AssetLoadRet LoadLocalResource(EAssetType eType, string strAssetName, LoadLocalResourceCallback loadCallBack, LoadLocalProgress loadProgress, object callBackParam)
    {
        if (string.IsNullOrEmpty(strAssetName))
        {
            Debug.LogError("LoadLocalResource failed asset name is null");
            return null; 
        }

        AssetLoadRet ret = new AssetLoadRet();

        LoadResourceCallback callbackClass = new LoadResourceCallback(loadCallBack, loadProgress, callBackParam);

        // A finished entry is reused: the callback is attached and the name queued, so
        // UpdateFinishCallback fires it on the next Update rather than inside this call.
        LoadAssetInfo info = GetLocalAssetFinsishInfo(strAssetName);
        if (info != null)
        {
            // Reset is applied only to entries in Delete state, the state UpdateNullRefAsset waits
            // for before unloading.
            if (info.LoadStatus == ELoadStatus.Delete)
                info.Reset();

            ret.id = info.AddCallbackParam(callbackClass);
            ret.name = strAssetName;
            m_listLoadFinishCallback.Add(strAssetName);
            return ret;
        }

        string strPath = GlobalFunction.GetResourcePath(eType) + "/" + strAssetName;
        // Resources.Load returns the object at once, so a hit goes straight into the finished
        // table with BundleRes false; its callback still waits for the queue.
        Object obj = Resources.Load(strPath);

        if (obj != null)
        {
            info = new LoadAssetInfo();
            info.Name = strAssetName;
            info.AssetType = eType;
            info.LoadStatus = ELoadStatus.Finish;
            info.resObject = obj;
            info.BundleRes = false;

            ret.id = info.AddCallbackParam(callbackClass);
            ret.name = strAssetName;

            if (!m_listLoadFinishCallback.Contains(strAssetName))
                m_listLoadFinishCallback.Add(strAssetName);

            m_mapLocalAssetLoadFinish.Add(strAssetName, info);
            return ret;
        }

        // A missing resource returns null instead of a result, so callers must check before
        // reading id or name.
        Debug.LogError(strPath + ": Load resource error!!!");

        return null;
    }

    /// <summary>
    /// 加载AB资源
    /// </summary> 
    /// <param name="strName">文件名,不包括扩展名</param>   
    public AssetLoadRet LoadLocalAsset(EAssetType eType, string strAssetName, LoadLocalAssetCallback loadCallBack, LoadLocalProgress loadProgress, object callBackParam)
    {
        if (string.IsNullOrEmpty(strAssetName))
        {
            Debug.LogError("LoadlocalAsset failed asset name is null");
            return null;
        }

        //创建返回值
        AssetLoadRet ret = new AssetLoadRet();
        LoadAssetCallback callbackClass = new LoadAssetCallback(loadCallBack, loadProgress, callBackParam);

        // Lookup order is finished table, then in-flight table, then a new WWW, so one name never
        // has two downloads at once.
        LoadAssetInfo info = GetLocalAssetFinsishInfo(strAssetName);
        if (info != null)
        {
            if (info.LoadStatus == ELoadStatus.Delete)
                info.Reset();

            ret.id = info.AddCallbackParam(callbackClass);
            ret.name = strAssetName;
            m_listLoadFinishCallback.Add(strAssetName);
            return ret;
        }

        info = GetLocalAssetLoadingInfo(strAssetName);
        if (info == null)
        {
            info = new LoadAssetInfo();
            info.Name = strAssetName;
            info.AssetType = eType;
            info.LoadStatus = ELoadStatus.Start;
            info.BundleRes = true;

            // Lua files and the two named UI packages read from the streaming path, except that a
            // Lua bundle already present under ResLua in the data path takes precedence.
            bool bReadStreaming = false;
            if (eType == EAssetType.Lua || strAssetName == "LoadingUI_uipkg" || strAssetName == "MessageBoxUI_uipkg")
            {
                bReadStreaming = true;
            }

            if (eType == EAssetType.Lua)
            {
                string reloadName = FilePath.GetDataFilePath("ResLua/" + strAssetName + ".assetBundle", false);
                if (File.Exists(reloadName))
                {
                    bReadStreaming = false;
                }
            }

            string strPath = "file:///" + FilePath.GetDataFilePath(GlobalFunction.GetAssetDocumentPath(eType) + strAssetName + GlobalFunction.GetResourceSuffix(eType), bReadStreaming);
            if (bReadStreaming)
            {
                strPath = FilePath.GetDataFilePath(GlobalFunction.GetAssetDocumentPath(eType) + strAssetName + GlobalFunction.GetResourceSuffix(eType), bReadStreaming);
                Debug.Log("LoadFromStreaming  strPath=" + strPath);
            }

            if (eType == EAssetType.Effect)
            {
                string effectDataPath = FilePath.GetDataFilePath(GlobalFunction.GetAssetDocumentPath(eType) + strAssetName + GlobalFunction.GetResourceSuffix(eType), bReadStreaming);
                if (!FileUtils.FileExists(effectDataPath))
                {
                    bReadStreaming = true;
                    strPath = "file:///" + FilePath.GetDataFilePath(GlobalFunction.GetAssetDocumentPath(eType) + strAssetName + GlobalFunction.GetResourceSuffix(eType), bReadStreaming);
                    if (bReadStreaming)
                    {
                        strPath = FilePath.GetDataFilePath(GlobalFunction.GetAssetDocumentPath(eType) + strAssetName + GlobalFunction.GetResourceSuffix(eType), bReadStreaming);
                        Debug.Log("LoadFromStreaming  strPath=" + strPath);
                    }
                }
            }

            info.www = new WWW(strPath);

            m_mapLocalAssetLoading.Add(strAssetName, info);
        }

        // Each request, new or joining an in-flight load, gets its own id from the shared entry;
        // pass it to DeleteAsset(name, id) to release it.
        ret.id = info.AddCallbackParam(callbackClass);
        ret.name = strAssetName;
        return ret;
    }

    /// <summary>
    /// 删除资源 
    /// 先删除回调中list对应id，再调用
    /// </summary>
    /// <param name="sResName">资源名称，不包括扩展名</param>
    /// <param name="id">资源引用标识</param>
    public bool DeleteAsset(string sResName, int nId)
    {
        // Returns true exactly when the entry's Delete returns 0; a name in neither table logs an
        // error and still returns true.
        LoadAssetInfo info = GetLocalAssetFinsishInfo(sResName);
        if (info != null)
        {
            int res = info.Delete(nId);
            if (res == 0)
                return true;

            return false;
        }

        LoadAssetInfo loadInfo = GetLocalAssetLoadingInfo(sResName);
        if (loadInfo != null)
        {
            int res = loadInfo.Delete(nId);
            if (res == 0)
                return true;

            return false;
        }

        Debug.LogError("Delete not exist asset : " + sResName);
        return true;
    }

    /// <summary>
    /// 删除字典里的ab包资源
    /// </summary> 
    public bool DeleteAsset(string sResName)
    {
        // Same lookup order as the id overload, but releases without an id and returns true
        // without logging for unknown names.
        LoadAssetInfo info = GetLocalAssetFinsishInfo(sResName);
        if (info != null)
        {
            int res = info.Delete();
            if (res == 0)
                return true;

            return false;
        }

        LoadAssetInfo loadInfo = GetLocalAssetLoadingInfo(sResName);
        if (loadInfo != null)
        {
            int res = loadInfo.Delete();
            if (res == 0)
                return true;

            return false;
        }
        return true;
    }

    /// <summary>
    /// 主更新
    /// </summary> 
    public void Update()
    {
        // Queued callbacks from cache hits and Resources loads run first, then in-flight loads
        // advance, then released entries may be unloaded.
        UpdateFinishCallback();
        UpdateLoadAsset();
        UpdateNullRefAsset();
    }

    /// <summary>
    /// 处理资源回调
    /// </summary>
    private void UpdateFinishCallback()
    {
        for (int i = 0; i < m_listLoadFinishCallback.Count; ++i)
        {
            LoadAssetInfo loadInfo = GetLocalAssetFinsishInfo(m_listLoadFinishCallback[i]);
            if (loadInfo != null)
            {
                loadInfo.HandleProgress();
                loadInfo.HandleFinish();
            }
        }

        m_listLoadFinishCallback.Clear();
    }

    /// <summary>
    /// 遍历加载事件队列，加载完成则做回调
    /// </summary>
    private void UpdateLoadAsset()
    {
        // Each removal inside the foreach is followed at once by return or break, because
        // enumerating a Dictionary after changing it throws. Thus at most one load is settled per
        // frame, and entries after it get no progress update that frame.
        if (m_mapLocalAssetLoading.Count > 0)
        {
            foreach (KeyValuePair<string, LoadAssetInfo> item in m_mapLocalAssetLoading)
            {
                LoadAssetInfo info = item.Value;
                if (info == null || info.www == null)
                {
                    Debug.LogError("Update LoadAssetInfo is null name is " + item.Key);
                    m_mapLocalAssetLoading.Remove(item.Key);
                    return;
                }
                //处理加载资源进度
                info.HandleProgress();

                //检测是否加载完毕
                if (!info.www.isDone)
                    continue;

                if (info.www.error != null)
                {
                    Debug.LogError("load asset error name is " + item.Key + "  error : "+info.www.error);
                    // The callbacks still run, finding no asset, so callers are not left waiting.
                    info.HandleFinish();
                    m_mapLocalAssetLoading.Remove(item.Key);
                }
                else
                {
                    // An entry released while still loading skips its callbacks and stays in
                    // Delete state, so it is cached only for UpdateNullRefAsset to collect.
                    if (info.LoadStatus != ELoadStatus.Delete)
                    {
                        //处理回调
                        info.HandleFinish();
                        //保存状态
                        info.LoadStatus = ELoadStatus.Finish;
                    }

                    //存入加载完毕表
                    m_mapLocalAssetLoadFinish.Add(item.Key, info);

                    //移除队列
                    m_mapLocalAssetLoading.Remove(item.Key);
                }

                break;
            }
        }
    }

    /// <summary>
    /// 无效资源释放
    /// 1.需要可配置回收时间，（注意跳场景资源回收时间）
    /// 2.由于忘记释放，导致的内存溢出
    /// </summary>
    private void UpdateNullRefAsset()
    {
        // Unloading pauses during battle; outside it a scan runs after more than 2 seconds of
        // added frame time.
        if (m_mapLocalAssetLoadFinish.Count > 0 && !Singleton<BattleLogic>.Instance.isInBattle)
        {
            UpdateTime += Time.deltaTime;

            if (UpdateTime > 2)
            {
                UpdateTime = 0;
                foreach (var item in m_mapLocalAssetLoadFinish)
                {
                    LoadAssetInfo info = item.Value;

                    // Example: with g_fAssetKeepTime 10 and NullRefTime 100, the entry goes at the
                    // first scan after Time.time reaches 110; one entry at most is removed per
                    // scan.
                    if (info.LoadStatus == ELoadStatus.Delete && Time.time - info.NullRefTime >= GlobalVariable.g_fAssetKeepTime)
                    {
                        //UNITY内部函数，卸载AssetBundle包资源        
                        info.UnloadAssetBundle();

                        //从管理器中删除该条记录
                        m_mapLocalAssetLoadFinish.Remove(item.Key);
                        break;
                    }
                }
            }
        }
    }

    

    /// <summary>
    /// Unloads the named entry at once, ignoring the keep time, but only if it is already in Delete
    /// state; otherwise nothing happens. After an unload it asks Unity to drop unused assets and
    /// runs a full garbage collection.
    /// </summary>
    public void ForceRemoveResource(string name)
    {
        if (m_mapLocalAssetLoadFinish.Count > 0)
        { 
            foreach (var item in m_mapLocalAssetLoadFinish)
            {
                LoadAssetInfo info = item.Value;
                if (info.LoadStatus == ELoadStatus.Delete && info.Name == name)
                { 
                    info.UnloadAssetBundle();
                    m_mapLocalAssetLoadFinish.Remove(item.Key);
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                    break;
                }
            }
        }
    }
    
    /// <summary>
    /// 获取本地资源信息
    /// </summary>
    public LoadAssetInfo GetLocalAssetFinsishInfo(string strName)
    {
        // Null or empty names return null before the lookup, which also keeps TryGetValue from
        // throwing on null.
        if (string.IsNullOrEmpty(strName))
            return null;

        LoadAssetInfo info = null;
        if (m_mapLocalAssetLoadFinish.TryGetValue(strName, out info))
            return info;

        return null;
    }

    /// <summary>
    /// 获取本地加载信息
    /// </summary> 
    public LoadAssetInfo GetLocalAssetLoadingInfo(string strName)
    {
        if (string.IsNullOrEmpty(strName))
            return null;

        LoadAssetInfo info = null;
        if (m_mapLocalAssetLoading.TryGetValue(strName, out info))
            return info;

        return null;
    }

}
