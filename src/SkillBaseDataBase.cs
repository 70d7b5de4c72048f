/*
 * Decodes a skill base config table from Thrift bytes and looks up entries through the table's
 * id-keyed map rather than a list scan.
 */
using Communication;

public class SkillBaseDataBase : AbstractDataBase
{

    public SkillBaseDataBase()
    {
    }

    public override void ParseData(byte[] bytes)
    {
        m_Data = new Common.Config.Table.SkillBaseConfigTable();
        ThriftSerialize.DeSerialize(m_Data, bytes);
    }

    public Common.Config.Table.SkillBaseConfigTable GetData()
    {
        return m_Data;
    }

    /// <summary>
    /// Unknown ids return null instead of throwing.
    /// </summary>
    public Common.Config.SkillBaseConfig GetData(int nID)
    {
        if (m_Data.SkillBaseConfigMap.ContainsKey(nID))
        {
            return m_Data.SkillBaseConfigMap[nID];
        }

        return null;
    }

    private Common.Config.Table.SkillBaseConfigTable m_Data = null;
}
