/*
 * Animates one link attack from an attacker through a series of targets, with every path point
 * flattened to a single height. m_Cfg.LinkType picks one of two modes: a chain mode that grows a
 * LightShape beam from each hit unit to the next, or a travelling mode that moves one effect
 * object along each segment and can fly it back to the attacker. AddTarget supplies targets one at
 * a time and appends parallel source, destination and duration entries per step; it may also start
 * the asynchronous effect load. The load callback sets m_Playing, and from then on repeated Update
 * calls drive a state machine over LinkState until isFinished reports true. Play must come before
 * the first in-game target so that the target triggers the load.
 */
using System.Collections.Generic;
using UnityEngine;

public class LinkPath
{
    /// <summary>
    /// Phase of the state machine. UpdatePop handles every value except Begin. UpdateChain handles
    /// only Normal, WaitMsg, Finished, EmptyLink and EditorDemo, so TimeOut, Terminate and Back
    /// never arise in chain mode.
    /// </summary>
    public enum LinkState
    {
        /// <summary>
        /// Set by Play. The first target received in this state starts loading the effect, and
        /// SetBeginState then moves it to Normal.
        /// </summary>
        Begin,
        EditorDemo,
        /// <summary>
        /// The effect or beam has reached every known target and waits for AddTarget to supply the
        /// next one, or for termination or timeout.
        /// </summary>
        WaitMsg,
        /// <summary>
        /// Single segment from the attacker to a ground point, set when AddTarget is called with
        /// isPos.
        /// </summary>
        EmptyLink,
        Normal,
        TimeOut,
        Terminate,
        Back,
        Finished,
    }
    /// <summary>
    /// Per-step parallel lists: entry i of the duration, source and destination lists describes the
    /// segment that ends at target i (or at the ground point).
    /// </summary>
    private List<float> m_MoveDurTimeList = new List<float>();
    private List<Vector3> m_PosSrcList = new List<Vector3>();
    private List<Vector3> m_PosDesList = new List<Vector3>();
    private List<Unit> m_TargetList = new List<Unit>();
    /// <summary>
    /// Direction of the most recently built segment; only the EmptyLink motion in UpdatePop reads
    /// it.
    /// </summary>
    private Vector3 m_Direct = new Vector3(0f, 0f, 0f);
    private Unit m_Attacker;

    // 曲线
    private AnimationCurve m_CurveHorizon = new AnimationCurve();
    private AnimationCurve m_CurveVertical = new AnimationCurve();

    /// <summary>
    /// Instance of the travelling effect in non-chain mode, cloned from the prefab held in
    /// m_effectObj.
    /// </summary>
    private GameObject m_EffectObj;
    private GameObject m_FinalEffectObj;
    /// <summary>
    /// Scratch length, rewritten by AddTarget and by the motion code every frame; EmptyLink relies
    /// on the value AddTarget left.
    /// </summary>
    private float m_Distance;
    private AnimationEditor.LinkDamageFrameConfig m_Cfg;
    public string m_Guid;
    /// <summary>
    /// Starts as Normal. Play moves it to Begin, and only a first target received in Begin starts
    /// the effect load.
    /// </summary>
    public LinkState m_CurState = LinkState.Normal;
    /// <summary>
    /// World height of the attacker's emitter node at construction time. Every path point is
    /// flattened to this y, so motion stays in one horizontal plane apart from vertical curve
    /// offsets.
    /// </summary>
    private float m_TmpHight;
    /// <summary>
    /// Set when AddTarget receives no targets; WaitMsg reads it to end the link early.
    /// </summary>
    private bool m_TernimalLink;
    private float m_CurveHDurTime; //横轴曲线的时间
    private float m_CurveVDurTime; //纵轴曲线的时间

    /// <summary>
    /// Becomes true only in the load callback and false when the state machine finishes; Update
    /// does nothing while it is false.
    /// </summary>
    private bool m_Playing;
    /// <summary>
    /// Start time of the current phase. It is reset at each step, on resuming from WaitMsg, and at
    /// the start of the return flight; isFinished also treats a positive value as proof that
    /// playback started.
    /// </summary>
    private float m_BeginTime;
    /// <summary>
    /// Index of the segment currently being travelled or grown.
    /// </summary>
    private int m_CurStepCount;

    /// <summary>
    /// Chain-mode slots, preallocated to TargetCount in LoadEffect and filled by step index: the
    /// beam instance, its LightShape, and the time it spawned.
    /// </summary>
    private List<GameObject> m_ChainObjList = new List<GameObject>();
    private List<LightShape> m_ChainShapeList = new List<LightShape>();
    private List<float> m_ChainTimeList = new List<float>();
    /// <summary>
    /// InitChainData appends TargetCount entries here each time BeginLinkChain runs.
    /// </summary>
    private List<bool> m_ChainFinishList = new List<bool>();

    /// <summary>
    /// Prefab fetched from ResourceManager in the load callback; both modes instantiate from it.
    /// </summary>
    private Object m_effectObj;

