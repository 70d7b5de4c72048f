using UnityEngine;
using Communication;

public class FuncDataBase : AbstractDataBase
{

    public FuncDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new FuncConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    /// <summary>
    /// Linear scan; the first entry with this id wins, null when absent.
    /// </summary>
    public FuncConfig GetData(int iID)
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

    private FuncConfigTable m_Data = null;
}
