/*
 * Loads the language table from binary bytes. Callers can read the whole table, one row by id, or
 * the Japanese text for a given Chinese string. Every lookup needs ParseData to have run first.
 */
using UnityEngine;
using Communication;

public class ChangeLanguageDataBase : AbstractDataBase
{

    public ChangeLanguageDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new ChangeLanguageConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public ChangeLanguageConfigTable GetData()
    {
        // Hands back the stored table object itself, not a copy.
        return m_Data;
    }

    public ChangeLanguageConfig GetData(int iID)
    {
        // Returns the first row whose Id matches, or null when there is none.
        for (int i = 0; i < m_Data.Data.Count; ++i)
        {
            if (m_Data.Data[i].Id == iID)
            {
                return m_Data.Data[i];
            }
        }

        return null;
    }

    /// <summary>
    /// The Japanese text of the first row whose Chinese text matches; empty when none does.
    /// </summary>
    public string GetJaLanguge(string cn)
    {
        // String == compares text ordinally and exactly, so a string that differs in case or
        // whitespace finds no row.
        for (int i = 0; i < m_Data.Data.Count; ++i)
        {
            if (m_Data.Data[i].Cn == cn)
            {
                return m_Data.Data[i].Ja;
            }
        }

        return string.Empty;
    }

    private ChangeLanguageConfigTable m_Data = null;
}
