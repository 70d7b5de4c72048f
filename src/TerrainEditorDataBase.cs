/*
 * Deserializes a Thrift-encoded terrain editor table from raw bytes; one GetData returns the whole
 * table, the other returns the first entry with a matching Id or null, and both need ParseData
 * first.
 */
using TerrainEditor;
using UnityEngine;
using Communication;

public class TerrainEditorDataBase : AbstractDataBase
{

    public TerrainEditorDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new TerrainEditorDataArray();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public TerrainEditorDataArray GetData()
    {
        return m_Data;
    }

    public TerrainEditorData GetData(int iID)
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

    private TerrainEditorDataArray m_Data = null;
}
