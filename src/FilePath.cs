/*
 * Builds path strings for asset folders on the device, on the remote server and in the editor
 * resource tree. GetAssetType infers an asset type from the suffix after the last underscore of a
 * resource name. Three separate switches then turn that type into folder names: GetAssetTypeName
 * for build, server and save folders, and GetResourceFirstPath with GetResourceSecPath for the
 * resource tree. Server and save paths pick a per-platform subfolder from Application.platform and
 * give an empty string in the Windows and macOS editors. No fields are written; every method only
 * reads constants, Unity's Application properties and SvnVersion.
 */
using System;
using System.Text;
using UnityEngine;

public static class FilePath
{
    private const string ResourcePath = "";
    private const string IOS_RelativePath = "/StreamingAssets/iOS";
    private const string Android_RelativePath = "/StreamingAssets/Android";
    private const string Desktop_RelativePath = "/StreamingAssets/Web";
    private const string ServerAddr = "http://203.0.113.10/client/LuaDemo";
    /// <summary>
    /// Because GetBuildPath() returns an empty string, the result is only the type folder plus "/",
    /// e.g. UI gives "UI/"; a type GetAssetTypeName does not map, such as Lua, gives just "/".
    /// </summary>
    public static string GetBuildPath(EAssetType eType)
    {
        return GetBuildPath() + GetAssetTypeName(eType) + "/";
    }
    public static string GetBuildPath()
    {
        return String.Empty;
    }

