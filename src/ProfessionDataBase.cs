/*
 * Decodes a profession config table from Thrift bytes and looks up single entries by id.
 */
using UnityEngine;
using Communication;

public class ProfessionDataBase : AbstractDataBase
{

    public ProfessionDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new ProfessionConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public ProfessionConfigTable GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// Each call walks the list; duplicate ids resolve to the earliest entry, absent ids to null.
    /// </summary>
    public ProfessionConfig GetData(int iID)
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

    private ProfessionConfigTable m_Data = null;
}
