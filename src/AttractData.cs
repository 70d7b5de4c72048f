/*
 * Pulls a target unit toward an attacker over a set duration, either in a straight line or along
 * horizontal and vertical curves taken from an AttractFrameConfig. The constructor fixes the start
 * point, end point and curve scales. Play records the start time, and Update moves the target on
 * each call until the duration passes. After that, isFinished reports true.
 */
using UnityEngine;
using AnimationEditor;

public class AttractData
{
    private Unit                    m_Attacker = null;
    private Unit                    m_Target = null;
    private float                   m_BeginTime = 0.0f;
    private bool                    m_Playing = false;

    public float                    m_MoveDurTime = 0f;
    public bool                     m_MoveCurveStyle = false;

    private Vector3                 m_SrcPos;
    private Vector3                 m_DesPos;
    private Vector3                 m_Direct;
    private float                   m_MoveDistance = 0;
    private float                   m_HPercent = 0;

    public AnimationCurve m_CurveHorizon= new AnimationCurve();

    private float m_TimeHPercent = 0;

    public AnimationCurve m_CurveVertical = new AnimationCurve();

    private float m_TimeVPercent = 0;
   
    /// <summary>
    /// The stop point lies OffsetDistance short of the attacker, on the line running from the
    /// target. If both units stand at the same spot, Normalize yields a zero vector, the distance
    /// becomes 0, and Play will not start.
    /// </summary>
    public AttractData(Unit attackLife, Unit targetLife, AttractFrameConfig cfg)
    {
        m_MoveDurTime = (float)cfg.Time;
        m_MoveCurveStyle = cfg.MoveCurveStyle;

        if (cfg.CurveHorizon != null)
        {
            var keyCnt = cfg.CurveHorizon.Count;
            for (int i = 0; i < keyCnt; i++)
            {
                CurveKey key = cfg.CurveHorizon[i];
                m_CurveHorizon.AddKey(new Keyframe((float)key.Time, (float)(key.Value), (float)(key.InTangent), (float)(key.OutTangent)));
            }
        }

        if (cfg.CurveVertical != null)
        {
            var keyCnt = cfg.CurveVertical.Count;
            for (int i = 0; i < keyCnt; i++)
            {
                CurveKey key = cfg.CurveVertical[i];
                m_CurveVertical.AddKey(new Keyframe((float)key.Time, (float)(key.Value), (float)(key.InTangent), (float)(key.OutTangent)));
            }
        }

        m_Attacker = attackLife;
        m_Target = targetLife;

        m_SrcPos = m_Target.RootTrans.position;
        m_Direct = m_Attacker.RootTrans.position - m_SrcPos;
        m_Direct.Normalize();

        m_DesPos = m_Attacker.RootTrans.position - m_Direct * (float)cfg.OffsetDistance;
        m_MoveDistance = Vector3.Distance(m_SrcPos, m_DesPos);

        // Curve mode needs at least one key in each curve, because the last key is indexed
        // directly. The horizontal scale maps the curve's last value onto the full distance: a
        // distance of 6 with a final value of 2 gives 3. The time factor maps seconds to curve
        // time: keys spanning 1 over a Time of 0.5 give 2.
        if (cfg.MoveCurveStyle)
        {
            var hKeyCnt = m_CurveHorizon.keys.Length;
            m_HPercent = m_MoveDistance / m_CurveHorizon.keys[hKeyCnt-1].value;
            m_TimeHPercent = (m_CurveHorizon.keys[hKeyCnt-1].time - m_CurveHorizon.keys[0].time) / (float)cfg.Time;

            var vKeyCnt = m_CurveVertical.keys.Length;

            m_TimeVPercent = (m_CurveVertical.keys[vKeyCnt - 1].time - m_CurveVertical.keys[0].time) / (float)cfg.Time;
        }
    }

    public void Play()
    {
        if (m_Target == null)
        {
            return;
        }
        // An early return leaves m_BeginTime at 0, so isFinished keeps reporting false.
        if (m_MoveDistance <= 0 || m_MoveDurTime <= 0.0f)
        {
            return;
        }
        m_Playing = true;
        m_BeginTime = TimeControl.Instance.GetTime();
    }

    public bool isFinished()
    {
        return !m_Playing && m_BeginTime > 0.0f;
    }

    public void Update()
    {
        if (!m_Playing)
        {
            return;
        }
        float curTime = TimeControl.Instance.GetTime() - m_BeginTime;
        // Stops without snapping the target to m_DesPos. The target stays where the previous
        // update placed it.
        if (curTime > m_MoveDurTime)
        {
            m_Playing = false;
            return;

        }
        if (m_MoveCurveStyle)
        {
            float h = m_CurveHorizon.Evaluate(m_TimeHPercent * curTime);
            float v = m_CurveVertical.Evaluate(m_TimeVPercent * curTime);

            m_Target.RootTrans.position = m_SrcPos + m_Direct * m_HPercent * h;
            var pos = m_Target.RootTrans.position;

            // The vertical curve sets height as an offset from the start height, replacing the y
            // value produced by the horizontal step.
            m_Target.RootTrans.position = new Vector3(pos.x, m_SrcPos.y + v, pos.z);
        }
        else
        {
            // Straight-line interpolation. For example, moving from (0,0,0) to (4,0,0) over 0.5
            // with 0.25 elapsed gives a percent of 0.5 and a position of (2,0,0).
            float percent = curTime / m_MoveDurTime;
            float posX = m_SrcPos.x + (m_DesPos.x - m_SrcPos.x) * percent;
            float posY = m_SrcPos.y + (m_DesPos.y - m_SrcPos.y) * percent;
            float posZ = m_SrcPos.z + (m_DesPos.z - m_SrcPos.z) * percent;
            m_Target.RootTrans.position = new Vector3(posX, posY, posZ);
        }
    }
}
