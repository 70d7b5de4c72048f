/*
 * Loads per-key display titles and widths from an INI text asset into a static table in Awake, and
 * answers editor label lookups through Get, falling back to the key itself with width 100 when it
 * is absent.
 */
using UnityEngine;
using System.Collections.Generic;

public class AniEditStringRes : MonoBehaviour
{
    public class AniEditTextInfo
    {
        public string title = string.Empty;
        public float width;
        public AniEditTextInfo(string t, float w)
        {
            title = t;
            width = w;
        }
    }

    static IniReader m_Reader = new IniReader();
    static Dictionary<string, AniEditTextInfo> m_dicInfo = new Dictionary<string, AniEditTextInfo>();

    public static AniEditTextInfo Get(string strKey)
    {
        // The lookup key is lowercased and the dictionary uses the default case-sensitive
        // comparer, so only lowercase stored keys can match.
        string szkey = strKey.ToLower();
        AniEditTextInfo info = null;
        if (m_dicInfo.TryGetValue(szkey, out info))
        {
            return info;
        }
        // Misses are not cached; each one builds a new object titled with the key in its original
        // case.
        info = new AniEditTextInfo(strKey, 100);
        return info;
    }

    public TextAsset text;

    void Awake()
    {
        //加载文件
        if (null != text)
        {
            m_Reader.Parse(text.text);
        }
        Dictionary<string, Dictionary<string, string>> data = m_Reader.Data;
        if (null == data)
            return;
        foreach (string key in data.Keys)
        {
            string strTitle = m_Reader.GetString(key, "title", string.Empty);
            float width = m_Reader.GetFloat(key, "width", 100);

            AniEditTextInfo info = new AniEditTextInfo(strTitle, width);

            if (m_dicInfo.ContainsKey(key))
            {
                m_dicInfo[key] = info;
            }
            else
            {
                m_dicInfo.Add(key, info);
            }
        }
    }
}
