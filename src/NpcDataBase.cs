/*
 * Decodes an NPC config table from Thrift bytes and looks up entries by id with a linear scan.
 */
using UnityEngine;
using Communication;

public class NpcDataBase : AbstractDataBase
{

    public NpcDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new NpcConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public NpcConfigTable GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// The first matching Id wins; no match returns null.
    /// </summary>
    public NpcConfig GetData(int iID)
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

    private NpcConfigTable m_Data = null;
}
