/*
 * Holds the hero config table that ParseData fills from Thrift bytes; GetData(int) scans it
 * linearly by Id and returns the first match or null, and ParseData must run first.
 */
using UnityEngine;
using Communication;

public class HeroDataBase : AbstractDataBase
{

    public HeroDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new HeroConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public HeroConfigTable GetData()
    {
        return m_Data;
    }

    public HeroConfig GetData(int iID)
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

    private HeroConfigTable m_Data = null;
}
