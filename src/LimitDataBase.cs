/*
 * Decodes a limit config table from Thrift bytes and looks up single entries by id.
 */
using UnityEngine;
using Communication;

public class LimitDataBase : AbstractDataBase
{

    public LimitDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new LimitConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public LimitConfigTable GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// Returns the first entry whose Id matches, or null; calling before ParseData throws, since
    /// m_Data is still null.
    /// </summary>
    public LimitConfig GetData(int iID)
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

    private LimitConfigTable m_Data = null;
}