    /// <summary>
    /// Return-flight parameters captured by InitBackData: the flight's duration and the effect
    /// position it starts from.
    /// </summary>
    private float m_EffectBackDurTime;
    private Vector3 m_EffectBackSrcPos = new Vector3(0f, 0f, 0f);
    /// <summary>
    /// Attacker position flattened to m_TmpHight. It is refreshed at chain start, at the start of
    /// the return flight and on each frame of it; ShowFinalEffect places the final effect from it.
    /// </summary>
    private Vector3 m_AttackerFinalPos = new Vector3(0f, 0f, 0f);

    /// <summary>
    /// Start of the chain-mode linger; Finished waits KeepDurTime past it before stopping.
    /// </summary>
    private float m_KeepBeginTime;

    /// <summary>
    /// Reads the emitter height from the attacker's LinkEffect.ParentName node and turns the
    /// configured curve keys into AnimationCurves. Each curve's span is its last key time minus its
    /// first; for example, keys at 0 and 0.5 give a span of 0.5.
    /// </summary>
    public LinkPath(string id, Unit attacker, AnimationEditor.LinkDamageFrameConfig cfg)
    {
        m_Cfg = cfg;
        m_Attacker = attacker;
        m_Guid = id;

        // 找特效发射器节点
        Transform effectParent = GlobalFunction.FindChild(m_Attacker.RootTrans, m_Cfg.LinkEffect.ParentName);
        m_TmpHight = effectParent.position.y;

        if (m_Cfg.CurveHorizon != null)
        {
            for (int i = 0; i < m_Cfg.CurveHorizon.Count; ++i)
            {
                var curveKey = m_Cfg.CurveHorizon[i];
                m_CurveHorizon.AddKey(new Keyframe((float)curveKey.Time, (float)curveKey.Value, (float)curveKey.InTangent, (float)curveKey.OutTangent));
            }

            int count = m_CurveHorizon.keys.Length;
            // Motion samples the curve at 0..1 progress times this span; progress 0.5 on a curve
            // spanning 2 samples it at time 1.
            m_CurveHDurTime = m_CurveHorizon.keys[count - 1].time - m_CurveHorizon.keys[0].time;
        }

        if (m_Cfg.CurveVertical != null)
        {
            for (int i = 0; i < m_Cfg.CurveVertical.Count; ++i)
            {
                var curveKey = m_Cfg.CurveVertical[i];
                m_CurveVertical.AddKey(new Keyframe((float)curveKey.Time, (float)curveKey.Value, (float)curveKey.InTangent, (float)curveKey.OutTangent));
            }

            int count = m_CurveVertical.keys.Length;
            m_CurveVDurTime = m_CurveVertical.keys[count - 1].time - m_CurveVertical.keys[0].time;
        }
    }

    /// <summary>
    /// Appends TargetCount entries; it is not cleared first, so repeated calls add more.
    /// </summary>
    private void InitChainData()
    {
        for (int i = 0; i < m_Cfg.TargetCount; ++i)
        {
            m_ChainFinishList.Add(false);
        }
    }

