/*
 * Decodes a scene config table from Thrift bytes and groups its entries by Map_id, so all scenes
 * of one map can be fetched together. GetDataList and GetDataArray return fresh copies of a group,
 * or null for an unknown key, while GetTypeDic exposes the live dictionary.
 */
using UnityEngine;
using System.Collections.Generic;
using Communication;

public class SceneDataBase : AbstractDataBase {

    public SceneDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new SceneConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);

        // Rebuilt on each parse, and entries keep table order within a group, e.g. scenes A, B, C
        // with Map_id 1, 2, 1 give {1: [A, C], 2: [B]}.
        m_DataEx = new Dictionary<int, List<SceneConfig>>();

        foreach (var it in m_Data.Data)
        {
            if (m_DataEx.ContainsKey(it.Map_id))
            {
                m_DataEx[it.Map_id].Add(it);
            }
            else
            {
                List<SceneConfig> takeConfigs = new List<SceneConfig>();

                takeConfigs.Add(it);

                m_DataEx.Add(it.Map_id, takeConfigs);
            }
        }
    }

    public SceneConfigTable GetData()
    {
        return m_Data;
    }

    public SceneConfig GetData(int iID)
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
    /// The key is matched against Map_id; editing the returned list leaves the stored group
    /// unchanged, but the configs inside are shared.
    /// </summary>
    public List<SceneConfig> GetDataList(int iChapterId)
    {
        if (m_DataEx.ContainsKey(iChapterId))
        {
            List<SceneConfig> takeConfigs = new List<SceneConfig>(m_DataEx[iChapterId].Count);

            for (int i = 0; i < m_DataEx[iChapterId].Count; ++i)
            {
                takeConfigs.Add(m_DataEx[iChapterId][i]);
            }

            return takeConfigs;
        }

        return null;
    }

    public SceneConfig[] GetDataArray(int iChapterId)
    {
        if (m_DataEx.ContainsKey(iChapterId))
        {
            SceneConfig[] takeConfigs = new SceneConfig[m_DataEx[iChapterId].Count];

            for (int i = 0; i < m_DataEx[iChapterId].Count; ++i)
            {
                takeConfigs[i] = (m_DataEx[iChapterId][i]);
            }

            return takeConfigs;
        }

        return null;
    }

    public Dictionary<int, List<SceneConfig>> GetTypeDic()
    {
        return m_DataEx;
    }

    private SceneConfigTable m_Data = null;
    
    private Dictionary<int, List<SceneConfig>> m_DataEx = null;
}
