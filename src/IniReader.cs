/*
 * Parses INI text into a two-level dictionary of section, key and value, with section and key
 * names lowercased so lookups ignore case. Parse must run before the typed getters. The getters
 * all go through GetValue and return the caller's default when the section or key is missing, the
 * value is empty, or it does not parse. Data exposes the live dictionary, so changes made through
 * it show up in later lookups.
 */
using System;
using System.Collections.Generic;


/// <summary>
/// ini文件读取类
/// </summary>
public class IniReader
{
    /// <summary>
    /// Outer key is the lowercased section name; inner key is the lowercased entry name; values are
    /// stored untrimmed.
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> m_dicIniData = new Dictionary<string, Dictionary<string, string>>();

    public IniReader()
    {

    }

    /// <summary>
    /// 所有的数据
    /// </summary>
    public Dictionary<string, Dictionary<string, string>> Data
    {
        get { return m_dicIniData; }
    }

    /// <summary>
    /// 读取数据
    /// </summary>
    public void Parse(string strInfo)
    {
        // Empty input returns before clearing, so an earlier parse stays in place; any non-empty
        // input replaces all earlier data.
        if (string.IsNullOrEmpty(strInfo))
        {
            return;
        }

        m_dicIniData.Clear();
        string[] arrayByLine = strInfo.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);

        string strSectionName = string.Empty;
        for (int i = 0; i < arrayByLine.Length; ++i)
        {
            if (string.IsNullOrEmpty(arrayByLine[i]))
            {
                continue;
            }
            // Trim also removes a trailing '\r', so CRLF text splits cleanly on '\n' alone.
            arrayByLine[i] = arrayByLine[i].Trim();

            int nLen = arrayByLine[i].Length;
            if (nLen <= 0)
            {
                continue;
            }
            // Only whole lines starting with ';' are comments; a ';' after a value stays part of
            // the value.
            if (arrayByLine[i][0] == ';')
            {
                continue;
            }

            if (arrayByLine[i][nLen - 1] == '\r')
            {
                arrayByLine[i] = arrayByLine[i].Substring(0, nLen - 1);
            }

            nLen = arrayByLine[i].Length;
            if (nLen <= 0)
            {
                continue;
            }
            // An empty "[]" is skipped and the previous section stays current; a repeated section
            // name keeps filling the same dictionary.
            if (arrayByLine[i][0] == '[' && arrayByLine[i][nLen - 1] == ']')
            {
                string strName = arrayByLine[i].Remove(0, 1);
                strName = strName.Remove(strName.Length - 1, 1);
                if (string.Empty == strName)
                {
                    continue;
                }
                strName = strName.ToLower();
                if (!m_dicIniData.ContainsKey(strName))
                {
                    m_dicIniData.Add(strName, new Dictionary<string, string>());
                }
                strSectionName = strName;
            }
            else
            {
                // The line splits at the first '=', so "a=b=c" gives key "a" and value "b=c".
                // Nothing is trimmed around '=', so "a = b" stores key "a " and value " b".
                int nPartitionPos = arrayByLine[i].IndexOf('=');
                if (nPartitionPos == -1)
                {
                    continue;
                }
                nLen = arrayByLine[i].Length;
                string strEntry = arrayByLine[i].Substring(0, nPartitionPos);
                string strVal = arrayByLine[i].Substring(nPartitionPos + 1, arrayByLine[i].Length - nPartitionPos - 1);

                if (string.Empty == strEntry)
                {
                    continue;
                }
                strEntry = strEntry.ToLower();
                Dictionary<string, string> dicEntry = null;
                // Entries before any section header are dropped, because the empty section name is
                // never added.
                if (!m_dicIniData.TryGetValue(strSectionName, out dicEntry))
                {
                    continue;
                }
                if (null == dicEntry)
                {
                    continue;
                }
                // For a duplicate key within a section, the first occurrence wins.
                if (dicEntry.ContainsKey(strEntry))
                {
                    continue;
                }
                dicEntry.Add(strEntry, strVal);
            }
        }
    }

    /// <summary>
    /// 通过参数返回节点下的KeyName对应的的value ，strSectionName:节点，strKeyName:关键字.
    /// </summary>
    private string GetValue(string strSection, string strKey)
    {
        // Lowercases both names to match the keys stored by Parse, so "[Net]" with "Port=1" is
        // found as ("NET", "PORT").
        if (string.IsNullOrEmpty(strSection) || string.IsNullOrEmpty(strKey))
        {
            return string.Empty;
        }
        Dictionary<string, string> dicEntry = null;
        if (!m_dicIniData.TryGetValue(strSection.ToLower(), out dicEntry))
        {
            return string.Empty;
        }
        string strVal = string.Empty;
        if (!dicEntry.TryGetValue(strKey.ToLower(), out strVal))
        {
            return string.Empty;
        }
        return strVal;
    }

    /// <summary>
    /// 读取节点和关键字的数据，并强制把数据转为int型，strSectionName:节点，strKeyName:关键字，nDefault:没有的时候赋值的数据.
    /// </summary>
    public int GetInt(string strSection, string strKey, int nDefaule)
    {
        // A missing key, an empty value and text such as "1.5" or "abc" all fall back to nDefaule.
        string strVal = GetValue(strSection, strKey);
        if (string.IsNullOrEmpty(strVal))
        {
            return nDefaule;
        }
        int nVal = 0;
        if (!int.TryParse(strVal, out nVal))
        {
            return nDefaule;
        }
        return nVal;
    }

    /// <summary>
    /// 读取节点和关键字的数据，并强制把数据转为float型，strSectionName:节点，strKeyName:关键字，nDefault:没有的时候赋值的数据.
    /// </summary>
    public float GetFloat(string strSection, string strKey, float fDefaule)
    {
        string strVal = GetValue(strSection, strKey);
        if (string.IsNullOrEmpty(strVal))
        {
            return fDefaule;
        }
        float fVal = 0.0f;
        // float.TryParse, like the double version below, uses the current culture's number format.
        if (!float.TryParse(strVal, out fVal))
        {
            return fDefaule;
        }
        return fVal;
    }

    /// <summary>
    /// 读取节点和关键字的数据，并强制把数据转为double型，strSectionName:节点，strKeyName:关键字，nDefault:没有的时候赋值的数据.
    /// </summary>
    public double GetDouble(string strSection, string strKey, double dDefault)
    {
        string strVal = GetValue(strSection, strKey);
        if (string.IsNullOrEmpty(strVal))
        {
            return dDefault;
        }
        double dVal = 0;
        if (!double.TryParse(strVal, out dVal))
        {
            return dDefault;
        }
        return dVal;
    }

    /// <summary>
    /// 读取节点和关键字的数据，并强制把数据转为String型，strSectionName:节点，strKeyName:关键字，nDefault:没有的时候赋值的数据.
    /// </summary>
    public string GetString(string strSection, string strKey, string strDefault)
    {
        // An entry written as "key=" stores an empty value, which also returns strDefault.
        string strVal = GetValue(strSection, strKey);
        if (string.IsNullOrEmpty(strVal))
        {
            return strDefault;
        }
        return strVal;
    }
}
