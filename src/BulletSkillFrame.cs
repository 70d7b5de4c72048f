/*
 * Launches a bullet when the frame's time is reached. Execute wraps the source unit and the bullet
 * config in a new BulletPath and passes it to AniScriptManager.PlayBulletPath, which handles the
 * bullet from then on.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using UnityEngine;
using LuaInterface;
using AnimationEditor;

public class BulletSkillFrame : ModelAnimEffFrame
{
    private BulletFrameConfig m_Config;

    public BulletSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.BulletFrame;
    }

    public override bool IsTrigger(float fRealTime)//是否触发当前帧
    {
        if (null == m_FrameData)
            return false;

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    public override void Execute()//给当前帧添加逻辑
    {
        if (AniEditStartUp.bAnimationEditor)
        {
            // In the editor, a source with no attack target gets the effect's target at index 0,
            // so the bullet has something to aim at.
            if (null == m_SrcUnit.AttackTarget)
                m_SrcUnit.AttackTarget = m_ModelAnimEff.GetTarget(0);
        }
        // Each Execute creates a separate BulletPath.
        BulletPath path = new BulletPath(m_SrcUnit, m_Config);
        Singleton<AniScriptManager>.Instance.PlayBulletPath(path);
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

    public override void Update(float fRealTime) // 每桢更新
    {
    }
}
