/*
 * A skill frame that, once playback reaches its time, hands one AttractData per target to the
 * script manager. Each AttractData is built from the attacker, the target and the attract config.
 * The constructor reads that config from the frame data. The finish, stop, destroy, play and pause
 * hooks do nothing.
 */
using System.Collections.Generic;
using UnityEngine;
using AnimationEditor;

public class AttractFrame : ModelAnimEffFrame
{
    private AttractFrameConfig m_Config;
    public DamageData m_DamageData;
    private Unit m_Attacker;

    public AttractFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Attacker = Unit;
        // The frame data is read here without a null check, so it must be non-null when this frame
        // is built.
        m_Config = m_FrameData.AttractFrame;
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        // With a frame time of 0.3, this is true at 0.3 and at every later time such as 0.5.
        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    public override void Execute()
    {
        // Pulling targets is simulated only in the editor; the runtime does nothing on this frame.
        if (AniEditStartUp.bAnimationEditor)
        {
            List<Unit> targetList = m_ModelAnimEff.GetTarget();
            foreach (Unit target in targetList)
            {
                if (null == target)
                    continue;
                // One pull is started for each non-null target, and null entries are skipped.
                AttractData data = new AttractData(m_Attacker, target, m_Config);
                Singleton<AniScriptManager>.Instance.PlayAttractData(data);
            }
        }
    }

    /// <summary>
    /// Always false, so this frame never reports itself finished.
    /// </summary>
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
