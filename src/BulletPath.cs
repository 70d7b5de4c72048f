/*
 * Builds a projectile effect's flight path as a chain of timed segments from a config, then plays
 * it by moving a spawned effect object along those segments each frame. The constructor fills
 * parallel per-segment lists (times, start and end points, direction, distance, speed) and a
 * sideways offset curve. Play loads and instantiates the effect, and only a successful load starts
 * playback. Update must then be called every frame: it finds the current segment from the elapsed
 * time, places the object, and destroys it once the total time has passed, after which isFinished
 * reports true.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;

using AnimationEditor;


/// <summary>
/// 实体飞行特效
/// </summary>
public class BulletPath
{
    // 施法者
    private Unit m_Attacker;
    // 飞行特效对象
    private GameObject m_FlyEffectObj;

    // 配置
    private BulletFrameConfig m_Cfg;
    // 飞行特效位置
    private List<float> m_TimeBegList = new List<float>();
    /// <summary>
    /// These lists run in parallel with one entry per DataList item, so index i always refers to
    /// segment i; times are seconds measured from the moment playback begins.
    /// </summary>
    private List<float> m_TimeEndList = new List<float>();
    private List<Vector3> m_PosSrcList = new List<Vector3>();
    private List<Vector3> m_PosDesList = new List<Vector3>();
    private List<Vector3> m_DirectList = new List<Vector3>();
    private List<float> m_DistanceList = new List<float>();
    private List<float> m_SpeedList = new List<float>();

    // 飞行特效水平曲线
    private AnimationCurve m_CurveHorizon = new AnimationCurve();
    /// <summary>
    /// The time span covered by the curve keys, from the first key to the last; Update stretches
    /// the whole flight onto this span, e.g. keys at 0 and 2 give 2.
    /// </summary>
    private float m_CurveHDurTime = 0f;

    // 控制
    private bool m_Playing;                 // 是否正在播放
    private float m_BeginTime = 0f;         // 开始播放时间
    private float m_TotalTime = 0f;         // 播放总时间

    private Vector3 m_FirstPlayerPos = new Vector3(0, 0, 0);

    private Vector3 m_LastPos = new Vector3(0, 0, 0);
    private GameObject m_FinalEffectObj;
    /// <summary>
    /// Added to the total play time after the end of the last segment.
    /// </summary>
    private float m_BackTime;
    /// <summary>
    /// The index of the current segment; it starts at 0 and Update only ever moves it forward.
    /// </summary>
    private int m_CurStateIndex;  
    private bool m_BeginBack;
    private Vector3 m_BackDir = new Vector3(0, 0, 0);
    private Vector3 m_BackDesPos = new Vector3(0, 0, 0);
    private float m_BackDisPercent;
    private Vector3 m_UnitFinalPos = new Vector3(0, 0, 0);

    // 创建
    public BulletPath(Unit attacker, BulletFrameConfig cfg)
    {
        m_Cfg = cfg;
        m_Attacker = attacker;

        // With no attacker the lists stay empty, and Play refuses to start, so Update never reads
        // them.
        if (m_Attacker == null)
        {
            return;
        }
        m_FirstPlayerPos.Set(m_Attacker.Position.x, m_Attacker.Position.y, m_Attacker.Position.z);
        if(cfg.BulletType == 1)
        {
            // A type 1 bullet needs a target whose name does not contain "_trigger_"; Play repeats
            // this check, so a path returned here never plays.
            if(attacker.AttackTarget == null || attacker.AttackTarget.RootTrans.name.Contains("_trigger_"))
            {
                return;
            }
        }

        if(cfg.BulletType == 0 && attacker == null)
        {
            return;
        }

	    // 创建飞行特效水平曲线
        if (null != m_Cfg.CurveHorizon)
        {
            for (int i = 0; i < m_Cfg.CurveHorizon.Count; ++i)
            {
                CurveKey key = m_Cfg.CurveHorizon[i];
                m_CurveHorizon.AddKey(new Keyframe((float)key.Time, (float)key.Value, (float)key.InTangent, (float)key.OutTangent));
            }

            int keyCount = m_CurveHorizon.keys.Length;
            if (keyCount > 0)
            {
                m_CurveHDurTime = m_CurveHorizon.keys[keyCount - 1].time - m_CurveHorizon.keys[0].time;
            }
        }

        Vector3 offsetPos = new Vector3(0, 0, 0);

        // The config offset is turned into world space along the attacker's own axes, with z and x
        // negated, e.g. offset (1,2,3) becomes -3·forward + 2·up - 1·right.
        Vector3 offset = cfg.FlyEffect.Offset.GetVector3();
        offsetPos += -offset.z * attacker.RootTrans.forward;
        offsetPos += offset.y * attacker.RootTrans.up;
        offsetPos += -offset.x * attacker.RootTrans.right;

        Transform parentBone = GlobalFunction.FindChild(attacker.RootTrans, cfg.FlyEffect.ParentName);

        // The start point takes the attacker's ground x and z but the parent bone's height;
        // next_pos then follows the end of the previous segment.
        Vector3 bullet_pos = new Vector3(attacker.Position.x, parentBone.position.y, attacker.Position.z) + offsetPos;
        Vector3 next_pos = new Vector3(attacker.Position.x, parentBone.position.y, attacker.Position.z) + offsetPos;
        


        // Type 0 segments use the configured duration and distance, and each direction is -forward
        // turned by Angle degrees about the Y axis.
        if (cfg.BulletType == 0)
        {
            float lastTimeDuration = 0f;
            // 计算飞行子弹过程
            for (int i = 0; i < cfg.DataList.Count; ++i)
            {
                m_TimeBegList.Add(lastTimeDuration);
                m_TimeEndList.Add(lastTimeDuration + (float)cfg.DataList[i].DurTime);

                // 方向
                Vector3 direction = Quaternion.Euler(0, (float)cfg.DataList[i].Angle, 0) * -m_Attacker.RootTrans.forward;
                direction.Normalize();
                // A still segment sits at start + Distance·direction with the same source and
                // destination, so the effect holds there for the segment's duration with speed 0.
                if (false == cfg.DataList[i].Move)
                {
                    Vector3 next_pos_tmp = bullet_pos + (float)cfg.DataList[i].Distance * direction;
                    m_PosSrcList.Add(new Vector3(next_pos_tmp.x, next_pos_tmp.y, next_pos_tmp.z));
                    m_PosDesList.Add(new Vector3(next_pos_tmp.x, next_pos_tmp.y, next_pos_tmp.z));
                }
                else
                {
                    // The destination is measured from the starting point, not from the previous
                    // segment's end, while the source is the previous end.
                    Vector3 next_pos_tmp = bullet_pos + (float)cfg.DataList[i].Distance * direction;
                    m_PosSrcList.Add(new Vector3(next_pos.x, next_pos.y, next_pos.z));
                    m_PosDesList.Add(new Vector3(next_pos_tmp.x, next_pos_tmp.y, next_pos_tmp.z));
                }

                Vector3 direct = (m_PosDesList[i] - m_PosSrcList[i]).normalized;
                m_DirectList.Add(new Vector3(direct.x, direct.y, direct.z));
                m_DistanceList.Add(Vector3.Distance(m_PosSrcList[i], m_PosDesList[i]));
                if (false == cfg.DataList[i].Move)
                {
                    m_SpeedList.Add(0f);
                }
                else
                {
                    // The speed makes the move fill the segment exactly, e.g. 6 units over 0.5 s
                    // gives 12 units per second.
                    m_SpeedList.Add(m_DistanceList[i] / (m_TimeEndList[i] - m_TimeBegList[i]));
                }
                
                lastTimeDuration = m_TimeEndList[i];
                // The next moving segment begins where this one ended.
                next_pos.Set(m_PosDesList[i].x, m_PosDesList[i].y, m_PosDesList[i].z);
            }
        }
        else
        {
            // Type 1 segments aim from the attacker toward its target, turned by Angle, and each
            // one's length is the attacker-to-target distance at construction time.
            float lastTimeDuration = 0f;
            // 计算飞行子弹过程
            for (int i = 0; i < cfg.DataList.Count; ++i)
            {
                Vector3 forward = (m_Attacker.AttackTarget.Position - m_Attacker.Position).normalized;
                Vector3 direction = Quaternion.Euler(0, (float)cfg.DataList[i].Angle, 0) * forward;
                direction.Normalize();

                float distance = Vector3.Distance(m_Attacker.AttackTarget.Position, m_Attacker.Position);

                Vector3 next_pos_tmp = bullet_pos + distance * direction;
                if (false == cfg.DataList[i].Move)
                {
                    m_TimeBegList.Add(lastTimeDuration);
                    m_TimeEndList.Add(lastTimeDuration + (float)cfg.DataList[i].DurTime);
                    m_PosSrcList.Add(new Vector3(next_pos_tmp.x, next_pos_tmp.y, next_pos_tmp.z));
                    m_PosDesList.Add(new Vector3(next_pos_tmp.x, next_pos_tmp.y, next_pos_tmp.z));
                }
                else
                {
                    m_TimeBegList.Add(lastTimeDuration);
                    // A moving segment's duration comes from the configured speed, e.g. a distance
                    // of 10 at speed 20 takes 0.5 s.
                    m_TimeEndList.Add(lastTimeDuration + distance / (float)cfg.DataList[i].Speed );
                    m_PosSrcList.Add(new Vector3(next_pos.x, next_pos.y, next_pos.z));
                    m_PosDesList.Add(new Vector3(next_pos_tmp.x, next_pos_tmp.y, next_pos_tmp.z));
                }

                Vector3 direct = (m_PosDesList[i] - m_PosSrcList[i]).normalized;
                m_DirectList.Add(new Vector3(direct.x, direct.y, direct.z));
                // A still segment also records the full distance, but its speed of 0 means the
                // distance never moves it.
                m_DistanceList.Add(distance);
                if (false == cfg.DataList[i].Move)
                {
                    m_SpeedList.Add(0f);
                }
                else
                {
                    // Dividing distance by distance/Speed gives back the configured Speed.
                    m_SpeedList.Add(m_DistanceList[i] / (m_TimeEndList[i] - m_TimeBegList[i]));
                }

                lastTimeDuration = m_TimeEndList[i];
                next_pos.Set(m_PosDesList[i].x, m_PosDesList[i].y, m_PosDesList[i].z);
            }
         }

        // The flight ends at the end time of the last segment plus the back time.
        m_TotalTime = m_TimeEndList[m_TimeEndList.Count - 1];
        m_TotalTime += m_BackTime;

    }

    /// <summary>
    /// In the editor the resource is read at once; otherwise it is created and read in a callback.
    /// Playback and its start time are set only if the instance exists, so until then Update does
    /// nothing and isFinished stays false.
    /// </summary>
    private void LoadEffect(BulletFrameConfig cfg)
    {
        if (AniEditStartUp.bAnimationEditor)
        {
            // 编辑器里技能资源已由 SkillResUint.EditLoadData 预先加载
            GameObject effectObj = ResourceManager.Instance.GetResource(cfg.FlyEffect.EffectName) as GameObject;
            if (null != effectObj)
            {
                m_FlyEffectObj = GameObject.Instantiate(effectObj) as GameObject;
                m_Playing = true;
                m_BeginTime = TimeControl.Instance.GetTime();
            }
        }
        else
        {
            UnityEngine.Object EffectObj = null;
            ResourceManager.Instance.CreateResource(cfg.FlyEffect.EffectName, (int id, object param) =>
            {
                EffectObj = ResourceManager.Instance.GetResource(cfg.FlyEffect.EffectName) as GameObject;
                if (null != EffectObj)
                {
                    m_FlyEffectObj = GameObject.Instantiate(EffectObj) as GameObject;
                    m_Playing = true;
                    m_BeginTime = TimeControl.Instance.GetTime();
                }
            }, null, null);
        }
    }

    // 播放
    public void Play()
    {
        if(m_Attacker == null)
        {
            return;
        }

        // These are the same guards the constructor applies, so a path whose lists were left empty
        // never loads.
        if(m_Cfg.BulletType == 1)
        {
            if(m_Attacker.AttackTarget == null || m_Attacker.AttackTarget.RootTrans.name.Contains("_trigger_"))
            {
                return;
            }
        }

        LoadEffect(m_Cfg);
    }

    public bool isFinished()
    {
        // A start time above zero separates "finished" from "not yet started", since both cases
        // have m_Playing false.
        if(m_Playing == false && m_BeginTime > 0)
            return true;

        return false;
    }

    // 逐帧调用
    public void Update()
    {
        if (!m_Playing)
        {
            return;
        }

        // The elapsed time is measured on TimeControl's clock from the moment the effect was
        // instantiated.
        float fDurTime = TimeControl.Instance.GetTime() - m_BeginTime;
        if (fDurTime >= m_TotalTime)
        {
            SetFinalState();
            return;
        }

        // 当前所在的飞行段, 按该段速度沿方向移动
        while (m_CurStateIndex < m_TimeEndList.Count - 1 && fDurTime >= m_TimeEndList[m_CurStateIndex])
        {
            ++m_CurStateIndex;
        }
        int i = m_CurStateIndex;
        // The position is the source point plus direction times speed times the time spent in this
        // segment, e.g. source (0,0,0), direction (0,0,1), speed 12, 0.25 s in gives (0,0,3).
        Vector3 pos = m_PosSrcList[i] + m_DirectList[i] * (m_SpeedList[i] * (fDurTime - m_TimeBegList[i]));

        // 水平曲线: 整个飞行时间映射到曲线的时间跨度, 取值为垂直于飞行方向的水平偏移
        float offset = m_CurveHorizon.Evaluate(fDurTime / m_TotalTime * m_CurveHDurTime);
        // Cross(up, direction) is the horizontal perpendicular; for direction (0,0,1) it is
        // (1,0,0), so a positive curve value pushes toward +x. A still segment has a zero
        // direction and gets no offset.
        pos += offset * Vector3.Cross(Vector3.up, m_DirectList[i]).normalized;

        m_FlyEffectObj.transform.position = pos;
    }

    /// <summary>
    /// Destroying the instance and clearing m_Playing ends the updates and makes isFinished return
    /// true.
    /// </summary>
    private void SetFinalState()
    {
        // 飞行结束: 特效消失, 停止播放
        GameObject.Destroy(m_FlyEffectObj);
        m_FlyEffectObj = null;
        m_Playing = false;
    }

    private void ShowBackEffect()
    {

    }

    private void FixFlyBallPointData(GameObject go)
    {

    }	
}
