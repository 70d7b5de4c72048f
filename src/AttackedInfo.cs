/*
 * Holds the direction an attack came from and the skill ID that dealt it, where -1 means no skill
 * is recorded.
 */
using UnityEngine;

public class AttackedInfo
{
    /// <summary>
    /// 收到攻击的方向
    /// </summary>
    public Vector3 m_vDir = Vector3.zero;
    /// <summary>
    /// 此次攻击的技能 ID
    /// </summary>
    public int m_bDemageSkill = -1;

	public AttackedInfo ()
	{
	}

    public void SetAttackedInfo(Vector3 _dir, int skillId)
    {
            m_vDir = _dir;
            m_bDemageSkill = skillId;
    }
    /// <summary>
    /// Restores the defaults set at construction.
    /// </summary>
    public void Resert()
    {
        m_vDir = Vector3.zero;
        m_bDemageSkill = -1;
    }

}
