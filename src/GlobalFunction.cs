/*
 * Static helpers shared across the client. They map asset types to resource folders, bundle
 * folders and file suffixes, and walk Unity transform hierarchies to set layers, gather materials,
 * and find or destroy children. Others measure NGUI widget or panel rectangles, make a blocking
 * HTTP GET, restore two settings from PlayerPrefs into GlobalVariable, and parse hex colours and
 * numeric strings. The asset-type switches here are independent of those in FilePath and differ in
 * places, e.g. Font maps to "Resfont" here but to "ResFont" there. The recursive hierarchy helpers
 * visit children depth-first in transform order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// 全局函数
/// </summary>
public static class GlobalFunction
{
    /// <summary>
    /// 获取资源路径
    /// </summary>
    public static string GetResourcePath(EAssetType eType)
    {
        // Returns the first and second resource folders already joined and without a trailing
        // slash, e.g. UI gives "ResUI/UIPKG"; Lua, Atlas, Other and Max get the empty string.
        switch (eType)
        {
            case EAssetType.Txt:
                {
                    return "ResTxt";
                }
            case EAssetType.Version:
                {
                    return "Version";
                }
            case EAssetType.UI:
                {
                    return "ResUI/UIPKG";
                }
            case EAssetType.Music:
                {
                    return "ResMusic";
                }
            case EAssetType.Effect:
                {
                    return "ResEffect/EffectPKG";
                }
            case EAssetType.Model:
                {
                    return "ResModel/ModelPKG";
                }
            case EAssetType.Animation:
                {
                    return "ResAni";
                }
            case EAssetType.Scene:
                {
                    return "ResMap/MapPKG";
                }
            case EAssetType.Sound:
                {
                    return "ResSound";
                }
            case EAssetType.Icon:
                {
                    return "ResIcon";
                }
            case EAssetType.Movie:
                {
                    return "ResMovie";
                }
            case EAssetType.Texture:
                {
                    return "ResUI/Texture";
                }
            case EAssetType.Font:
                {
                    return "Resfont";
                }
        }
        return string.Empty;
    }
    /// <summary>
    /// 获取资源文件所在的路径
    /// </summary>
    public static string GetAssetDocumentPath(EAssetType eType)
    {
        // All bundle-packed types share "ResBundle/"; Music, Movie, Version, Other and Max are not
        // listed and return the empty string.
        switch (eType)
        {
            case EAssetType.UI:
            case EAssetType.Sound:
            case EAssetType.Effect:
            case EAssetType.Model:
            case EAssetType.Animation:
            case EAssetType.Scene:
            case EAssetType.Icon:
            case EAssetType.Texture:
            case EAssetType.Font:
            case EAssetType.Atlas:
                return "ResBundle/";
            case EAssetType.Lua:
                return "ResLua/";
            case EAssetType.Txt:
                return "ResTxt/";
        }
        return string.Empty;
    }
    /// <summary>
    /// 获取资源文件的后缀名
    /// </summary>
    public static string GetResourceSuffix(EAssetType eType)
    {
        // Scenes are packed as ".unity3d" and Txt as ".bytes"; Music, Movie, Version and Max are
        // not listed and return the empty string.
        switch (eType)
        {
            case EAssetType.Lua:
            case EAssetType.UI:
            case EAssetType.Sound:
            case EAssetType.Effect:
            case EAssetType.Model:
            case EAssetType.Animation:
            case EAssetType.Icon:
            case EAssetType.Texture:
            case EAssetType.Font:
            case EAssetType.Atlas:
                return ".assetBundle";
            case EAssetType.Scene:
                return ".unity3d";
            case EAssetType.Txt:
                return ".bytes";
            case EAssetType.Other:
                return ".assetBundle";
        }
        return string.Empty;
    }
    /// <summary>
    /// 设置场景层值 需要递归
    /// </summary>
    public static void SetLayerRecurrence(GameObject Obj, int LayerName)
    {
        if (null == Obj)
        {
            return;
        }
        Obj.layer = LayerName;
        // Each child is set and then recursed into, so every descendant at any depth ends up on
        // the same layer; the int is a layer index, not a name.
        foreach (Transform it in Obj.transform)
        {
            it.gameObject.layer = LayerName;
            SetLayerRecurrence(it.gameObject, LayerName);
        }
    }
    /// <summary>
    /// 设置场景层值 需要递归
    /// </summary>
    public static void SetLayerRecurrence(GameObject Obj, Transform ParentTrans)
    {
        if (null == Obj || null == ParentTrans)
        {
            return;
        }

        // ParentTrans is passed unchanged down the recursion, so the whole subtree copies that one
        // transform's layer.
        Obj.layer = ParentTrans.gameObject.layer;
        foreach (Transform it in Obj.transform)
        {
            it.gameObject.layer = ParentTrans.gameObject.layer;
            SetLayerRecurrence(it.gameObject, ParentTrans);
           
        }

        
    }

    public static void FixupEditorMaterials()
    {
    }

    public static void FixupEditorMaterials(GameObject gameobject)
    {
    }

    /// <summary>
    /// 收集材质
    /// </summary>
    public static Material[] GatherMaterials(GameObject obj, string name)
    {
        // The name filter is a substring match that applies only to the Renderer's
        // sharedMaterials; TrailRenderer materials are always added. Reading
        // TrailRenderer.materials makes Unity create per-renderer instances, unlike
        // sharedMaterials. Results come in the order own renderer, trail, then each child subtree,
        // and duplicates are kept.
        List<Material> lsitMat = new List<Material>();
        if (obj != null)
        {
            if (obj.GetComponent<Renderer>() != null)
            {
                if (string.IsNullOrEmpty(name))
                {
                    foreach (Material mat in obj.GetComponent<Renderer>().sharedMaterials)
                    {
                        lsitMat.Add(mat);
                    }
                }
                else
                {
                    foreach (Material mat in obj.GetComponent<Renderer>().sharedMaterials)
                    {
                        if (mat.name.Contains(name))
                        {
                            lsitMat.Add(mat);
                        }
                    }
                }
            }

            TrailRenderer tTrailRenderer = obj.GetComponent<TrailRenderer>();
            if (null != tTrailRenderer)
            {
                foreach (Material mat in tTrailRenderer.materials)
                {
                    lsitMat.Add(mat);
                }
            }

            foreach (Transform it in obj.transform)
            {
                Material[] mats = GatherMaterials(it.gameObject, name);
                foreach (Material mat in mats)
                {
                    lsitMat.Add(mat);
                }
            }
        }
        return lsitMat.ToArray();
    }

    /// <summary>
    /// 根据名称，找子对象
    /// </summary>
    public static Transform FindChild(Transform trans, string name)
    {
        // The node itself is checked first, then each direct child by exact, case-sensitive name
        // before that child's subtree is searched. The search is depth-first and the first match
        // in child order wins.
        if (trans == null)
        {
            return null;
        }
        if (trans.name.Equals(name))
        {
            return trans;
        }
        for (int i = 0; i < trans.childCount; i++)
        {
            Transform trans_child = trans.GetChild(i);
            if (trans_child.name.Equals(name))
            {
                return trans_child;
            }
            else if (trans_child.childCount > 0)
            {
                trans_child = FindChild(trans_child, name);
                if (null != trans_child)
                {
                    return trans_child;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// XZ平面上两点距离，不包含Y
    /// </summary>
    public static float XZSqrMagnitude(Vector3 a, Vector3 b)
    {
        // Y is dropped by projecting onto (x, z), and the result is the plain distance, e.g.
        // (0,5,0) and (3,9,4) give 5.
        Vector2 a2 = new Vector2(a.x, a.z);
        Vector2 b2 = new Vector2(b.x, b.z);
        return Vector2.Distance(a2, b2);
    }


    /// <summary>
    /// Blocks the calling thread for up to timeOut milliseconds, 20 seconds by default, on both the
    /// connect and the read, and decodes the body as UTF-8. Any exception, including WebException
    /// for an error status, is logged and becomes an empty string, so callers cannot tell a failure
    /// from an empty body.
    /// </summary>
    public static string httpRequest(string path, int timeOut = 20000)
    {
        try
        {
            HttpWebRequest httpWebRequest = WebRequest.Create(path) as HttpWebRequest;

            httpWebRequest.Credentials = CredentialCache.DefaultCredentials;
            httpWebRequest.Timeout = timeOut;
            httpWebRequest.ReadWriteTimeout = timeOut;

            using (WebResponse response = httpWebRequest.GetResponse())
            using (StreamReader streamReader = new StreamReader(response.GetResponseStream(), System.Text.Encoding.UTF8))
            {
                return streamReader.ReadToEnd();
            }
        }
        catch (Exception httpEx)
        {
            Debug.LogError(httpEx);
        }
        return string.Empty;
    }

    /// <summary>
    /// 清理子节点
    /// </summary>
    /// <param name="go"></param>
    public static void ClearChild(Transform go)
    {
        if (go == null)
        {
            return;
        }
        // GameObject.Destroy is deferred by Unity to the end of the frame, so the children are
        // still present and childCount is unchanged right after this loop.
        for (int i = go.childCount - 1; i >= 0; --i)
        {
            GameObject.Destroy(go.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Fills mRect by priority: the UIWidget's bounds relative to its parent, then a clipping
    /// UIPanel's clip region, then the combined widget bounds of the object in its own space. A
    /// panel without clipping returns with mRect untouched, and noUsePanel skips both panel
    /// branches.
    /// </summary>
    public static void GetWidgetInfo(GameObject gameObject, ref Rect mRect, bool noUsePanel = false)
    {
        UIWidget mWidget = gameObject == null ? null : gameObject.GetComponent<UIWidget>();
        UIPanel mPanle = gameObject == null && mWidget == null ? null : gameObject.GetComponent<UIPanel>();

        if (noUsePanel)
        {
            mPanle = null;
        }

        if (mWidget != null)
        {
            Bounds mBounds = mWidget.CalculateBounds(gameObject.transform.parent);

            mRect.x = mBounds.min.x;
            mRect.y = mBounds.min.y;
            mRect.width = mBounds.size.x;
            mRect.height = mBounds.size.y;
        }
        else if (mPanle != null && mPanle.clipping == UIDrawCall.Clipping.None)
        {
            return;
        }
        else if (mPanle != null && mPanle.clipping != UIDrawCall.Clipping.None)
        {
            Vector4 intRect = mPanle.clipRange;
            // clipRange holds centre x,y and size z,w, so the corner is centre minus half the
            // size, e.g. (0,0,200,100) gives x -100, y -50, width 200, height 100.
            mRect.x = intRect.x - (intRect.z) * 0.5f;
            mRect.y = intRect.y - (intRect.w) * 0.5f;
            mRect.width = intRect.z;
            mRect.height = intRect.w;
        }
        else if (gameObject != null)
        {
            Bounds mBounds = NGUIMath.CalculateRelativeWidgetBounds(gameObject.transform, gameObject.transform, true);

            mRect.x = mBounds.min.x;
            mRect.y = mBounds.min.y;
            mRect.width = mBounds.size.x;
            mRect.height = mBounds.size.y;
        }

    }

    /// <summary>
    /// Values are stored as strings where "0" means off and any other non-empty string means on; a
    /// missing key leaves the default in GlobalVariable. A stored bloom value is also pushed to the
    /// game camera, so GlobalScripts.Instance and its camera must exist before this runs.
    /// </summary>
    public static void InitSetting()
    {
        //获取震动准备开启状态
        string value = PlayerPrefs.GetString(GlobalVariable.key_shake);
        if (!string.IsNullOrEmpty(value))
        {
            if (value.Equals("0"))
            {
                GlobalVariable.BShake = false;
            }
            else
            {
                GlobalVariable.BShake = true;
            }
        }

        //获取怪物震动开启
        value = PlayerPrefs.GetString(GlobalVariable.key_bloom);
        if (!string.IsNullOrEmpty(value))
        {
            if (value.Equals("0"))
            {
                GlobalVariable.BBloom = false;
            }
            else
            {
                GlobalVariable.BBloom = true;
            }
            GlobalScripts.Instance.mGameCamera.SetBloomState(GlobalVariable.BBloom);
        }

        
    }

    public static string GetAppVersionName()
    {
        return Application.version;
    }

    /// <summary>
    /// Reads a hex colour "RRGGBB" or "RRGGBBAA" (an optional leading '#'); white when it does not
    /// parse.
    /// </summary>
    public static bool TryParse(string value, out Color color)
    {
        color = Color.white;
        if (string.IsNullOrEmpty(value))
        {
            return false;
        }
        string hex = value.TrimStart('#');
        uint rgba;
        if ((hex.Length != 6 && hex.Length != 8) || !uint.TryParse(hex, System.Globalization.NumberStyles.HexNumber, null, out rgba))
        {
            return false;
        }
        // Six digits get a full alpha byte appended so both lengths unpack the same way, e.g.
        // "#FF8000" becomes 0xFF8000FF, giving red 1, green 128/255, blue 0 and alpha 1.
        if (hex.Length == 6)
        {
            rgba = (rgba << 8) | 0xFF;
        }
        color = new Color(((rgba >> 24) & 0xFF) / 255f, ((rgba >> 16) & 0xFF) / 255f, ((rgba >> 8) & 0xFF) / 255f, (rgba & 0xFF) / 255f);
        return true;
    }

    public static Boolean IsNumeric(String value)
    {
        // Accepts an optional sign, digits, at most one dot, then digits, with at least one digit.
        // A null value throws ArgumentNullException.
        return System.Text.RegularExpressions.Regex.IsMatch(value, @"^[+-]?(\d+[.]?\d*|[.]\d+)$");
    }
}
