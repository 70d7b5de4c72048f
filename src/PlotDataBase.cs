/*
 * Decodes a plot config table from Thrift bytes; ParseData must run before either GetData, since
 * m_Data starts null.
 */
using UnityEngine;
using Communication;

public class PlotDataBase : AbstractDataBase
{

    public PlotDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new PlotConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public PlotConfigTable GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// Scans in list order and returns the first entry with this Id, or null.
    /// </summary>
    public PlotConfig GetData(int iID)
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

    private PlotConfigTable m_Data = null;
}
