/*
 * Loads the bullet configuration table from binary bytes and finds a bullet row by id. GetData
 * depends on ParseData having filled m_Data first.
 */
using UnityEngine;
using Communication;

public class BulletDataBase : AbstractDataBase
{

    public BulletDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new BulletConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public BulletConfig GetData(int iID)
    {
        // The scan runs in row order and returns the first row whose Id matches. An id that is
        // missing gives null, not an exception.
        for (int i = 0; i < m_Data.Data.Count; ++i)
        {
            if (m_Data.Data[i].Id == iID)
            {
                return m_Data.Data[i];
            }
        }

        return null;
    }

    private BulletConfigTable m_Data = null;
}
