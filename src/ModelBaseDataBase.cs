/*
 * Decodes a model config table from Thrift bytes and finds entries by id or by name, scanning the
 * list on each call.
 */
using UnityEngine;
using Communication;

public class ModelBaseDataBase : AbstractDataBase
{

    public ModelBaseDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new ModelBaseConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public ModelBaseConfigTable GetData()
    {
        return m_Data;
    }

    public ModelBaseConfig GetData(int iID)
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

    /// <summary>
    /// Name match uses ordinal string equality, so case matters; the first match wins and a missing
    /// name gives null.
    /// </summary>
    public ModelBaseConfig GetData(string pName)
    {
        for (int i = 0; i < m_Data.Data.Count; ++i)
        {
            if (m_Data.Data[i].Name == pName)
            {
                return m_Data.Data[i];
            }
        }

        return null;
    }
    private ModelBaseConfigTable m_Data = null;
}
