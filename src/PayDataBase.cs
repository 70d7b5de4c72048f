using UnityEngine;
using Communication;

public class PayDataBase : AbstractDataBase
{

    public PayDataBase()
    {
    }

    /// <summary>
    /// Each call builds a new table, replacing any table from an earlier call.
    /// </summary>
    public override void ParseData(byte[] bytes)
    {
        m_Data = new PayConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public PayConfigTable GetData()
    {
        return m_Data;
    }

    public PayConfig GetData(int iID)
    {
        // Linear scan that returns the first entry with a matching Id, or null when none matches.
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
    /// Null until ParseData has run.
    /// </summary>
    private PayConfigTable m_Data = null;
}