    /// <summary>
    /// The result is ServerAddr, a platform folder and the type folder, e.g. Model on Android gives
    /// ServerAddr + "/StreamingAssets/Android/Model/". In the Windows or macOS editor no branch
    /// matches and an empty string is returned, so callers there must cope with an empty path.
    /// </summary>
    public static string GetServerPath(EAssetType eType)
    {
        string ret = String.Empty;
        string relativePath = GetAssetTypeName(eType) + "/";

        if (Application.platform == RuntimePlatform.Android)
        {
            ret = ServerAddr + Android_RelativePath + "/" + relativePath;
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ret = ServerAddr + IOS_RelativePath + "/" + relativePath;
        }
        else if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
            ret = ServerAddr + Desktop_RelativePath + "/" + relativePath;
        }
        return ret;
    }

    //StringBuilder 优化合并字符串
    public static string GetDataFilePath(string fileName , bool isReadStreamingAssets = false)
    {
        // For "a.bytes" the default result is persistentDataPath + "/android/" +
        // SvnVersion.SvnVersionID + "/a.bytes"; the "android" segment is used on every platform.
        StringBuilder path = new StringBuilder();
        path.Append(Application.persistentDataPath);
        path.Append("/android/" + SvnVersion.SvnVersionID + "/");
        if (isReadStreamingAssets)
        {
            // Reading from StreamingAssets discards the persistent prefix entirely, so the version
            // segment is not part of that path.
            path.Remove(0, path.Length);
            path.Append(Application.streamingAssetsPath + "/");
        }

        return path.Append(fileName).ToString();
    }
    /// <summary>
    /// Android saves under persistentDataPath, iOS under temporaryCachePath and other players under
    /// dataPath, each with a StreamingAssets/&lt;platform&gt;/ subfolder matching the layout used
    /// by GetServerPath; the editors get an empty string.
    /// </summary>
    public static string GetSavePath(bool bWWW)
    {
        string ret = String.Empty;
        if (Application.platform == RuntimePlatform.Android)
        {
            ret = Application.persistentDataPath + "/StreamingAssets/Android/";
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            ret = Application.temporaryCachePath + "/StreamingAssets/iOS/";
        }
        else if (Application.platform != RuntimePlatform.OSXEditor && Application.platform != RuntimePlatform.WindowsEditor)
        {
            ret = Application.dataPath + "/StreamingAssets/Web/";
        }

        if (bWWW)
        {
            ret = "file://" + ret;
        }
        return ret;
    }

    /// <summary>
    /// Example: on Android, Sound with bWWW false gives persistentDataPath +
    /// "/StreamingAssets/Android/Sound/".
    /// </summary>
    public static string GetSavePath(EAssetType eType, bool bWWW)
    {
        return GetSavePath(bWWW) + GetAssetTypeName(eType) + "/";
    }
    ///////////////////////////////////////////////////////////////////////////
    public static EAssetType GetAssetType(string strName)
    {
        // EAssetType.Max serves as the "unknown type" result for null, empty or unmatched names.
        if (string.IsNullOrEmpty(strName))
        {
            return EAssetType.Max;
        }
        int nIndex = strName.LastIndexOf('_');
        if (nIndex == -1)
        {
            return EAssetType.Max;
        }

        int nLen = strName.Length;
        // The suffix keeps its underscore and is compared in lower case:
        // "eff_ui_HudText_effectpkg" yields "_effectpkg" and so Effect. Only the last segment
        // counts, so "hero_modelpkg_v2" returns Max.
        string strSuffix = strName.Substring(nIndex, nLen - nIndex);
        switch (strSuffix.ToLower())
        {
            case "_txtpkg":
                {
                    return EAssetType.Txt;
                }
            case "_versionpkg":
                {
                    return EAssetType.Version;
                }
            case "_uipkg":
                {
                    return EAssetType.UI;
                }
            case "_musicpkg":
                {
                    return EAssetType.Music;
                }
            case "_soundpkg":
                {
                    return EAssetType.Sound;
                }
            case "_effectpkg":
                {
                    return EAssetType.Effect;
                }
            case "_modelpkg":
                {
                    return EAssetType.Model;
                }
            case "_anipkg":
                {
                    return EAssetType.Animation;
                }
            case "_mappkg":
                {
                    return EAssetType.Scene;
                }
            case "_iconpkg":
                {
                    return EAssetType.Icon;
                }
            case "_texpkg":
                {
                    return EAssetType.Texture;
                }
            case "_moviepkg":
                {
                    return EAssetType.Movie;
                }
            case "_fontpkg":
                {
                    return EAssetType.Font;
                }
            case "_luapkg":
                {
                    return EAssetType.Lua;
                }
            case "_atlaspkg":
                {
                    return EAssetType.Atlas;
                }
        }

        return EAssetType.Max;
    }
    /// <summary>
    /// Example: "st_007_mapclick1_effectpkg" becomes
    /// "ResEffect/EffectPKG/st_007_mapclick1_effectpkg". For Txt the second segment is empty,
    /// giving "ResTxt/" + name; unrecognised names and Lua or Atlas get two empty segments, giving
    /// "/" + name.
    /// </summary>
    public static string GetResourcePath(string szResName)
    {
        EAssetType eType = GetAssetType(szResName);
        string ret = GetResourceFirstPath(eType) + "/" + GetResourceSecPath(eType);
        return ret + szResName;
    }
    ///////////////////////////////////////////////////////////////////////////
    public static string GetAssetTypeName(EAssetType eType)
    {
        // Scene maps to "Map"; Movie, Font, Lua, Atlas and Max fall through to the empty string,
        // so folders built on this name end in a bare "/".
        switch (eType)
        {
            case EAssetType.Txt:
                {
                    return "Txt";
                }
            case EAssetType.Version:
                {
                    return "Version";
                }
            case EAssetType.UI:
                {
                    return "UI";
                }
            case EAssetType.Music:
                {
                    return "Music";
                }

            case EAssetType.Effect:
                {
                    return "Effect";
                }
            case EAssetType.Model:
                {
                    return "Model";
                }
            case EAssetType.Animation:
                {
                    return "Animation";
                }
            case EAssetType.Scene:
                {
                    return "Map";
                }
            case EAssetType.Sound:
                {
                    return "Sound";
                }
            case EAssetType.Icon:
                {
                    return "Icon";
                }
            case EAssetType.Texture:
                {
                    return "Texture";
                }
        }
        return string.Empty;
    }
    /// <summary>
    /// Texture is nested inside the UI folder; Lua, Atlas and Max are not listed and return the
    /// empty string.
    /// </summary>
    public static string GetResourceFirstPath(EAssetType eType)
    {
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
                    return "ResUI";
                }
            case EAssetType.Music:
                {
                    return "ResMusic";
                }
            case EAssetType.Effect:
                {
                    return "ResEffect";
                }
            case EAssetType.Model:
                {
                    return "ResModel";
                }
            case EAssetType.Animation:
                {
                    return "ResAni";
                }
            case EAssetType.Scene:
                {
                    return "ResMap";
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
            case EAssetType.Font:
                {
                    return "ResFont";
                }
            case EAssetType.Texture:
                {
                    return "ResUI/Texture";
                }
        }
        return string.Empty;
    }

    /// <summary>
    /// Only Version, UI, Effect, Model and Scene get a subfolder, each ending in "/"; for the rest
    /// the resource name follows the first segment directly. Version combines to
    /// "Version/Version/".
    /// </summary>
    public static string GetResourceSecPath(EAssetType eType)
    {
        switch (eType)
        {
            case EAssetType.Txt:
                {
                    return string.Empty;
                }
            case EAssetType.Version:
                {
                    return "Version/";
                }
            case EAssetType.UI:
                {
                    return "UIPKG/";
                }
            case EAssetType.Music:
                {
                    return string.Empty;
                }
            case EAssetType.Effect:
                {
                    return "EffectPKG/";
                }
            case EAssetType.Model:
                {
                    return "ModelPKG/";
                }
            case EAssetType.Animation:
                {
                    return string.Empty;
                }
            case EAssetType.Scene:
                {
                    return "MapPKG/";
                }
            case EAssetType.Sound:
                {
                    return string.Empty;
                }
            case EAssetType.Icon:
                {
                    return string.Empty;
                }
            case EAssetType.Texture:
            case EAssetType.Movie:
                {
                    return string.Empty;
                }
        }
        return string.Empty;
    }

    #region

    /// <summary>
    /// Returns Application.dataPath unchanged.
    /// </summary>
    public static string getDatePath()
    {
        return Application.dataPath;
    }
    #endregion

}
