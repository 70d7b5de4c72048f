/*
 * Describes a damage-effect frame driven by the frame time. The constructor copies the frame's
 * damage-effect config into a DamageData with an empty sound, zero shake and a point height of 0.
 * IsTrigger fires once the frame time is reached, and Execute forwards to this class's Play.
 */
using System.Collections.Generic;

using UnityEngine;

using AnimationEditor;


/// <summary>
/// 伤害效果动作编辑器动作帧
/// -废弃
/// </summary>
public class DamageEffSkillFrame : ModelAnimEffFrame
{
    private DamageData m_Data;
    private DamageEffectFrameConfig m_Config;
    private Unit m_Attacker;

    public DamageEffSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Attacker = Unit;

        // Without frame data, m_Config and m_Data stay null.
        if (null != m_FrameData)
        {
            m_Config = m_FrameData.DamageEffectFrame;
            // Pos, Scale and Rot are converted without null checks, so the config has to carry all
            // three vectors.
            m_Data = new DamageData
            (
               m_Config.EffectPath,
               m_Config.EffectName,
               m_Config.BondName,
               m_Config.Pos.GetVector3(),
               m_Config.Scale.GetVector3(),
               m_Config.Rot.GetVector3(),
               (float)m_Config.Durtime,
               string.Empty,
               0,
               Vector3.zero,
               m_Config.EffectLayer,
               0
            );
        }
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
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
        // Execute calls this frame's own Play override, not m_Data.Play.
        Play();
    }

    public override void Update(float fRealTime)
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
