/*
 * Per-asset bookkeeping for the loader. Every reference and every waiting callback gets an id from
 * one counter, and the list of ids serves as the reference count. HandleProgress and HandleFinish
 * pass state to the waiting callbacks, and Delete releases ids. When no ids remain, the asset is
 * marked Delete and the time is stamped so it can be unloaded later. Reset returns the asset to
 * Finish, and UnloadAssetBundle drops the loaded data.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一个本地资源的加载信息：状态、加载结果、引用和等待中的回调
/// </summary>
public class LoadAssetInfo
{
    public string Name;
    public EAssetType AssetType;
    public ELoadStatus LoadStatus;
    public Object resObject;
    public bool BundleRes;
    public WWW www;
    /// <summary>
    /// Time.time when the last reference was released; the asset is unloaded a keep time later.
    /// </summary>
    public float NullRefTime;

    /// <summary>
    /// Ids start at 1 and are never reused within one LoadAssetInfo, so a stale id passed to Delete
    /// matches nothing.
    /// </summary>
    private int m_iNextId = 0;
    private List<int> m_RefIds = new List<int>();
    private Dictionary<int, LoadResourceCallback> m_ResourceCallbacks = new Dictionary<int, LoadResourceCallback>();
    private Dictionary<int, LoadAssetCallback> m_AssetCallbacks = new Dictionary<int, LoadAssetCallback>();

    public void AddRef()
    {
        // A plain reference has an id but no callback, so it counts toward the total without being
        // notified.
        m_RefIds.Add(++m_iNextId);
    }

    public int AddCallbackParam(LoadResourceCallback callback)
    {
        int id = ++m_iNextId;
        m_RefIds.Add(id);
        m_ResourceCallbacks.Add(id, callback);
        return id;
    }

    public int AddCallbackParam(LoadAssetCallback callback)
    {
        int id = ++m_iNextId;
        m_RefIds.Add(id);
        m_AssetCallbacks.Add(id, callback);
        return id;
    }

    /// <summary>
    /// Brings a released asset back into use.
    /// </summary>
    public void Reset()
    {
        LoadStatus = ELoadStatus.Finish;
        NullRefTime = 0;
    }

    public void HandleProgress()
    {
        // Without a WWW, as with a Resources load, progress is reported as 1.
        float progress = www != null ? www.progress : 1f;
        foreach (KeyValuePair<int, LoadResourceCallback> item in m_ResourceCallbacks)
        {
            if (item.Value.progressCallback != null)
            {
                item.Value.progressCallback(AssetType, Name, progress, item.Key, item.Value.param);
            }
        }
        foreach (KeyValuePair<int, LoadAssetCallback> item in m_AssetCallbacks)
        {
            if (item.Value.progressCallback != null)
            {
                item.Value.progressCallback(AssetType, Name, progress, item.Key, item.Value.param);
            }
        }
    }

    /// <summary>
    /// Calls each waiting finish callback once, in the order they were added.
    /// </summary>
    public void HandleFinish()
    {
        // The callbacks are copied and the tables cleared before any call, so a callback may add
        // or delete entries without breaking the loop; anything added during the calls waits for
        // the next HandleFinish.
        List<KeyValuePair<int, LoadResourceCallback>> resourceCallbacks = new List<KeyValuePair<int, LoadResourceCallback>>(m_ResourceCallbacks);
        List<KeyValuePair<int, LoadAssetCallback>> assetCallbacks = new List<KeyValuePair<int, LoadAssetCallback>>(m_AssetCallbacks);
        // Finishing does not release the ids, so each caller keeps its reference until it calls
        // Delete, and all resource callbacks run before any asset callback.
        m_ResourceCallbacks.Clear();
        m_AssetCallbacks.Clear();
        foreach (KeyValuePair<int, LoadResourceCallback> item in resourceCallbacks)
        {
            if (item.Value.finishCallback != null)
            {
                item.Value.finishCallback(AssetType, Name, resObject, item.Key, item.Value.param);
            }
        }
        foreach (KeyValuePair<int, LoadAssetCallback> item in assetCallbacks)
        {
            if (item.Value.finishCallback != null)
            {
                item.Value.finishCallback(AssetType, Name, www, item.Key, item.Value.param);
            }
        }
    }

    /// <summary>
    /// Releases the reference with this id; returns the references left.
    /// </summary>
    public int Delete(int id)
    {
        // An unknown id removes nothing but still runs the zero-reference check.
        m_RefIds.Remove(id);
        m_ResourceCallbacks.Remove(id);
        m_AssetCallbacks.Remove(id);
        return CheckNullRef();
    }

    /// <summary>
    /// Releases the newest reference; returns the references left.
    /// </summary>
    public int Delete()
    {
        if (m_RefIds.Count > 0)
        {
            // The newest id may belong to a callback, and deleting it drops that callback too.
            return Delete(m_RefIds[m_RefIds.Count - 1]);
        }
        return CheckNullRef();
    }

    private int CheckNullRef()
    {
        // The status check makes the timestamp record when references first reached zero; later
        // Delete calls at zero do not move it.
        if (m_RefIds.Count == 0 && LoadStatus != ELoadStatus.Delete)
        {
            LoadStatus = ELoadStatus.Delete;
            NullRefTime = Time.time;
        }
        return m_RefIds.Count;
    }

    public void UnloadAssetBundle()
    {
        if (www != null)
        {
            // Txt assets skip bundle unloading; Unload(true) also destroys objects already loaded
            // from the bundle.
            if (AssetType != EAssetType.Txt && www.assetBundle != null)
            {
                www.assetBundle.Unload(true);
            }
            www.Dispose();
            www = null;
        }
        resObject = null;
    }
}
