/*
 * A skill frame that, once playback reaches its time, plays a hit reaction on each non-null target
 * of the owning effect. The reaction plays only inside the animation editor. The damage-animation
 * config is read at construction, but Execute does not use it, and the other hooks do nothing.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using UnityEngine;
using LuaInterface;
using AnimationEditor;

public class DamageAniSkillFrame : ModelAnimEffFrame
{
    private DamageAniFrameConfig m_Config;

    public DamageAniSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        // The frame data is read without a null check, so it must exist at construction.
        m_Config = m_FrameData.DamageAniFrame;
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }


    // 测试挨打效果
    public override void Execute()
    {
        // Without an owning effect there is no target list to walk, so nothing plays.
        if (null == m_ModelAnimEff)
            return;

        // Only the target list is used below; the value returned by GetSrcUnit is not read.
        List<Unit> targetLst = m_ModelAnimEff.GetTarget();
        Unit srcUnit = m_ModelAnimEff.GetSrcUnit();
        // The editor check sits inside the loop, so outside the editor the targets are walked but
        // nothing plays.
        if (null != targetLst)
        {
            foreach (Unit target in targetLst)
            {
                if (null == target)
                    continue;

                // The hit reaction plays only in the editor, going from "underattack" back to
                // "idle".
                if (AniEditStartUp.bAnimationEditor)
                {
                    target.PlayAnim("underattack", "idle");
                }
            }
        }
    }

    public override bool IsFinish(float fRealTime)
    {
        // Always false, so this frame never finishes on its own.
        return false;
    }

    public override void Stop()
    {
    }

    public override void Destory()
    {
    }
}
