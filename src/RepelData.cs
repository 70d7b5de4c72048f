/*
 * Moves a unit's root transform from its position at construction to a given destination over a
 * fixed time. The path is either a straight line or shaped by a horizontal and a vertical
 * animation curve. The constructor captures the start, destination, direction and copies of the
 * curves. Play starts the clock, Update must then be called repeatedly to move the target, and
 * isFinished reports when movement is over or never started.
 */
using UnityEngine;



public class RepelData
{
    public float m_MoveDistance;
    public float m_MoveDurTime;
    public bool m_MoveCurveStyle;

    /// <summary>
    /// Filled with copies of the config's keys, so this instance owns its own curves.
    /// </summary>
    public AnimationCurve m_CurveHorizon = new AnimationCurve();
    public AnimationCurve m_CurveVertical = new AnimationCurve();    

    private Unit m_Attacker;
    private Unit m_Target;
    private float m_BeginTime;
    private bool m_Playing = false;
    private Vector3 m_SrcPos;
    private Vector3 m_DesPos;
    private Vector3 m_Direct;

    private float m_HPercent;
    private float m_TimeHPercent;
    private float m_TimeVPercent;

    /// <summary>
    /// The start position is read here, not in Play, so movement between construction and Play is
    /// overwritten.
    /// </summary>
    public RepelData(Unit attackLife, Unit targetLife, RepelConfig cfg, Vector3 posFromServer)
    {
        m_Attacker = attackLife;
        m_Target = targetLife;        
        m_SrcPos = m_Target.RootTrans.position;
        m_DesPos = posFromServer;
        m_MoveDistance = Vector3.Distance(m_SrcPos, posFromServer);
        // When start and destination coincide, the distance is 0 and Play will refuse to start.
        m_Direct = (m_DesPos - m_SrcPos).normalized;        
        m_MoveDurTime = cfg.m_DurTime;
        m_MoveCurveStyle = cfg.m_CurveStyle;

        if (cfg.m_CurveH != null)
        {
            for (int i = 0; i < cfg.m_CurveH.keys.Length; ++i)
            {
                Keyframe kf = cfg.m_CurveH.keys[i];
                m_CurveHorizon.AddKey(new Keyframe(kf.time, kf.value, kf.inTangent, kf.outTangent));
            }
        }
        if (cfg.m_CurveV != null)
        {
            for (int i = 0; i < cfg.m_CurveV.keys.Length; ++i)
            {
                Keyframe kf = cfg.m_CurveV.keys[i];
                m_CurveVertical.AddKey(new Keyframe(kf.time, kf.value, kf.inTangent, kf.outTangent));
            }
        }

        if (cfg.m_CurveStyle)
        {
            int len = m_CurveHorizon.keys.Length;
            if (len != 0)
            {
                // Scales the horizontal curve so that its last key maps to the full distance. For
                // example, a distance of 4 and a last key value of 2 give 2, so a curve value of 1
                // moves 2 units.
                m_HPercent = m_MoveDistance / m_CurveHorizon.keys[len - 1].value;
                // Maps elapsed seconds onto curve time. For example, keys spanning 1 over a 0.5
                // duration give 2, so at 0.25 s the curve is evaluated at 0.5.
                m_TimeHPercent = (m_CurveHorizon.keys[len - 1].time - m_CurveHorizon.keys[0].time) / cfg.m_DurTime;
            }
            int lenV = m_CurveVertical.keys.Length;
            if (lenV != 0)
            {
                m_TimeVPercent = (m_CurveVertical.keys[lenV - 1].time - m_CurveVertical.keys[0].time) / cfg.m_DurTime;
            }
        }
    }

    public void Play()
    {
        // If either guard returns, m_Playing stays false, so isFinished is immediately true and
        // Update does nothing.
        if (m_Target == null)
        {
            return;
        }

        if (m_MoveDistance <= 0 || m_MoveDurTime <= 0)
        {
            return;
        }

        m_Playing = true;
        m_BeginTime = TimeControl.Instance.GetTime();
    }

    public bool isFinished()
    {
        return !m_Playing;
    }

    public void Update()
    {
        if (!m_Playing)
        {
            return;
        }

        float curTime = TimeControl.Instance.GetTime();
        float elapse = curTime - m_BeginTime;
        // Once time passes the duration, the target is snapped exactly onto the destination and
        // playback stops.
        if (elapse > m_MoveDurTime)
        {
            if (m_Target != null && m_Target.RootTrans != null)
            {
                m_Target.RootTrans.position = m_DesPos;
            }
            m_Playing = false;
            return;
        }

        if (m_MoveCurveStyle)
        {
            //横移
            float moveHorizonDistance = m_CurveHorizon.Evaluate(m_TimeHPercent * elapse);
            //纵移
            float moveVerticalDistance = m_CurveVertical.Evaluate(m_TimeVPercent * elapse);

            // Only x and z of the scaled horizontal move are kept. y is the start height plus the
            // vertical curve value, without distance scaling.
            Vector3 pos = m_SrcPos + (m_Direct * m_HPercent * moveHorizonDistance);
            float y = m_SrcPos.y + moveVerticalDistance;
            if (m_Target != null && m_Target.RootTrans != null)
            {
                m_Target.RootTrans.position = new Vector3(pos.x, y, pos.z);
            }
        }
        else
        {
            // Linear blend. For example, with x going from 0 to 4 over 0.5 s, at 0.25 s percent is
            // 0.5 and x is 2.
            float percent = elapse / m_MoveDurTime;
            float x = m_SrcPos.x + (m_DesPos.x - m_SrcPos.x) * percent;
            float y = m_SrcPos.y + (m_DesPos.y - m_SrcPos.y) * percent;
            float z = m_SrcPos.z + (m_DesPos.z - m_SrcPos.z) * percent;
            if (m_Target != null && m_Target.RootTrans != null)
            {
                m_Target.RootTrans.position = new Vector3(x, y, z);
            }
        }
    }
}