    /// <summary>
    /// Has three paths. Editor mode takes the whole list at once; isPos builds one segment to a
    /// ground point; in-game calls add at most one unit per call until TargetCount is reached. A
    /// segment lasts MoveDurTime when LinkType is set, and otherwise its length divided by
    /// MoveSpeed: 6 units at speed 3 gives 2 seconds.
    /// </summary>
    public void AddTarget(bool editorMode, bool isPos, List<Unit> targetList, Vector3 targetPos)
    {
        if (editorMode)
        {
            // Only the target and duration lists are cleared here; the position lists are appended
            // to, so source and destination indices match targets only when those lists start
            // empty.
            m_TargetList.Clear();

            for (int i = 0; i < targetList.Count; ++i)
            {
                m_TargetList.Add(targetList[i]);
                m_PosDesList.Add(new Vector3(targetList[i].Position.x, m_TmpHight, targetList[i].Position.z));
                // Segment 0 starts at the attacker, and each later segment starts at the previous
                // target, forming the chain.
                if (i > 0)
                {
                    m_PosSrcList.Add(new Vector3(targetList[i - 1].Position.x, m_TmpHight, targetList[i - 1].Position.z));
                }
                else
                {
                    m_PosSrcList.Add(new Vector3(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z));
                }
                var direct = (m_PosDesList[i] - m_PosSrcList[i]).normalized;
                // After the loop this holds the direction of the last segment.
                m_Direct.Set(direct.x, direct.y, direct.z);
            }

            m_MoveDurTimeList.Clear();

            if (m_Cfg.LinkType)
            {
                for (int i = 0; i < targetList.Count; ++i)
                {
                    m_MoveDurTimeList.Add((float)m_Cfg.MoveDurTime);
                }
            }
            else
            {
                for (int i = 0; i < targetList.Count; ++i)
                {
                    m_MoveDurTimeList.Add(Vector3.Distance(m_PosSrcList[i], m_PosDesList[i]) / (float)m_Cfg.MoveSpeed);
                }
            }

            m_CurState = LinkState.EditorDemo;
            // EditorDemo survives the load, because SetBeginState only replaces Begin.
            BeginLinkChain();

            return;
        }

        #region 游戏中

        // Ground-point link: one segment from the attacker to targetPos, played as EmptyLink
        // whatever the current state is.
        if (isPos)
        {
            m_PosSrcList.Add(new Vector3(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z));
            m_PosDesList.Add(new Vector3(targetPos.x, m_TmpHight, targetPos.z));
            m_Distance = Vector3.Distance(m_PosSrcList[0], m_PosDesList[0]);

            float durTime = m_Cfg.LinkType ? (float)m_Cfg.MoveDurTime : m_Distance / (float)m_Cfg.MoveSpeed;
            m_MoveDurTimeList.Add(durTime);

            var dir = (m_PosDesList[0] - m_PosSrcList[0]).normalized;
            m_Direct.Set(dir.x, dir.y, dir.z);

            m_CurState = LinkState.EmptyLink;
            BeginLinkChain();

            return;
        }

        // Once TargetCount units are recorded, further targets are ignored.
        if (m_TargetList.Count >= m_Cfg.TargetCount)
        {
            return;
        }

        // Targets are accepted only before or during travel; in Finished, Back and the other end
        // states the call does nothing.
        if (m_CurState == LinkState.WaitMsg || m_CurState == LinkState.Begin || m_CurState == LinkState.Normal)
        {
            // An empty report means the chain cannot continue. The flag takes effect once the
            // state machine reaches WaitMsg.
            if (targetList == null || targetList.Count == 0)
            {
                m_TernimalLink = true;
                return;
            }

            // Only the first unit of the list is used per call.
            m_TargetList.Add(targetList[0]);

            if (m_TargetList.Count == 1)
            {
                m_PosSrcList.Add(new Vector3(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z));
            }
            else
            {
                // Later segments start at the previous segment's recorded destination, not at that
                // unit's current position.
                int posIndex = m_PosDesList.Count - 1;
                m_PosSrcList.Add(new Vector3(m_PosDesList[posIndex].x, m_TmpHight, m_PosDesList[posIndex].z));
            }

            m_PosDesList.Add(new Vector3(targetList[0].Position.x, m_TmpHight, targetList[0].Position.z));

            // Measures the segment just added, so in speed mode each segment's duration is based
            // on its own length.
            int lastIndex = m_PosDesList.Count - 1;
            m_Distance = Vector3.Distance(m_PosSrcList[lastIndex], m_PosDesList[lastIndex]);

            float durTime = m_Cfg.LinkType ? (float)m_Cfg.MoveDurTime : m_Distance / (float)m_Cfg.MoveSpeed;
            m_MoveDurTimeList.Add(durTime);

            // The first target received after Play starts loading the effect. A state still at its
            // initial Normal never triggers the load here.
            if (m_CurState == LinkState.Begin && m_TargetList.Count == 1)
            {
                BeginLinkChain();
            }
            else if (m_CurState == LinkState.WaitMsg)
            {
                // Resuming from WaitMsg restarts the phase timer, so the new segment's travel time
                // counts from now and the wait timeout no longer applies.
                m_BeginTime = TimeControl.Instance.GetTime();
                m_CurState = LinkState.Normal;
            }
        }
        #endregion
    }

    /// <summary>
    /// Arms the link. Nothing plays until a target arrives through AddTarget and the effect
    /// finishes loading. Without an attacker the state is left unchanged.
    /// </summary>
    public void Play()
    {
        if (m_Attacker == null)
        {
            return;
        }

        m_CurState = LinkState.Begin;
    }

    /// <summary>
    /// True once playback has started and then stopped. A link whose effect never loaded keeps
    /// m_BeginTime at 0, so it never reports finished.
    /// </summary>
    public bool isFinished()
    {
        return !m_Playing && m_BeginTime > 0f;
    }

    public void Update()
    {
        if (!m_Playing)
        {
            return;
        }

        if (m_Cfg.LinkType)
        {
            UpdateChain();
        }
        else
        {
            UpdatePop();
        }
    }

