using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源管理：按名字加载、取用和释放资源。打包模式（isUseBundle）从 AssetBundle 文件加载，
/// 否则从 Resources 加载；实际加载交给 AssetManager，回调在其 Update 中发出。
/// </summary>
public class ResourceManager : Singleton<ResourceManager>
{
    public static bool isUseBundle = false;

    private class LoadRequest
    {
        public AssetLoadFinish finishCallback;
        public AssetLoadProgress progressCallback;
        public object param;
    }

    /// <summary>
    /// The AssetManager ids of the live requests per name, oldest first.
    /// </summary>
    private Dictionary<string, List<int>> m_RequestIds = new Dictionary<string, List<int>>();

    public void CreateResource(string name, AssetLoadFinish callBack = null, object param = null, AssetLoadProgress progress = null)
    {
        EAssetType eType = FilePath.GetAssetType(name);
        LoadRequest request = new LoadRequest();
        request.finishCallback = callBack;
        request.progressCallback = progress;
        request.param = param;

        AssetLoadRet ret;
        if (isUseBundle)
        {
            ret = Singleton<AssetManager>.Instance.LoadLocalAsset(eType, name, OnAssetLoaded, OnLoadProgress, request);
        }
        else
        {
            ret = Singleton<AssetManager>.Instance.LoadLocalResource(eType, name, OnResourceLoaded, OnLoadProgress, request);
        }
        if (ret == null)
        {
            return;
        }

        List<int> ids;
        if (!m_RequestIds.TryGetValue(name, out ids))
        {
            ids = new List<int>();
            m_RequestIds.Add(name, ids);
        }
        ids.Add(ret.id);
    }

    private void OnAssetLoaded(EAssetType type, string name, WWW www, int resid, object param)
    {
        LoadRequest request = (LoadRequest)param;
        if (request.finishCallback != null)
        {
            request.finishCallback(resid, request.param);
        }
    }

    private void OnResourceLoaded(EAssetType type, string name, Object obj, int resid, object param)
    {
        LoadRequest request = (LoadRequest)param;
        if (request.finishCallback != null)
        {
            request.finishCallback(resid, request.param);
        }
    }

    private void OnLoadProgress(EAssetType type, string name, float progress, int resid, object param)
    {
        LoadRequest request = (LoadRequest)param;
        if (request.progressCallback != null)
        {
            request.progressCallback(resid, request.param, progress);
        }
    }

    /// <summary>
    /// AssetManager calls back before it files a finished bundle, so a callback finds it among the
    /// loading ones.
    /// </summary>
    private LoadAssetInfo GetLoadedInfo(string name)
    {
        LoadAssetInfo info = Singleton<AssetManager>.Instance.GetLocalAssetFinsishInfo(name);
        if (info == null)
        {
            info = Singleton<AssetManager>.Instance.GetLocalAssetLoadingInfo(name);
        }
        return info;
    }

    /// <summary>
    /// The loaded object, null until its load has finished.
    /// </summary>
    public Object GetResource(string name)
    {
        LoadAssetInfo info = GetLoadedInfo(name);
        if (info == null)
        {
            return null;
        }
        if (info.BundleRes)
        {
            return GetResourceFromBundle(name);
        }
        return info.resObject;
    }

    public Object GetResourceFromBundle(string name)
    {
        AssetBundle bundle = GetResourceBundle(name);
        if (bundle == null)
        {
            return null;
        }
        return bundle.mainAsset;
    }

    public AssetBundle GetResourceBundle(string name)
    {
        LoadAssetInfo info = GetLoadedInfo(name);
        if (info == null || info.www == null)
        {
            return null;
        }
        return info.www.assetBundle;
    }

    /// <summary>
    /// The raw bytes of a loaded table or text resource.
    /// </summary>
    public byte[] GetBytesResource(string name)
    {
        LoadAssetInfo info = GetLoadedInfo(name);
        if (info == null)
        {
            return null;
        }
        if (info.www != null)
        {
            return info.www.bytes;
        }
        TextAsset text = info.resObject as TextAsset;
        return text != null ? text.bytes : null;
    }

    /// <summary>
    /// Releases the oldest request of this name; AssetManager unloads the asset once no request
    /// holds it. A table no request holds is unloaded at once, so the next load reads its file
    /// again (a data update may have patched it).
    /// </summary>
    public void ReleaseResource(string name)
    {
        List<int> ids;
        if (m_RequestIds.TryGetValue(name, out ids) && ids.Count > 0)
        {
            int id = ids[0];
            ids.RemoveAt(0);
            if (Singleton<AssetManager>.Instance.DeleteAsset(name, id) && FilePath.GetAssetType(name) == EAssetType.Txt)
            {
                Singleton<AssetManager>.Instance.ForceRemoveResource(name);
            }
        }
    }
}
