/*
 * Moves the source unit along a jump. A horizontal curve carries it toward a target point and a
 * vertical curve sets its height. Execute reads the target: the unit's skill position when BBack
 * is set, otherwise its move destination. It caps the horizontal length at the configured Speed
 * value, builds both curves, derives the time and distance scales, and starts the clock. Update
 * then places the root each tick until MoveTime elapses or the path reaches the target, snapping
 * to the target at the end. Stop also snaps there, and inside the animation editor Destory puts
 * the unit back at the default role position.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using AnimationEditor;
using UnityEngine;
using Random = UnityEngine.Random;

public class MoveSkillFrame : ModelAnimEffFrame
{
    public MoveSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.MoveFrame;
    }

    private AnimationEditor.MoveFrameConfig m_Config = null;
    public float m_MoveDistance = 0f;
    private bool m_JumpPlaying = false;
    private Vector3 m_SrcPos = new Vector3();
    private Vector3 m_DesPos = new Vector3();
    private Vector3 m_Direct = new Vector3();
    private float m_HPercent = 0;
    private float m_TimeHPercent = 0;
    private float m_TimeVPercent = 0;
    public AnimationCurve m_CurveHorizon = new AnimationCurve();
    public AnimationCurve m_CurveVertical = new AnimationCurve();
    private float m_JumpBeginTime = 0;
    private float m_DurTime = 0;
    private Vector3 m_nextMovePos = new Vector3();

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
            return false;

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }

        return false;
    }

    public override void Execute()
    {
        if (m_SrcUnit == null || null == m_SrcUnit.RootTrans || m_ModelAnimEff == null)
            return;

        if (!SetJumpData())
            return;
        PlayJump();
    }

    private bool SetJumpData()
    {
        m_SrcPos = m_SrcUnit.Position;

        //调取编辑器跳跃长度
        m_MoveDistance = (float)m_Config.Speed;

        //目标位置
        if (m_Config.BBack)
        {
            m_DesPos = m_SrcUnit.m_UnitSkillPos;
        }
        else
        {
            m_DesPos = m_SrcUnit.m_ModelAniMoveDes;
        }
        m_DurTime = (float)m_Config.MoveTime;

        for (int i = 0; i < m_Config.CurveHorizon.Count; i++)
        {
            AnimationEditor.CurveKey curve = m_Config.CurveHorizon[i];
            Keyframe key = new Keyframe((float)curve.Time, (float)curve.Value, (float)curve.InTangent, (float)curve.OutTangent);
            m_CurveHorizon.AddKey(key);
        }

        for (int i = 0; i < m_Config.CurveVertical.Count; i++)
        {
            AnimationEditor.CurveKey curve = m_Config.CurveVertical[i];
            Keyframe key = new Keyframe((float)curve.Time, (float)curve.Value, (float)curve.InTangent, (float)curve.OutTangent);
            m_CurveVertical.AddKey(key);
        }


        //计算朝向    这里为什么用作的差 ； 科室已经做过朝向，这里计算只是为了移动的长度不会超过要到达的点
        m_Direct = m_DesPos - m_SrcPos;
        m_Direct.Normalize();

        //距离比较距度太短
        float distance = Vector3.Distance(m_SrcPos, m_DesPos);

        // E.g. with Speed 5, a target 3 away shortens the jump to 3, while a target 8 away is
        // pulled in to the point 5 along the same direction.
        if (distance < m_MoveDistance) //技能配置跳得长度大于起点和终点的距离
        {
            m_MoveDistance = distance;
        }
        else
        {
            m_DesPos = m_SrcUnit.Position + m_Direct * m_MoveDistance;
        }

        // With BBack the end point is reset to the skill position, so only the horizontal scale,
        // not the destination, is capped.
        if (m_Config.BBack)
        {
            m_DesPos = m_SrcUnit.m_UnitSkillPos;
        }

        return true;
    }

    private void PlayJump()
    {
        int kinum = m_CurveHorizon.keys.Length;
        // Scales the curve so its last key value matches the full jump length; e.g. a last value
        // of 2 and a length of 6 give 3, so a curve value of 1 moves the unit 3 units.
        m_HPercent = m_MoveDistance / m_CurveHorizon.keys[kinum - 1].value;
        // Maps play seconds onto curve time so each curve's key span fits MoveTime; both curves
        // need at least one key.
        m_TimeHPercent = (m_CurveHorizon.keys[kinum - 1].time - m_CurveHorizon.keys[0].time) / m_DurTime;

        int vinum = m_CurveVertical.keys.Length;
        m_TimeVPercent = (m_CurveVertical.keys[vinum - 1].time - m_CurveVertical.keys[0].time) / m_DurTime;

        m_JumpBeginTime = TimeControl.Instance.GetTime();
        m_JumpPlaying = true;
    }

    public override void Update(float fRealTime)
    {
        // A begin time of zero means Execute never started a jump.
        if (fRealTime < m_FrameData.Time || m_JumpBeginTime <= 0)
            return;

        if (!m_JumpPlaying || m_SrcUnit.RootTrans == null)
            return;

        // Raises AniScriptManager's jump flag on every tick while the jump runs.
        Singleton<AniScriptManager>.Instance.bRoleJumpState = true;
        float playTime = TimeControl.Instance.GetTime() - m_JumpBeginTime;
        if (playTime > m_DurTime)
        {
            m_JumpPlaying = false;
            m_SrcUnit.RootTrans.position = m_DesPos;
            return;
        }

        float currentHPos = m_CurveHorizon.Evaluate(m_TimeHPercent * playTime);
        float currentVPos = m_CurveVertical.Evaluate(m_TimeVPercent * playTime);

        m_nextMovePos = m_SrcPos + m_Direct * m_HPercent * currentHPos;

        Vector3 direction = (m_DesPos - m_nextMovePos).normalized;
        float len1 = Vector3.Distance(m_nextMovePos, m_SrcPos);
        float len2 = Vector3.Distance(m_DesPos, m_SrcPos);
        // Once the horizontal point is as far from the start as the target, the unit snaps to the
        // target, so no overshoot is shown.
        if (len1 >= len2)
        {
            m_JumpPlaying = false;
            m_SrcUnit.RootTrans.position = m_DesPos;
            return;
        }

        m_SrcUnit.RootTrans.position = m_nextMovePos;

        // Height is the start height plus the vertical curve, replacing the y taken from the
        // horizontal point.
        float curvePosy = m_SrcPos.y + currentVPos;

        m_SrcUnit.RootTrans.position = new Vector3(m_SrcUnit.RootTrans.position.x, curvePosy, m_SrcUnit.RootTrans.position.z);
    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {
        // A zero target is treated as never set, so Stop then leaves the unit where it is.
        if (m_DesPos != Vector3.zero)
        {
            m_SrcUnit.RootTrans.position = m_DesPos;
        }
    }

    public override void Destory()
    {
        if (AniEditStartUp.bAnimationEditor && m_SrcUnit != null)
        {
            // Only inside the animation editor is the unit returned to the default role position.
            m_SrcUnit.Position = Singleton<AniScriptManager>.Instance.DefaultRolePosition;
        }
    }

    public override void Play()
    {

    }

    public override void Pause(float fTime)
    {

    }
}
