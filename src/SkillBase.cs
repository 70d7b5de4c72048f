/*
 * Builds a skill's runtime state from its SkillConfig and animation-editor data, and counts down
 * its cooldown and wait time every update. The cooldown length comes from the skill timeline's
 * duration. Normal casts start ready and can be interrupted, while other cast types start on a
 * full cooldown.
 */
using AnimationEditor;

/// <summary>
/// 技能基类
/// </summary>
public class SkillBase
{
    public int SkillID;
    /// <summary>
    /// 技能的释放者
    /// </summary>
    public Unit player;
    public SkillConfig skillConfig;

    public ECastType CastType;
    public ECastTargetType TargetType;
    /// <summary>
    /// 释放中是否可被打断(控制类buff能否加上)
    /// </summary>
    public bool IsBreak;
    public bool IsHitMust;
    public bool IsCritMust;

    /// <summary>
    /// 剩余冷却时间(秒)
    /// </summary>
    public float currentCDTime;
    public float CDMaxTime;
    /// <summary>
    /// 冷却清空后再次释放前的等待时间(秒)
    /// </summary>
    public float SkillWaitTime;

    public SkillBase(int id)
    {
        SkillID = id;
        skillConfig = Singleton<DataManager>.Instance.GetSkillData(id);

        CastType = (ECastType)skillConfig.Cast_type;
        // Only normal casts can be interrupted.
        IsBreak = CastType == ECastType.ECast_Normal;

        TargetType = ECastTargetType.ECTT_Null;
        // Only the first faction entry sets the target; an empty list or an unlisted value leaves
        // ECTT_Null.
        if (skillConfig.Skill_faction.Count > 0)
        {
            switch ((ESkillTargetType)skillConfig.Skill_faction[0])
            {
                case ESkillTargetType.ESkillTargetType_self:
                    TargetType = ECastTargetType.ECTT_Self;
                    break;
                case ESkillTargetType.ESkillTargetType_friend:
                    TargetType = ECastTargetType.ECTT_SingleFriend;
                    break;
                case ESkillTargetType.ESkillTargetType_enemy:
                    TargetType = ECastTargetType.ECTT_SingleEnemy;
                    break;
            }
        }

        // SkillConfig 没有冷却列, 冷却取技能时间轴的时长
        SkillFrameData frameData = Singleton<DataManager>.Instance.GetAniEditorData(skillConfig.Skillbaseid);
        // A skill with no timeline data has a zero cooldown.
        CDMaxTime = frameData != null ? (float)frameData.Skilltime : 0f;

        // Non-normal skills start on full cooldown, so they cannot be cast right away.
        currentCDTime = CastType == ECastType.ECast_Normal ? 0f : CDMaxTime;
        SkillWaitTime = 0f;
    }

    public virtual void Update(float time)
    {
        if (currentCDTime > 0f)
        {
            // Both timers stop at zero and never go negative.
            currentCDTime -= time;
            if (currentCDTime < 0f)
            {
                currentCDTime = 0f;
            }
        }

        if (SkillWaitTime > 0f)
        {
            SkillWaitTime -= time;
            if (SkillWaitTime < 0f)
            {
                SkillWaitTime = 0f;
            }
        }
    }

    public bool IsCD()
    {
        // The wait time blocks a cast even after the cooldown itself has reached zero.
        return currentCDTime > 0f || SkillWaitTime > 0f;
    }

    /// <summary>
    /// 重新开始冷却
    /// </summary>
    public void RefreshCD()
    {
        // Resets the cooldown only; SkillWaitTime is left as it is.
        currentCDTime = CDMaxTime;
    }

    /// <summary>
    /// 清空冷却
    /// </summary>
    public void ClearCD()
    {
        currentCDTime = 0f;
    }

    /// <summary>
    /// 冷却剩余秒数的显示文字, 冷却结束为空
    /// </summary>
    public string GetCDLabel()
    {
        // Adding 0.9 and truncating shows 1.2 seconds as "2" but 0.05 as "0", which gives an empty
        // label.
        int showTime = (int)(currentCDTime + 0.9f);
        if (showTime > 0)
        {
            return showTime.ToString();
        }
        return string.Empty;
    }
}
