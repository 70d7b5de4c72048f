/*
 * Declares visibility modes for hiding units around a skill but does not act on them. Execute and
 * Update are empty, and IsFinish returns true on every call, so the frame is done as soon as it is
 * checked.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisibleTargetSkillFrame : ModelAnimEffFrame
{

    public enum VisType
    {
        ExceptSelf,                      //除开自己
        EnemyTarget,             //隐藏敌方目标
        AllEnemy,                 // 全部敌方
        ExceptSelf_EnemyTarget,   // 屏蔽除了敌方目标之外其他对象

    }

    VisType m_eType;
    bool m_bVis;

    public VisibleTargetSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {

    }

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
        {
            return false;
        }
        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }

        return false;
    }

    public override void Execute()
    {

    }

    public override void Update(float fRealTime)
    {
    }

    public override bool IsFinish(float fRealTime)
    {
        // Always true, so nothing keeps this frame open.
        return true;
    }

    public override void Stop()
    {
    }

    public override void Destory()
    {
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {
    }
}
