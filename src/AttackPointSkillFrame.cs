/*
 * Converts attack-point config into Unity curves and reports attack-point frames to the owning
 * effect. RepelConfig turns the config's serialized horizontal and vertical curve keys into two
 * AnimationCurves, plus the curve style and duration. AttackPointSkillFrame fires once its frame
 * time is reached. It then sends the skill id and config to the effect through
 * UseSkillDamageCallback, so the effect does the damage handling. In the animation editor the
 * frame also builds a DamageData from the config's damage fields.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using AnimationEditor;
using UnityEngine;

public class RepelConfig
{
    public bool m_CurveStyle;
    public float m_DurTime;
    public AnimationCurve m_CurveH;
    public AnimationCurve m_CurveV;

    /// <summary>
    /// Each CurveKey becomes a Keyframe with its time, value and in and out tangents cast to float;
    /// a null key list leaves that curve empty.
    /// </summary>
    public RepelConfig(AttackPointFrameConfig cfg)
    {
        m_CurveStyle = cfg.MoveCurveStyle;
        m_DurTime = (float)cfg.Time;
        m_CurveH = new AnimationCurve();
        m_CurveV = new AnimationCurve();
        if (null != cfg.CurveHorizon)
        {
            for (int i = 0; i < cfg.CurveHorizon.Count; i++)
            {
                CurveKey key = cfg.CurveHorizon[i];
                m_CurveH.AddKey(new Keyframe((float)key.Time, (float)key.Value, (float)key.InTangent, (float)key.OutTangent));
            }
        }

        if (null != cfg.CurveVertical)
        {
            for (int i = 0; i < cfg.CurveVertical.Count; i++)
            {
                CurveKey key = cfg.CurveVertical[i];
                m_CurveV.AddKey(new Keyframe((float)key.Time, (float)key.Value, (float)key.InTangent, (float)key.OutTangent));

            }
        }
    }
}

/// <summary>
/// 攻击点帧是指攻击到目标单位的那一瞬间的攻击
/// 这一瞬间可能会有一些效果，如：加buff或者destroy目标单位
/// </summary>
public class AttackPointSkillFrame : ModelAnimEffFrame
{
    /// <summary>当前攻击点的数据</summary>
    public AttackPointFrameConfig m_Config;
    public DamageData m_DamageData;
    private Unit m_Attacker;

    public AttackPointSkillFrame(ModelAnimEffect skill, 
                                 AniFrameData data, 
                                 Unit Unit, 
                                 List<string> strAniNameList):base(skill, data, Unit, strAniNameList)
    {
        m_Attacker = Unit;
        m_Config = m_FrameData.AttackPointFrame;

        // Outside the animation editor m_DamageData stays null. Missing vectors fall back to
        // position zero, scale one, rotation zero and shake range zero.
        if (AniEditStartUp.bAnimationEditor)
        {
            // The effect name passed is empty, and DamageData.Play spawns nothing when its name is
            // empty.
            m_DamageData = new DamageData(m_Config.DamageEffectPath, string.Empty,
                                          m_Config.DamageBoneName,
                                          null != m_Config.DamagePos ? m_Config.DamagePos.GetVector3() : Vector3.zero,
                                          null != m_Config.DamageScale ? m_Config.DamageScale.GetVector3() : Vector3.one,
                                          null != m_Config.DamageRot ? m_Config.DamageRot.GetVector3() : Vector3.zero,
                                          (float)m_Config.DamageDurtime, m_Config.DamageSound, (float)m_Config.DamageShakeTime,
                                          null != m_Config.DamageShakeRange ? m_Config.DamageShakeRange.GetVector3() : Vector3.zero, 0, 0f);
        }
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        // Fires at or after the frame's time; IsFinish returns false.
        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    public override void Execute()
    {
        // A new info object is built on each Execute, carrying only the skill id and this frame's
        // config.
        AttackPointCallBackInfo info = new AttackPointCallBackInfo();
        info.skillId = m_ModelAnimEff.GetSkillId();
        info.AttackPointFrameConfig = m_Config;
        m_ModelAnimEff.UseSkillDamageCallback(info);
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
