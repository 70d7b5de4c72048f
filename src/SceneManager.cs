/*
 * Loads scenes by request id. CreateScene records a request in m_SceneTable. In bundle mode it
 * first loads the scene package through ResourceManager and then starts a coroutine on
 * AppMain.Singleton that loads the level asynchronously; otherwise it starts the coroutine at
 * once. Progress is reported on a single 0-to-1 scale, and in bundle mode the package fills the
 * first half. ReleaseScene marks the request released, and the package callbacks and the coroutine
 * check that flag, so a released request reports nothing more.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 场景加载管理：打包模式下先加载场景包（如 "m009_01_mappkg"），再异步加载其中的关卡
/// （包名去掉 "_xxxpkg" 后缀，即 "m009_01"）；关卡加载完时 Unity 发出 OnLevelWasLoaded，
/// 由 AppMain 交给当前逻辑场景。
/// </summary>
public class SceneManager : Singleton<SceneManager>
{
    private class SceneLoadItem
    {
        public int id;
        public SceneInfo info;
        /// <summary>
        /// Pending callbacks and the coroutine still hold the item after it leaves the table, so
        /// they read this flag.
        /// </summary>
        public bool released;
    }

    /// <summary>
    /// Pre-incremented, so the first id handed out is 1.
    /// </summary>
    private int m_nSceneId = 0;
    private Dictionary<int, SceneLoadItem> m_SceneTable = new Dictionary<int, SceneLoadItem>();

    /// <summary>
    /// 开始加载，返回的 id 交给 ReleaseScene 释放
    /// </summary>
    public int CreateScene(SceneInfo info)
    {
        SceneLoadItem item = new SceneLoadItem();
        item.id = ++m_nSceneId;
        item.info = info;
        // Registered before any load starts, because in non-bundle mode StartCoroutine runs the
        // coroutine up to its first yield inside this call.
        m_SceneTable.Add(item.id, item);

        if (ResourceManager.isUseBundle)
        {
            Singleton<ResourceManager>.Instance.CreateResource(info.name, OnSceneResLoaded, item, OnSceneResProgress);
        }
        else
        {
            LoadLevel(item);
        }
        return item.id;
    }

    /// <summary>
    /// 释放场景包；仍在加载中的请求不再回调
    /// </summary>
    public void ReleaseScene(int id)
    {
        SceneLoadItem item;
        if (!m_SceneTable.TryGetValue(id, out item))
        {
            return;
        }
        item.released = true;
        m_SceneTable.Remove(id);
        if (ResourceManager.isUseBundle)
        {
            // A resource was created for this name only in bundle mode, so only then is there one
            // to release.
            Singleton<ResourceManager>.Instance.ReleaseResource(item.info.name);
        }
    }

    /// <summary>
    /// 场景包下载占进度的前一半
    /// </summary>
    private void OnSceneResProgress(int resid, object param, float progress)
    {
        SceneLoadItem item = (SceneLoadItem)param;
        if (!item.released && item.info.progressCallback != null)
        {
            // A package progress of 0.6 is reported as 0.3.
            item.info.progressCallback(progress * 0.5f);
        }
    }

    private void OnSceneResLoaded(int resid, object param)
    {
        SceneLoadItem item = (SceneLoadItem)param;
        if (item.released)
        {
            return;
        }
        LoadLevel(item);
    }

    private void LoadLevel(SceneLoadItem item)
    {
        AppMain.Singleton.StartCoroutine(LoadLevelAsync(item));
    }

    private IEnumerator LoadLevelAsync(SceneLoadItem item)
    {
        // In bundle mode the level fills 0.5 to 1, so an async.progress of 0.4 reports 0.5 + 0.4 *
        // 0.5 = 0.7.
        float baseProgress = ResourceManager.isUseBundle ? 0.5f : 0f;
        AsyncOperation async = Application.LoadLevelAsync(GetLevelName(item.info.name));
        while (!async.isDone)
        {
            if (item.released)
            {
                yield break;
            }
            if (item.info.progressCallback != null)
            {
                item.info.progressCallback(baseProgress + async.progress * (1f - baseProgress));
            }
            yield return null;
        }

        // Checked again because the release may come in the frame the load finishes.
        if (item.released)
        {
            yield break;
        }
        if (item.info.progressCallback != null)
        {
            // Reports 1 explicitly, whatever the last async.progress was.
            item.info.progressCallback(1f);
        }
        if (item.info.finishCallback != null)
        {
            item.info.finishCallback();
        }
    }

    /// <summary>
    /// "m009_01_mappkg" gives "m009_01"; a name without a package suffix is used as it is.
    /// </summary>
    private static string GetLevelName(string packageName)
    {
        // For "m009_01_mappkg" the last '_' is at index 7, so Substring(0, 7) gives "m009_01";
        // with no '_' the index is -1 and the name is returned unchanged.
        int index = packageName.LastIndexOf('_');
        if (index > 0 && packageName.EndsWith("pkg"))
        {
            return packageName.Substring(0, index);
        }
        return packageName;
    }
}
