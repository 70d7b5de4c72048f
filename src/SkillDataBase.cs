/*
 * Decodes a skill config table from Thrift bytes and looks up entries by id.
 */
using UnityEngine;
using Communication;

public class SkillDataBase : AbstractDataBase
{

    public SkillDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new SkillConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public SkillConfigTable GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// Walks the list in order and returns the first matching Id, or null if none matches.
    /// </summary>
    public SkillConfig GetData(int iID)
    {
        for (int i = 0; i < m_Data.Data.Count; ++i)
        {
            if (m_Data.Data[i].Id == iID)
            {
                return m_Data.Data[i];
            }
        }

        return null;
    }

    private SkillConfigTable m_Data = null;
}
