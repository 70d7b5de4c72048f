/*
 * Loads the buff configuration table from binary bytes and finds a buff row by id. ParseData must
 * run before GetData, because m_Data is null until then.
 */
using UnityEngine;
using Communication;

public class BuffDataBase : AbstractDataBase
{

    public BuffDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new BuffConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public BuffConfig GetData(int iID)
    {
        // This is a linear scan, so the first row with a matching Id wins when ids repeat. When no
        // row matches, the result is null.
        for (int i = 0; i < m_Data.Data.Count; ++i)
        {
            if (m_Data.Data[i].Id == iID)
            {
                return m_Data.Data[i];
            }
        }

        return null;
    }

    private BuffConfigTable m_Data = null;
}
