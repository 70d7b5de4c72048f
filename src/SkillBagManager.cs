/*
 * Holds one unit's skills in priority order, advances their cooldowns every update and starts them
 * by id. The AI picks from the list through GetACanUseSkill, skipping player-controlled skills.
 * Ids are unique in the list, because AddAcitveSkill returns the existing skill for an id it
 * already holds.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能包：单位拥有的技能, 冷却计时与释放
/// </summary>
public class SkillBagManager
{
    private Unit m_Unit;
    /// <summary>
    /// 按优先级排列, 靠前的先被选中
    /// </summary>
    private List<Skill> m_SkillList = new List<Skill>();

    public SkillBagManager(Unit unit)
    {
        m_Unit = unit;
    }

    /// <summary>
    /// 添加技能, 已有同id的技能时返回已有的; btop为true时放到最前
    /// </summary>
    public Skill AddAcitveSkill(int id, bool btop = false)
    {
        // An id already present is returned as it is, even when btop asks for the front.
        Skill skill = GetSkillByID(id);
        if (skill != null)
        {
            return skill;
        }

        skill = new Skill(m_Unit, id);
        if (btop)
        {
            m_SkillList.Insert(0, skill);
        }
        else
        {
            m_SkillList.Add(skill);
        }
        return skill;
    }

    public Skill GetSkillByID(int id)
    {
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            if (m_SkillList[i].SkillID == id)
            {
                return m_SkillList[i];
            }
        }
        return null;
    }

    public Skill GetSkillByType(ECastType type)
    {
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            if (m_SkillList[i].CastType == type)
            {
                return m_SkillList[i];
            }
        }
        return null;
    }

    /// <summary>
    /// AI取一个可释放的技能; 玩家操作的技能只由玩家或自动释放触发
    /// </summary>
    public Skill GetACanUseSkill()
    {
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            Skill skill = m_SkillList[i];
            // Player-controlled skills are skipped, so the AI never casts them.
            if (skill.ControlType == ESkillControlType.ESkillControl_Player)
            {
                continue;
            }
            if (skill.IsCanUse())
            {
                return skill;
            }
        }
        return null;
    }

    /// <summary>
    /// 释放技能, 返回技能实例id(0为没有播放)
    /// </summary>
    public int PlaySkill(int skillId, SkillNormalFinishCallback finishCallback, bool bReInit = true)
    {
        Skill skill = GetSkillByID(skillId);
        if (skill == null)
        {
            Debug.LogError("技能包里没有技能 skillid=" + skillId);
            // The callback still fires with 0, so a caller waiting on it finishes instead of
            // waiting forever.
            finishCallback(0);
            return 0;
        }
        return skill.PlaySkill(finishCallback, bReInit);
    }

    public void Update(float time)
    {
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            m_SkillList[i].Update(time);
        }
    }

    /// <summary>
    /// 改变主动技能的冷却时间, time为正加长, 为负缩短
    /// </summary>
    public void ChangeActiveSkillCD(float time)
    {
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            Skill skill = m_SkillList[i];
            if (skill.CastType == ECastType.ECast_Active)
            {
                // The result is clamped at zero: a cooldown of 3 changed by -5 becomes 0 rather
                // than -2.
                skill.currentCDTime = Mathf.Max(0f, skill.currentCDTime + time);
            }
        }
    }

    public void CleanSkill()
    {
        for (int i = 0; i < m_SkillList.Count; i++)
        {
            // Particles are released before the list is cleared, while the skills are still
            // reachable.
            m_SkillList[i].ReleaseParticle();
        }
        m_SkillList.Clear();
    }
}
