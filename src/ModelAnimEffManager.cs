/*
 * Runs timed skill animations on units. A global manager keeps a list of running ModelAnimEffect
 * objects; a caller starts one with UseSkill and keeps the returned instance ID to find or drop it
 * later. Nothing advances unless the manager's Update runs. Each pass, every effect derives its
 * run time from TimeControl minus the time spent paused, moves to the next clip in the skill's
 * animation list once run time passes that clip's end, and steps each ModelAnimEffFrame as its
 * trigger and finish tests pass. At the skill's total time the manager restarts a looping skill,
 * or else fires the normal-finish callback and destroys the effect. Pause and Play freeze and
 * resume the clip, the particle systems under the unit's root and the executing frames, and a
 * pause ends by itself once its length has passed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Payload handed to the attack-point callback together with the skill ID. The default constructor
/// sets skillId to -1 and both names to empty strings.
/// </summary>
public class AttackPointCallBackInfo
{
    public int skillId;
    public string effectName;
    public string bindPoint;
    public AnimationEditor.AttackPointFrameConfig AttackPointFrameConfig;

    public AttackPointCallBackInfo()
    {
        skillId = -1;
        effectName = string.Empty;
        bindPoint = string.Empty;
    }
    public AttackPointCallBackInfo(int skillId, string _effName = "", string _bindPoint = "")
    {
        this.skillId = skillId;
        effectName = _effName;
        bindPoint = _bindPoint;
    }
}

/// <summary>
/// Holds a skill ID, target list, play time and replace flag. The constructor leaves PreInstanceID
/// at 0.
/// </summary>
public class NextSkillInfo
{
    public ushort ID = 0;
    public List<Unit> TargetList = null;
    public float PlayTime = 0;
    public int PreInstanceID = 0;           //上一个技能
    public bool ForceReplaceSame = true;    //相同是否替换
    public NextSkillInfo(ushort _wID, List<Unit> _TargetList, bool _ForceReplaceSame, float _PlayTime)
    {
        ID = _wID;
        TargetList = _TargetList;
        ForceReplaceSame = _ForceReplaceSame;
        PlayTime = _PlayTime;
    }
}

public class ModelAnimEffManager
{
    /// <summary>
    /// Effects in start order. Update drops stopped and finished ones, and RemoveSkill drops one by
    /// instance ID.
    /// </summary>
    private List<ModelAnimEffect> m_lstSkill = new List<ModelAnimEffect>();
  
    public ModelAnimEffManager()
    { 
       
    }

    /// <summary>
    /// Created eagerly when the class is first used. The public constructor still allows other
    /// managers, each with its own separate list.
    /// </summary>
    private static readonly ModelAnimEffManager g_Instance = new ModelAnimEffManager();
    public static ModelAnimEffManager Instance
    {
        get
        {
            return g_Instance;
        }
    }

    /// <summary>
    /// The effect's constructor has already run Reset, so the first clip is playing and its frames
    /// are built before the ID is returned. The target list is kept by reference, not copied.
    /// </summary>
    public int UseSkill(Unit unit, int nSkillGroupID, AnimationEditor.SkillFrameData data, SkillAttackPointFinishCallback attackPointCallBack = null, SkillNormalFinishCallback NormalCallback = null, List<Unit> TargetList = null)
    {
        ModelAnimEffect skill = new ModelAnimEffect(unit, TargetList, nSkillGroupID, data, NormalCallback, attackPointCallBack);
        m_lstSkill.Add(skill);
        return skill.GetInstanceID();
    }

    /// <summary>
    /// Removes only the first entry with this ID and neither stops nor destroys it, so its clip and
    /// frame objects are left as they are. An unknown ID does nothing.
    /// </summary>
    public void RemoveSkill(int nID)
    {
        if (null == m_lstSkill)
        {
            return;
        }
        for (int i = 0; i < m_lstSkill.Count; i++ )
        {
            if (null == m_lstSkill[i])
            {
                continue;
            }
            if (m_lstSkill[i].GetInstanceID() == nID)
            {
                m_lstSkill.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Linear search that returns null when no entry matches. An effect whose constructor got a
    /// null unit or null data keeps ID 0.
    /// </summary>
    public ModelAnimEffect GetSkill(int nID)
    {
        if (null == m_lstSkill)
        {
            return null;
        }
        foreach (ModelAnimEffect skill in m_lstSkill)
        {
            if (null == skill)
            {
                continue;
            }
            if (skill.GetInstanceID() == nID)
            {
                return skill;
            }
        }
        return null;
    }

    public void Update()
    {
        if (null == m_lstSkill || m_lstSkill.Count <= 0)
        {
            return;
        }
        int max = m_lstSkill.Count;
        // Walks backwards so a removal never shifts an entry that has not been visited yet this
        // frame.
        for (int i = max - 1; i >= 0; i--)
        {
            // A skill's callbacks can remove skills (Unit.StopUseSkill) while this pass runs, so
            // the index is checked again and entries are dropped by reference.
            if (i >= m_lstSkill.Count)
            {
                continue;
            }
            ModelAnimEffect skill = m_lstSkill[i];
            if (null == skill)
            {
                m_lstSkill.RemoveAt(i);
                continue;
            }
            skill.Update();
            // Stop is set by ModelAnimEffect.Stop, which has already destroyed the frames, so the
            // extra Destory only clears an empty list.
            ModelAnimEffect.EModelAnimEffectState state = skill.GetSkillState();
            if (ModelAnimEffect.EModelAnimEffectState.Stop == state)
            {
                skill.Destory();
                m_lstSkill.Remove(skill);
                continue;
            }
            // Run time is frozen while an effect is paused, so a paused effect cannot finish until
            // it plays again.
            if (skill.IsFinish())
            {
                if (skill.IsLoopSkill())
                {
                    // Reset restarts the first clip and rebuilds the frames from the skill data,
                    // so a loop replays every frame.
                    skill.Reset();
                }
                else
                {
                    // The callback runs before Destory and removal, so it can still read the
                    // effect's ID, targets and state.
                    skill.OnNormalFinish();
                    skill.Destory();
                    m_lstSkill.Remove(skill);
                }
            }
            else
            {
                continue;
            }
        }
    }
}

/// <summary>
/// One running skill on one unit. It owns the frame objects built from SkillFrameData and tracks
/// clip index, run time and pause time.
/// </summary>
public class ModelAnimEffect
{
    public enum EModelAnimEffectState
    {
        Play,
        Pause,
        Stop,
        Finish
    }
    /// <summary>
    /// Reset fills this in reverse FrameDatalist order. Update walks it backwards, so frames are
    /// handled in data order.
    /// </summary>
    private List<ModelAnimEffFrame> m_lstFrames = new List<ModelAnimEffFrame>();
    private int m_nInstanceID = 0;

    private EModelAnimEffectState m_eSkillState = EModelAnimEffectState.Play;
    private Unit m_SrcUnit = null;
    private List<Unit> m_TargetUnitList = new List<Unit>();
    /// <summary>
    /// TimeControl time at the last Reset; run time is measured from here.
    /// </summary>
    private float m_fStartTime = 0;
    private float m_fSwingingForwardTime = 0;   //技能起手时间

    private AnimationEditor.SkillFrameData m_SkillFrameData = null;
    private int m_SkillId = 0;
    private float m_fPauseStartTime = 0;
    private float m_fPauseTime = 0;         // 单次暂停时间，用于暂停判断
    /// <summary>
    /// Sum of all completed pauses, subtracted from run time. It is kept across Reset.
    /// </summary>
    private float m_fPauseTotalTime = 0;

    /// <summary>
    /// Index into AniDatalist of the playing clip. After the last clip it equals the list count,
    /// and GetCurrAnimName then returns an empty name.
    /// </summary>
    private int m_iSkillIndex;
    /// <summary>
    /// Seconds into the skill excluding pauses. It stays fixed while paused and is the time every
    /// frame is tested against.
    /// </summary>
    private float m_fRunTime = 0;

    private SkillNormalFinishCallback m_NormalCallback = null;
    private SkillAttackPointFinishCallback m_AttackPointCallBack = null;

    /// <summary>
    /// Kept in FrameDatalist order, and ProcessLogicState removes entries only from the front.
    /// </summary>
    private List<ModelAnimEffFrame> m_LogicStateFrameList = new List<ModelAnimEffFrame>();     //非法技能状态特效

    /// <summary>
    /// With a null unit or null data it returns early, so the instance ID stays 0, Reset never runs
    /// and no frames or clip are started.
    /// </summary>
    public ModelAnimEffect(Unit Unit, List<Unit> TargetList, int iSkillId, AnimationEditor.SkillFrameData data, SkillNormalFinishCallback NormalCallback, SkillAttackPointFinishCallback attackCallBack)
    {
        if (null == Unit || null == data)
        {
            return;
        }
        m_SkillId = iSkillId;
        m_SkillFrameData = data;
        m_nInstanceID = AllocInstanceId();
        m_SrcUnit = Unit;
        m_TargetUnitList = TargetList;
        m_NormalCallback = NormalCallback;
        m_AttackPointCallBack = attackCallBack;
        Reset();
    }

    /// <summary>
    /// Counter shared by all effects. It is pre-incremented, so the first ID is 1.
    /// </summary>
    private static int g_SkillInstanceID = 0;
    private static int AllocInstanceId()
    {
        return ++g_SkillInstanceID;
    }

    public int GetInstanceID()
    {
        return m_nInstanceID;
    }

    public bool IsLoopSkill()
    {
        if (null != m_SkillFrameData)
        {
            return m_SkillFrameData.Loop;
        }
        return false;
    }

    public EModelAnimEffectState GetSkillState()
    {
        return m_eSkillState;
    }

    public void SetSwingingFrowardTime(float fTime)
    {
        m_fSwingingForwardTime = fTime;
    }

    public float GetSwingingFrowardTime()
    {
        return m_fSwingingForwardTime;
    }

    public float GetSkillTotalTime()
    {
        if (null == m_SkillFrameData)
        {
            return 0;
        }
        return (float)m_SkillFrameData.Skilltime;
    }

    public List<ModelAnimEffFrame> GetFrames()
    {
        return m_lstFrames;
    }

    public List<Unit> GetTarget()
    {
        return m_TargetUnitList;
    }

    /// <summary>
    /// Returns null for a missing list or an index outside 0 to count-1.
    /// </summary>
    public Unit GetTarget(int iIndex)
    {
        if (null == m_TargetUnitList || 0 > iIndex || iIndex >= m_TargetUnitList.Count)
        {
            return null;
        }
        return m_TargetUnitList[iIndex];
    }

    public float GetSkillRunTime()
    {
        return m_fRunTime;
    }

    /// <summary>
    /// 获取当前动作名
    /// </summary>
    /// <returns></returns>
    public string GetCurrAnimName()
    {
        if (null == m_SkillFrameData || null == m_SkillFrameData.AniDatalist || 0 > m_iSkillIndex || m_iSkillIndex >= m_SkillFrameData.AniDatalist.Count)
        {
            return string.Empty;
        }
        return m_SkillFrameData.AniDatalist[m_iSkillIndex].AniName;
    }

    /// <summary>
    /// Returns the end time of clip iAniIndex as the sum of durations up to and including it. With
    /// durations 0.5, 0.8 and 1.0, index 1 gives 1.3. An index of -1 gives 0.
    /// </summary>
    private float GetAnimTotalTime(int iAniIndex)
    {
        if (null == m_SkillFrameData || null == m_SkillFrameData.AniDatalist)
        {
            return 0;
        }
        if (iAniIndex < 0 || iAniIndex >= m_SkillFrameData.AniDatalist.Count)
        {
            return 0;
        }
        float fTotalTime = 0;

        for (int i = 0; i <= iAniIndex; i++)
        {
            fTotalTime += (float)m_SkillFrameData.AniDatalist[i].Durtime;
        }

        return fTotalTime;
    }

    /// <summary>
    /// Returns true only when the target is non-null and found in this effect's target list.
    /// </summary>
    public bool UseSkillDamageCallback(Unit Target, bool bCheckDeath)
    {
        if (null == Target || !IsInTargetList(Target))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Passes the skill group ID given to UseSkill, not the instance ID, along with the info. It
    /// returns true even with no callback set.
    /// </summary>
    public bool UseSkillDamageCallback(AttackPointCallBackInfo callBackInfo)
    {
        if (null != m_AttackPointCallBack)
        {
            m_AttackPointCallBack(m_SkillId, callBackInfo);
        }
        return true;
    }

    public Unit GetSrcUnit()
    {
        return m_SrcUnit;
    }

    /// <summary>
    /// Compares each entry to the target with the != operator, skipping null entries.
    /// </summary>
    public bool IsInTargetList(Unit target)
    {
        if (null == m_TargetUnitList)
        {
            return false;
        }
        foreach (Unit unit in m_TargetUnitList)
        {
            if (null == unit)
            {
                continue;
            }
            if (unit != target)
            {
                continue;
            }
            return true;
        }
        return false;
    }

    public int GetSkillId()
    {
        return m_SkillId;
    }

    /// <summary>
    /// Needs m_SrcUnit to be set, which the constructor ensures before calling it. Clip index and
    /// run time go back to zero, but the accumulated pause total does not.
    /// </summary>
    public void Reset()
    {  
        m_fStartTime = TimeControl.Instance.GetTime();
        m_fRunTime = 0;
        m_iSkillIndex = 0;
        m_SrcUnit.PlayAnim(GetCurrAnimName());
        m_eSkillState = EModelAnimEffectState.Play;

        m_lstFrames.Clear();
        m_LogicStateFrameList.Clear();
        if (null != m_SkillFrameData && null != m_SkillFrameData.FrameDatalist)
        {
            // Walking backwards while inserting at the front keeps m_LogicStateFrameList in data
            // order, while m_lstFrames ends up reversed.
            for (int i = m_SkillFrameData.FrameDatalist.Count - 1; i >= 0; i--)
            {
                ModelAnimEffFrame frame = ModelAnimEffFrame.CreateSkillFrame(this, m_SkillFrameData.FrameDatalist[i], m_SrcUnit, m_SkillFrameData);
                m_lstFrames.Add(frame);
                if (m_SkillFrameData.FrameDatalist[i].Type == (int)ESkillFrameType.SkillLogicState)
                {
                    m_LogicStateFrameList.Insert(0,frame);
                }
            }
        }
    }

    /// <summary>
    /// 暂停技能
    /// </summary>
    /// <param name="fTime">暂停时间</param>
    public void Pause(float fTime)
    {
        if (null == m_SrcUnit || null == m_SkillFrameData)
        {
            return;
        }

        string szAnimName = GetCurrAnimName();
        // A second Pause keeps the longer length but not a new start time. Paused at 10 for 2,
        // then Pause(3) at 11, the effect resumes at 13, not 14.
        if (m_eSkillState == EModelAnimEffectState.Pause)
        {//已暂停，则取累加后的值
            if (fTime > m_fPauseTime)
            {
                m_fPauseTime = fTime;
            }
            return;
        }
        else if (EModelAnimEffectState.Play == m_eSkillState)
        {//未暂停，则置值
            // Snapshots run time as time into the current clip plus the end of the earlier clips.
            // With durations 0.5 and 0.8 and 0.3 into clip 1, this gives 0.8. For clip 0 the
            // offset is 0.
            m_fRunTime = m_SrcUnit.GetAnimCurrTime(szAnimName) + GetAnimTotalTime(m_iSkillIndex - 1);
            m_fPauseTime = fTime;
            m_fPauseStartTime = TimeControl.Instance.GetTime();
            m_SrcUnit.StopAnim(szAnimName);

            // Only particle systems on the unit's root and its active children are paused, because
            // GetComponentsInChildren skips inactive objects by default.
            List<Transform> lstSrc = new List<Transform>();
            lstSrc.Add(m_SrcUnit.RootTrans);

            foreach (Transform unit in lstSrc)
            {
                if (null == unit)
                {
                    continue;
                }
                ParticleSystem[] EffectLst = unit.GetComponentsInChildren<ParticleSystem>();
                if (EffectLst != null)
                {
                    foreach( ParticleSystem effect in EffectLst)
                    {
                        effect.Pause(true);
                    }
                }
            }
            
          
        }
        else
        {
            // Stop and Finish states ignore Pause, so no frame is paused and the state does not
            // change.
            return;
        }

        if (null != m_lstFrames)
        {
            foreach (ModelAnimEffFrame frame in m_lstFrames)
            {
                if (null == frame)
                {
                    continue;
                }
                // Frames whose state compares at or above Excute get the pause; frames that have
                // not triggered are left alone.
                if (frame.GetFrameState() >= ModelAnimEffFrame.EModelAnimEffState.Excute)
                {
                    frame.Pause(fTime);
                }
            }
        }

        m_eSkillState = EModelAnimEffectState.Pause;
    }
    /// <summary>
    /// Frames are stopped and destroyed here. The manager removes the effect on its next Update
    /// because the state is Stop.
    /// </summary>
    public void Stop()
    {
        if (null == m_SrcUnit || null == m_SkillFrameData)
        {
            return;
        }
       
        m_SrcUnit.StopAnim(GetCurrAnimName());
        if (null != m_lstFrames)
        {
            foreach (ModelAnimEffFrame frame in m_lstFrames)
            {
                if (null == frame)
                {
                    continue;
                }
                frame.Stop();
            }
        }
        m_eSkillState = EModelAnimEffectState.Stop;
        Destory();
    }

    /// <summary>
    /// Resumes the clip from the frozen run time and adds this pause's length to the total, so run
    /// time continues from where it stopped.
    /// </summary>
    public void Play()
    {
        if (null == m_SrcUnit || null == m_SkillFrameData)
        {
            return;
        }
        if (EModelAnimEffectState.Play == m_eSkillState)
        {
            return;
        }

        m_SrcUnit.PlayAnim(GetCurrAnimName(), m_fRunTime, false);

        //计算累计的暂停时间
        m_fPauseTotalTime += (TimeControl.Instance.GetTime() - m_fPauseStartTime);

        List<Transform> lstSrc = new List<Transform>();
        lstSrc.Add(m_SrcUnit.RootTrans);

        foreach (Transform unit in lstSrc)
        {
            if (null == unit)
            {
                continue;
            }
            ParticleSystem[] EffectLst = unit.GetComponentsInChildren<ParticleSystem>();
            if (EffectLst != null)
            {
                foreach (ParticleSystem effect in EffectLst)
                {
                    effect.Play();
                }
            }

        }

        if (null != m_lstFrames)
        {
            foreach (ModelAnimEffFrame frame in m_lstFrames)
            {
                if (null == frame)
                {
                    continue;
                }
                frame.Play();
            }   
        }
        m_eSkillState = EModelAnimEffectState.Play;
    }

    /// <summary>
    /// True once run time reaches Skilltime. With no skill data the total is 0, so it is true at
    /// once.
    /// </summary>
    public bool IsFinish()
    {
        if (GetSkillRunTime() >= GetSkillTotalTime())
        {
            return true;
        }
        return false;
    }

    public void OnNormalFinish()
    {
        if (null != m_NormalCallback)
        {
            m_NormalCallback(m_SkillId);
        }
    }

    /// <summary>
    /// Destroys and clears every frame object. The clip on the unit is not stopped here.
    /// </summary>
    public void Destory()
    {
        if(null != m_lstFrames)
        {
            foreach (ModelAnimEffFrame frame in m_lstFrames)
            {
                if (null == frame)
                {
                    continue;
                }
                frame.Destory();
            }  
            m_lstFrames.Clear();
        }

      
    }

    /// <summary>
    /// 处理技能状态
    /// </summary>
    private void Process()
    {
        // Stop and Finish states do nothing here.
        switch (m_eSkillState)
        {
            case EModelAnimEffectState.Pause:
                // Play resets the start to -1 afterwards, and the greater-than-zero test keeps a
                // finished pause from firing again.
                if (m_fPauseStartTime > 0 && TimeControl.Instance.GetTime() - m_fPauseStartTime >= m_fPauseTime)
                {
                    Play();
                    m_fPauseStartTime = -1;
                    m_fPauseTime = 0;
                }
                break;
            case EModelAnimEffectState.Play:
                // If the last value overshot the total, it is clamped to the total for this pass.
                if (m_fRunTime > GetSkillTotalTime())
                {
                    m_fRunTime = GetSkillTotalTime();
                }
                else
                {
                    // Wall time minus start and pauses. Start 10, now 12.5 and 0.5 paused gives a
                    // run time of 2.0.
                    m_fRunTime = TimeControl.Instance.GetTime() - m_fStartTime - m_fPauseTotalTime;
                }

                // At most one clip advance per update. Once run time reaches the current clip's
                // end, the next clip plays at speed 1.
                if (m_iSkillIndex < m_SkillFrameData.AniDatalist.Count)
                {
                    float fToTime = GetAnimTotalTime(m_iSkillIndex);
                    if (m_fRunTime >= fToTime)
                    {
                        m_iSkillIndex++;
                        m_SrcUnit.PlayAnim(GetCurrAnimName());
                        m_SrcUnit.SetAnimSpeed(GetCurrAnimName(), 1);
                    }
                }
                ProcessLogicState();
                break;
        }
                
    } 

    /// <summary>
    /// Drops the front logic-state frame once run time reaches its Time. An entry with no frame
    /// data or no LogicStateFrame is dropped at once.
    /// </summary>
    private void ProcessLogicState()
    {
        if (m_LogicStateFrameList.Count <= 0)          
        {
            return;
        }

        AnimationEditor.AniFrameData FrameData = m_LogicStateFrameList[0].FrameData;
        if (null != FrameData && null != FrameData.LogicStateFrame)
        {
            if (m_fRunTime < FrameData.Time)
            {
                return;
            }
        }
        m_LogicStateFrameList.RemoveAt(0);
    }

    /// <summary>
    /// Process runs first so every frame sees this pass's run time. While paused, frames keep
    /// seeing the same frozen time.
    /// </summary>
    public void Update()
    {
        Process(); 
        if (null == m_lstFrames || m_lstFrames.Count <= 0)
        {
            return;
        }
        float fRunTime = GetSkillRunTime();
        int max = m_lstFrames.Count;
        for (int i = max - 1; i >= 0; i -- )
        {
            // The list can shrink during the pass, for example when Destory clears it, so each
            // index is checked against the current count.
            if (i >= m_lstFrames.Count)
            {
                continue;
            }
            ModelAnimEffFrame frame = m_lstFrames[i];
            if (null == frame)
            {
                m_lstFrames.RemoveAt(i);
                continue;
            }
            frame.Update(fRunTime);

            // A frame moves None to Excute to Finish, at most one step per update, and each step
            // needs its own time test.
            if (frame.IsTrigger(fRunTime) && ModelAnimEffFrame.EModelAnimEffState.None == frame.GetFrameState())
            {
                frame.SetFrameState(ModelAnimEffFrame.EModelAnimEffState.Excute);
                frame.Execute();
                
            }
            else if (frame.IsFinish(fRunTime) && ModelAnimEffFrame.EModelAnimEffState.Excute == frame.GetFrameState())
            {
                frame.SetFrameState(ModelAnimEffFrame.EModelAnimEffState.Finish);
            }
        }
    }
}