    /// <summary>
    /// Travelling-effect state machine. Each frame it measures the time since m_BeginTime. It then
    /// either moves m_EffectObj along the current segment or, once that segment's duration has
    /// passed, advances a step. Most state changes are acted on in the following frame.
    /// </summary>
    private void UpdatePop()
    {
        float fCurTime = TimeControl.Instance.GetTime();
        float fDurTime = fCurTime - m_BeginTime;

        switch (m_CurState)
        {
            case LinkState.Normal:
                {
                    if (fDurTime >= m_MoveDurTimeList[m_CurStepCount])
                    {
                        // The bind effect on the target plays when the effect arrives, before the
                        // step advances.
                        LoadBindEffect(m_CurStepCount);

                        if (m_CurStepCount < m_Cfg.TargetCount)
                        {
                            m_CurStepCount++;
                        }

                        // All configured targets have been reached, so the effect flies back or
                        // finishes. With TargetCount 3, arrivals at steps 0, 1 and 2 raise the
                        // count to 3 and end here.
                        if (m_CurStepCount >= m_Cfg.TargetCount)
                        {
                            if (m_Cfg.Back)
                            {
                                InitBackData();
                            }
                            else
                            {
                                m_CurState = LinkState.Finished;
                            }
                        }
                        else
                        {
                            m_BeginTime = TimeControl.Instance.GetTime();

                            // The next segment has no target yet, so the effect waits at the last
                            // target until AddTarget supplies one or the wait ends.
                            if (m_CurStepCount >= m_TargetList.Count)
                            {
                                m_CurState = LinkState.WaitMsg;
                            }
                        }
                    }
                    else
                    {
                        // 更换目标
                        if (m_TargetList[m_CurStepCount] != null)
                        {
                            // Only the destination follows the live target. The source stays where
                            // the segment started, and the segment's duration is not recomputed.
                            var pos = m_TargetList[m_CurStepCount].Position;
                            m_PosDesList[m_CurStepCount] = new Vector3(pos.x, m_TmpHight, pos.z);
                        }

                        // 计算位移
                        float fCof = fDurTime / m_MoveDurTimeList[m_CurStepCount];
                        // Progress through the segment, clamped to 1: 0.25 s into a 0.5 s segment
                        // gives 0.5.
                        fCof = fCof > 1f ? 1f : fCof;
                        var dir = (m_PosDesList[m_CurStepCount] - m_PosSrcList[m_CurStepCount]).normalized;
                        // The length is recomputed each frame because the destination can move.
                        m_Distance = Vector3.Distance(m_PosDesList[m_CurStepCount], m_PosSrcList[m_CurStepCount]);

                        if (m_Cfg.CurveHorizon == null)
                        {
                            m_EffectObj.transform.position = m_PosSrcList[m_CurStepCount] + m_Distance * dir * fCof;
                        }
                        else
                        {
                            // The horizontal curve maps progress to a fraction of the distance,
                            // capped at 1 so the effect never passes the target.
                            var fPos = m_CurveHorizon.Evaluate(fCof * m_CurveHDurTime);
                            fPos = fPos > 1f ? 1f : fPos;
                            m_EffectObj.transform.position = m_PosSrcList[m_CurStepCount] + m_Distance * dir * fPos;
                        }

                        // 垂直方向
                        float fHeight = 0f;
                        if (m_Cfg.CurveVertical == null)
                        {
                            fHeight = 0f;
                        }
                        else
                        {
                            // The vertical curve adds a height offset in world units on top of
                            // m_TmpHight, which lets the effect arc.
                            fHeight = m_CurveVertical.Evaluate(fCof * m_CurveVDurTime);
                        }

                        Vector3 oldPos = m_EffectObj.transform.position;
                        m_EffectObj.transform.position = new Vector3(oldPos.x, oldPos.y + fHeight, oldPos.z);
                    }

                    break;
                }

            case LinkState.WaitMsg:
                {
                    // Termination takes priority over the timeout. Either one only changes the
                    // state here; the Back or Finished handling follows next frame.
                    if (m_TernimalLink)
                    {
                        m_CurState = LinkState.Terminate;
                    }
                    else if (fDurTime >= LinkDamageFrame.m_TimeOutLimit)
                    {
                        m_CurState = LinkState.TimeOut;
                    }

                    break;
                }

            case LinkState.TimeOut:
            case LinkState.Terminate:
                {
                    // Timeout and termination share the same ending as a completed chain.
                    if (m_Cfg.Back)
                    {
                        InitBackData();
                    }
                    else
                    {
                        m_CurState = LinkState.Finished;
                    }

                    break;
                }
            case LinkState.Back:
                {
                    if (fDurTime >= m_EffectBackDurTime)
                    {
                        m_CurState = LinkState.Finished;
                    }
                    else
                    {
                        // 由于攻击方有可能中途移动位置，因此计算返回点需要慢帧刷新
                        if (m_Attacker != null)
                        {
                            m_AttackerFinalPos.Set(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z);
                        }

                        // The path runs from where the return started toward the attacker's latest
                        // position, so it bends if the attacker moves. Halfway through a 1 s
                        // return, the effect sits halfway along the current line.
                        var dir = (m_AttackerFinalPos - m_EffectBackSrcPos).normalized;
                        float distance = Vector3.Distance(m_Attacker.Position, m_EffectBackSrcPos);
                        float fCof = fDurTime / m_EffectBackDurTime;

                        m_EffectObj.transform.position = m_EffectBackSrcPos + dir * distance * fCof;
                    }
                    break;
                }
            case LinkState.Finished:
                {
                    // With a final effect, m_EffectObj is destroyed by ShowFinalEffect once the
                    // final effect is placed. Either way, playback stops in this frame.
                    if (m_Cfg.ShowFinalEffect)
                    {
                        LoadFinalEffect();
                    }
                    else
                    {
                        Object.Destroy(m_EffectObj);
                    }

                    m_Playing = false;

                    break;
                }

            case LinkState.EmptyLink:
                {
                    // Ground-point motion is a straight line at constant speed; the curves are not
                    // applied.
                    if (fDurTime >= m_MoveDurTimeList[0])
                    {
                        if (m_Cfg.Back)
                        {
                            InitBackData();
                        }
                        else
                        {
                            m_CurState = LinkState.Finished;
                        }
                    }
                    else
                    {
                        // A 4-unit segment over 2 s puts the effect 1 unit out after 0.5 s.
                        m_EffectObj.transform.position = m_PosSrcList[0] + m_Distance * m_Direct * fDurTime / m_MoveDurTimeList[0];
                    }
                    break;
                }

            // Editor preview: all targets are known up front, so there is no waiting and no target
            // tracking, and the step limit is the list length rather than TargetCount.
            case LinkState.EditorDemo:
                {
                    if (fDurTime >= m_MoveDurTimeList[m_CurStepCount])
                    {
                        LoadBindEffect(m_CurStepCount);

                        m_BeginTime = TimeControl.Instance.GetTime();
                        m_CurStepCount++;
                        if (m_CurStepCount >= m_TargetList.Count)
                        {
                            if (m_Cfg.Back)
                            {
                                InitBackData();
                            }
                            else
                            {
                                m_CurState = LinkState.Finished;
                            }
                        }
                    }
                    else
                    {
                        // 计算位移
                        float fCof = fDurTime / m_MoveDurTimeList[m_CurStepCount];
                        fCof = fCof > 1f ? 1f : fCof;
                        var dir = (m_PosDesList[m_CurStepCount] - m_PosSrcList[m_CurStepCount]).normalized;
                        m_Distance = Vector3.Distance(m_PosDesList[m_CurStepCount], m_PosSrcList[m_CurStepCount]);

                        if (m_Cfg.CurveHorizon == null)
                        {
                            m_EffectObj.transform.position = m_PosSrcList[m_CurStepCount] + m_Distance * dir * fCof;
                        }
                        else
                        {
                            var fPos = m_CurveHorizon.Evaluate(fCof * m_CurveHDurTime);
                            fPos = fPos > 1f ? 1f : fPos;
                            m_EffectObj.transform.position = m_PosSrcList[m_CurStepCount] + m_Distance * dir * fPos;
                        }

                        // 垂直方向
                        float fHeight = 0f;
                        if (m_Cfg.CurveVertical == null)
                        {
                            fHeight = 0f;
                        }
                        else
                        {
                            fHeight = m_CurveVertical.Evaluate(fCof * m_CurveVDurTime);
                        }

                        Vector3 oldPos = m_EffectObj.transform.position;
                        m_EffectObj.transform.position = new Vector3(oldPos.x, oldPos.y + fHeight, oldPos.z);
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// Snapshots the effect's current position as the start of the return and computes the return
    /// duration the same way as a segment's. Resetting m_BeginTime makes the Back state measure its
    /// progress from this moment.
    /// </summary>
    private void InitBackData()
    {
        if (m_Attacker != null)
        {
            m_AttackerFinalPos.Set(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z);
        }

        m_EffectBackSrcPos.Set(m_EffectObj.transform.position.x, m_EffectObj.transform.position.y, m_EffectObj.transform.position.z);
        m_EffectBackDurTime = m_Cfg.LinkType ? (float)m_Cfg.MoveDurTime : Vector3.Distance(m_AttackerFinalPos, m_EffectBackSrcPos) / (float)m_Cfg.MoveSpeed;
        m_BeginTime = TimeControl.Instance.GetTime();
        m_CurState = LinkState.Back;
    }

    /// <summary>
    /// Resets step progress, records the attacker's position and starts the asynchronous effect
    /// load. Playback begins only when the load callback runs SetBeginState.
    /// </summary>
    private void BeginLinkChain()
    {
        m_TernimalLink = false;
        m_CurStepCount = 0;

        if (m_Attacker != null)
        {
            m_AttackerFinalPos.Set(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z);
        }

        InitChainData();
        LoadEffect(m_Cfg.LinkEffect.EffectPath, m_Cfg.LinkEffect.EffectName);
    }

    private void LoadEffect(string effectPath, string effectName)
    {
        m_ChainObjList.Clear();
        m_ChainShapeList.Clear();
        m_ChainTimeList.Clear();

        // Chain mode needs one slot per possible beam, so later steps can assign beams by index.
        if (m_Cfg.LinkType)
        {
            for (int i = 0; i < m_Cfg.TargetCount; ++i)
            {
                m_ChainObjList.Add(null);
                m_ChainShapeList.Add(null);
                m_ChainTimeList.Add(0f);
            }
        }

        // Loading is asynchronous, so playback starts in the callback, not in this call; the
        // editor loads the same way.
        Singleton<ResourceManager>.Instance.CreateResource(effectName, (int resid, System.Object param) =>
            {
                m_effectObj = Singleton<ResourceManager>.Instance.GetResource(effectName) as GameObject;
                SetBeginState();
            }, null, null);
    }

    /// <summary>
    /// Runs in the load callback. If the prefab loaded, it creates the first beam or the travelling
    /// effect, starts the phase clock and sets m_Playing. If not, nothing changes and Update never
    /// runs the link.
    /// </summary>
    private void SetBeginState()
    {
        if (null != m_effectObj)
        {
            if (m_Cfg.LinkType)
            {
                // The first beam hangs from the attacker's emitter node with zero local offset, so
                // it follows the attacker.
                m_ChainObjList[0] = GameObject.Instantiate(m_effectObj) as GameObject;
                m_ChainShapeList[0] = m_ChainObjList[0].GetComponent<LightShape>();
                m_ChainTimeList[0] = TimeControl.Instance.GetTime();

                Transform effectParent = GlobalFunction.FindChild(m_Attacker.RootTrans, m_Cfg.LinkEffect.ParentName);
                m_ChainObjList[0].transform.parent = effectParent;
                m_ChainObjList[0].transform.localPosition = Vector3.zero;
            }
            else
            {
                m_EffectObj = GameObject.Instantiate(m_effectObj) as GameObject;
            }

            m_BeginTime = TimeControl.Instance.GetTime();
            m_Playing = true;

            // Only Begin is replaced; EditorDemo, EmptyLink and any other state set before loading
            // are kept.
            if (m_CurState == LinkState.Begin)
            {
                m_CurState = LinkState.Normal;
            }
        }
    }

    /// <summary>
    /// In the animation editor it calls ShowFinalEffect straight away. Otherwise it loads the
    /// configured final effect and instantiates it into m_FinalEffectObj before showing it.
    /// </summary>
    private void LoadFinalEffect()
    {
        Object backEffectObj = null;

        if (AniEditStartUp.bAnimationEditor)
        {
            ShowFinalEffect();
        }
        else
        {
            Singleton<ResourceManager>.Instance.CreateResource(m_Cfg.FinalEffect.EffectName, (int resid, System.Object param) =>
                    {
                        backEffectObj = Singleton<ResourceManager>.Instance.GetResource(m_Cfg.FinalEffect.EffectName) as GameObject;

                        if (null != backEffectObj)
                        {
                            m_FinalEffectObj = GameObject.Instantiate(backEffectObj) as GameObject;
                            ShowFinalEffect();
                        }
                    }, null, null);
        }
    }

    /// <summary>
    /// Parents the final effect under the attacker's BackParentName node if found, or else under
    /// the global effect root, and then places it. It also schedules the final effect's destruction
    /// after FinalEffect.DurTime and destroys the travelling effect immediately.
    /// </summary>
    private void ShowFinalEffect()
    {
        // 配置不显示特效
        if (!m_Cfg.ShowFinalEffect)
        {
            return;
        }

        Transform parentTf = GlobalScripts.Instance.mEffectRoot;

        // 先找发射器节点
        Vector3 offsetTmp = m_Cfg.BackOffset.GetVector3();
        Vector3 finalOffset = Vector3.zero;

        if (m_Attacker != null)
        {
            // Config offsets are turned into the attacker's frame with x and z negated: an offset
            // of (1, 2, 3) becomes 3 back along forward, 2 up and 1 against right.
            finalOffset += (-offsetTmp.z) * m_Attacker.RootTrans.forward;
            finalOffset += offsetTmp.y * m_Attacker.RootTrans.up;
            finalOffset += (-offsetTmp.x) * m_Attacker.RootTrans.right;

            Transform target = GlobalFunction.FindChild(m_Attacker.RootTrans, m_Cfg.BackParentName);
            parentTf = target == null ? parentTf : target;
        }

        m_FinalEffectObj.transform.parent = parentTf;

        // 修正层级
        FixEffectLayer(ref m_FinalEffectObj, m_Cfg.FinalEffect.Layer, parentTf);

        // Nodes without the point_ prefix take the raw offset in local space. point_ nodes get a
        // world position at the attacker's last recorded ground position, plus the rotated offset;
        // the height comes from m_EffectBackSrcPos, which only InitBackData writes.
        if (!m_Cfg.BackParentName.StartsWith("point_"))
        {
            m_FinalEffectObj.transform.localPosition = offsetTmp;
        }
        else
        {
            Vector3 pos = new Vector3(m_AttackerFinalPos.x, m_EffectBackSrcPos.y, m_AttackerFinalPos.z);
            m_FinalEffectObj.transform.position = pos + finalOffset;
        }

        Object.Destroy(m_FinalEffectObj, (float)m_Cfg.FinalEffect.DurTime);
        Object.Destroy(m_EffectObj);
    }

    /// <summary>
    /// Shows nothing for a destroyed target, inside the animation editor, or when ShowBindEffect is
    /// off. Otherwise it loads the bind effect and shows it in the callback.
    /// </summary>
    private void LoadBindEffect(int roleIndex)
    {
        if (m_TargetList[roleIndex] == null)
        {
            return;
        }

        Object effectObj = null;
        if (AniEditStartUp.bAnimationEditor)
        {
            return;
        }
        else
        {
            if (!m_Cfg.ShowBindEffect)
            {
                return;
            }

            Singleton<ResourceManager>.Instance.CreateResource(m_Cfg.BindEffect.EffectName, (int resid, System.Object param) =>
                    {
                        effectObj = Singleton<ResourceManager>.Instance.GetResource(m_Cfg.BindEffect.EffectName) as GameObject;

                        if (null != effectObj)
                        {
                            ShowBindEffect(effectObj, roleIndex);
                        }
                    }, null, null);
        }
    }

    /// <summary>
    /// Re-checks the target because it may have been destroyed while the effect loaded, and gives
    /// up if the target lacks the configured node.
    /// </summary>
    private void ShowBindEffect(Object obj, int roleIndex)
    {
        Unit target = m_TargetList[roleIndex];

        if (target == null)
        {
            return;
        }

        // 找发射器节点
        Transform effectParent = GlobalFunction.FindChild(target.RootTrans, m_Cfg.BindEffect.ParentName);
        if (effectParent == null)
        {
            return;
        }

        Vector3 offset = Vector3.zero;
        // Same frame rule as the final effect: x and z are negated before being applied along the
        // target's right and forward axes.
        offset += (float)(-m_Cfg.BindEffect.Offset.Z) * target.RootTrans.forward;
        offset += (float)m_Cfg.BindEffect.Offset.Y * target.RootTrans.up;
        offset += (float)(-m_Cfg.BindEffect.Offset.X) * target.RootTrans.right;

        GameObject objTmp = null;
        objTmp = GameObject.Instantiate(obj) as GameObject;

        objTmp.transform.parent = effectParent;

        // 修正层级
        FixEffectLayer(ref objTmp, m_Cfg.BindEffect.Layer, effectParent);

        // point_ nodes use the offset rotated into the target's frame; other nodes use the raw
        // offset.
        if (!m_Cfg.BindEffect.ParentName.StartsWith("point_"))
        {
            objTmp.transform.localPosition = m_Cfg.BindEffect.Offset.GetVector3();
        }
        else
        {
            objTmp.transform.localPosition = offset;
        }

        // In chain mode the effect outlives its base duration by KeepDurTime, which matches how
        // long each beam lingers.
        if (m_Cfg.LinkType)
        {
            Object.Destroy(objTmp, (float)m_Cfg.BindEffect.DurTime + (float)m_Cfg.KeepDurTime);
        }
        else
        {
            Object.Destroy(objTmp, (float)m_Cfg.BindEffect.DurTime);
        }
    }

    /// <summary>
    /// Layer 2 initialises the front effect camera and puts the object on the SpecialEffect layer.
    /// Layer 1 passes the parent to GlobalFunction.SetLayerRecurrence. 0 and any other value leave
    /// the layer unchanged.
    /// </summary>
    private void FixEffectLayer(ref GameObject obj, int layer, Transform parentTf)
    {
        switch (layer)
        {
            case 2:
                {
                    GlobalScripts.Instance.InitFrontEffectCamera();
                    GlobalFunction.SetLayerRecurrence(obj, LayerMask.NameToLayer("SpecialEffect"));
                    break;
                }
            case 1:
                {
                    GlobalFunction.SetLayerRecurrence(obj, parentTf);
                    break;
                }
            case 0:
            default:
                break;
        }
    }

    /// <summary>
    /// Chain-mode state machine. Each beam grows for MoveDurTime, counted from its own spawn time.
    /// When the current beam is full, its target gets the bind effect, the beam is set to vanish
    /// after KeepDurTime, and the next beam spawns from the target just hit.
    /// </summary>
    private void UpdateChain()
    {
        float fCurTime = TimeControl.Instance.GetTime();
        float fDurTime = fCurTime - m_BeginTime;

        switch (m_CurState)
        {
            case LinkState.Normal:
                {
                    if (fCurTime - m_ChainTimeList[m_CurStepCount] >= m_Cfg.MoveDurTime)
                    {
                        LoadBindEffect(m_CurStepCount);
                        Object.Destroy(m_ChainObjList[m_CurStepCount], (float)m_Cfg.KeepDurTime);

                        if (m_CurStepCount < m_Cfg.TargetCount)
                        {
                            m_CurStepCount++;
                        }

                        // After the last configured target, Finished waits out KeepDurTime so the
                        // remaining beams can fade before playback stops.
                        if (m_CurStepCount >= m_Cfg.TargetCount)
                        {
                            m_KeepBeginTime = TimeControl.Instance.GetTime();
                            m_CurState = LinkState.Finished;
                        }
                        else
                        {
                            m_ChainObjList[m_CurStepCount] = GameObject.Instantiate(m_effectObj) as GameObject;
                            m_ChainShapeList[m_CurStepCount] = m_ChainObjList[m_CurStepCount].GetComponent<LightShape>();

                            // If that target is gone, the new beam stays unparented wherever
                            // Instantiate put it.
                            if (m_TargetList[m_CurStepCount - 1] != null)
                            {
                                Transform effectParent = GlobalFunction.FindChild(m_TargetList[m_CurStepCount - 1].RootTrans, m_Cfg.LinkEffect.ParentName);
                                m_ChainObjList[m_CurStepCount].transform.parent = effectParent;
                                m_ChainObjList[m_CurStepCount].transform.localPosition = Vector3.zero;
                            }

                            m_BeginTime = TimeControl.Instance.GetTime();
                            m_ChainTimeList[m_CurStepCount] = m_BeginTime;

                            // The new beam has no target yet, so it waits unstretched, because
                            // UpdateChainList is not called in WaitMsg. Its spawn time is already
                            // recorded, so if the wait lasts longer than MoveDurTime, the step
                            // completes on the first Normal frame after AddTarget resumes it.
                            if (m_CurStepCount >= m_TargetList.Count)
                            {
                                m_CurState = LinkState.WaitMsg;
                            }
                        }
                    }
                    else
                    {
                        UpdateChainList(fCurTime);
                    }

                    break;
                }
            case LinkState.WaitMsg:
                {
                    if (m_TernimalLink || fDurTime >= LinkDamageFrame.m_TimeOutLimit)
                    {
                        // The pending beam that never got a target is removed at once.
                        Object.Destroy(m_ChainObjList[m_CurStepCount]);
                        m_KeepBeginTime = TimeControl.Instance.GetTime();
                        m_CurState = LinkState.Finished;
                    }

                    break;
                }
            case LinkState.Finished:
                {
                    if (fCurTime - m_KeepBeginTime >= m_Cfg.KeepDurTime)
                    {
                        m_Playing = false;
                    }

                    break;
                }
            case LinkState.EmptyLink:
                {
                    if (fDurTime >= m_MoveDurTimeList[0])
                    {
                        // EmptyLink only waits out the duration; the beam is not stretched in this
                        // state.
                        Object.Destroy(m_ChainObjList[0], (float)m_Cfg.KeepDurTime);
                        m_KeepBeginTime = TimeControl.Instance.GetTime();
                        m_CurState = LinkState.Finished;
                    }

                    break;
                }
            // Same stepping as Normal, but bounded by the known target list, with no waiting
            // state.
            case LinkState.EditorDemo:
                {
                    if (fCurTime - m_ChainTimeList[m_CurStepCount] >= m_Cfg.MoveDurTime)
                    {
                        LoadBindEffect(m_CurStepCount);
                        Object.Destroy(m_ChainObjList[m_CurStepCount], (float)m_Cfg.KeepDurTime);

                        m_CurStepCount++;
                        m_BeginTime = TimeControl.Instance.GetTime();

                        if (m_CurStepCount >= m_TargetList.Count)
                        {
                            m_CurState = LinkState.Finished;
                        }
                        else
                        {
                            m_ChainObjList[m_CurStepCount] = GameObject.Instantiate(m_effectObj) as GameObject;
                            m_ChainShapeList[m_CurStepCount] = m_ChainObjList[m_CurStepCount].GetComponent<LightShape>();
                            m_ChainTimeList[m_CurStepCount] = m_BeginTime;
                            if (m_TargetList[m_CurStepCount - 1] != null)
                            {
                                Transform effectParent = GlobalFunction.FindChild(m_TargetList[m_CurStepCount - 1].RootTrans, m_Cfg.LinkEffect.ParentName);
                                m_ChainObjList[m_CurStepCount].transform.parent = effectParent;
                                m_ChainObjList[m_CurStepCount].transform.localPosition = Vector3.zero;
                            }
                        }
                    }
                    else
                    {
                        UpdateChainList(fCurTime);
                    }

                    break;
                }
        }
    }

    /// <summary>
    /// Re-aims and stretches every live beam each frame. Each beam's length grows with the time
    /// since it spawned.
    /// </summary>
    private void UpdateChainList(float fCurTime)
    {
        // Indexes every slot up to TargetCount that m_TargetList already holds.
        for (int i = 0; i < m_Cfg.TargetCount && i < m_TargetList.Count; ++i)
        {
            // 目标死亡，销毁效果
            if (m_TargetList[i] == null)
            {
                // A dead target loses its own beam and also the next one, which starts from it.
                m_ChainShapeList[i] = null;
                Object.Destroy(m_ChainObjList[i]);

                if (i < m_Cfg.TargetCount - 1)
                {
                    m_ChainShapeList[i + 1] = null;
                    Object.Destroy(m_ChainObjList[i + 1]);
                }
            }
            else
            {
                // Slots whose beam has not spawned yet, or was removed, are skipped.
                if (m_ChainShapeList[i] == null)
                {
                    continue;
                }

                if (m_Attacker != null)
                {
                    var attackPos = m_PosSrcList[0];
                    // Vector3 is a struct, so the changed copy is written back. The path keeps the
                    // height it was built at.
                    attackPos.Set(m_Attacker.Position.x, m_TmpHight, m_Attacker.Position.z);
                    m_PosSrcList[0] = attackPos;
                }

                // Index 0 keeps the destination stored when its target was added, so beam 1 starts
                // from that stored point rather than from that target's current position.
                if (i > 0 && m_TargetList[i] != null)
                {
                    var targetPos = m_PosDesList[i];
                    targetPos.Set(m_TargetList[i].Position.x, m_TmpHight, m_TargetList[i].Position.z);
                    m_PosDesList[i] = targetPos;

                    var sourcePos = m_PosSrcList[i];
                    sourcePos.Set(m_PosDesList[i - 1].x, m_PosDesList[i - 1].y, m_PosDesList[i - 1].z);
                    m_PosSrcList[i] = sourcePos;
                }

                // 更新移动距离
                float fCof = (fCurTime - m_ChainTimeList[i]) / (float)m_Cfg.MoveDurTime;
                // With MoveDurTime 0.4 and 0.1 s since spawn, progress is 0.25, so an 8-unit gap
                // shows a 2-unit beam.
                fCof = fCof > 1f ? 1f : fCof;
                Vector3 dir = (m_PosDesList[i] - m_PosSrcList[i]).normalized;
                m_Distance = Vector3.Distance(m_PosDesList[i], m_PosSrcList[i]);
                // The beam's position comes from the node it is parented to. This line only turns
                // it toward the destination, and the LightShape length sets how far it reaches.
                m_ChainObjList[i].transform.rotation = Quaternion.LookRotation(dir);

                if (m_Cfg.CurveHorizon == null)
                {
                    m_ChainShapeList[i].SetLength(m_Distance * fCof);
                }
                else
                {
                    // Unlike the travelling effect, beams use no vertical curve.
                    var fPos = m_CurveHorizon.Evaluate(fCof * m_CurveHDurTime);
                    fPos = fPos > 1f ? 1f : fPos;
                    m_ChainShapeList[i].SetLength(m_Distance * fPos);
                }
            }
        }
    }
}
