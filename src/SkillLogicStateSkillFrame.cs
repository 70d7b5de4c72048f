/*
 * Has no effect at runtime: it never triggers and its callbacks are empty. Its one job is in the
 * constructor, which hands this frame's time to the owning skill.
 */
using UnityEngine;
using System.Collections.Generic;

public class SkillLogicStateSkillFrame : ModelAnimEffFrame
{ 
    public SkillLogicStateSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        if (m_FrameData != null)
        {
            // The frame's time becomes the skill's swinging-forward time; with no frame data the
            // skill is left unchanged.
            skill.SetSwingingFrowardTime((float)m_FrameData.Time);
        }
    }

    public override bool IsTrigger(float fRealTime)
    {
        return false;

    }

    public override void Execute()
    {

    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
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
