/*
 * Deserializes a Thrift-encoded talent table from raw bytes and finds entries by Id with a linear
 * scan; GetData needs ParseData first and returns the first match or null.
 */
using UnityEngine;
using Communication;

public class TalentDataBase : AbstractDataBase
{

    public TalentDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new TalentConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public TalentConfig GetData(int iID)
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

    private TalentConfigTable m_Data = null;
}
