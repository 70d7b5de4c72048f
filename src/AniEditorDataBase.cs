/*
 * Parses a skill-file table from Thrift bytes into a SkillFileData and hands out one skill's frame
 * data by id; ParseData must run before the by-id lookup, which reads m_Data.
 */
using UnityEngine;
using AnimationEditor;
using Communication;

public class AniEditorDataBase : AbstractDataBase
{

    public AniEditorDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new SkillFileData();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public SkillFileData GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// The skill's frame data by skill id, null when absent.
    /// </summary>
    public SkillFrameData GetData(int iID)
    {
        SkillFrameData data = null;
        // A file without a map gives null, as an absent id does.
        if (m_Data.MapFileData != null)
        {
            m_Data.MapFileData.TryGetValue(iID, out data);
        }

        return data;
    }

    private SkillFileData m_Data = null;
}
