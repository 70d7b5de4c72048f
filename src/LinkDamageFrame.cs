/*
 * Starts a chain-link damage as soon as the frame is constructed. Enter, called from the
 * constructor, builds a LinkPath from the shared link GUID, the source unit and the config, and
 * hands it to AniScriptManager.PlayLinkChain. In the animation editor Enter first stores a fresh
 * GUID. When the frame time is reached, Execute in the editor feeds simulated targets to
 * AddLinkTarget under the same GUID; outside the editor Execute does nothing here.
 */
using System.Collections.Generic;
using Thrift.Protocol;
using UnityEngine;
using System;
using LuaInterface;
using AnimationEditor;

public class LinkDamageFrame : ModelAnimEffFrame
{
    public static float m_TimeOutLimit = 0.5f;
    private LinkDamageFrameConfig m_Config;//链接攻击帧的数据

    public LinkDamageFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.LinkDamageFrame;
        Enter();
    }

    /// <summary>
    /// 每帧触发的方法
    /// </summary>
    /// <param name="fRealTime"></param>
    /// <returns></returns>
    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// 编辑器模拟收取到的目标
    /// </summary>
    /// <returns></returns>
    private List<Unit> SimulateRecvTargetList()
    {
        // The editor target list must hold at least one unit whenever TargetCount exceeds its
        // length, since random indices are drawn from it.
        List<Unit> list = Singleton<AniScriptManager>.Instance.m_EditorTargetList;
        int TotalTargetCount = m_Config.TargetCount;

        //先填充足，然后随机抽取
        List<int> IDList = new List<int>();
        // Example: 3 units and TargetCount 5 give indices 0, 1, 2 and two random picks, which may
        // repeat.
        for (int i = 0; i < TotalTargetCount; ++i)
        {
            if (i < list.Count)
            {
                IDList.Add(i);
            }
            else
            {
                // Random.Range with int arguments excludes the upper bound, so the index stays
                // inside the list.
                int RandomIndex = UnityEngine.Random.Range(0, list.Count);
                IDList.Add(RandomIndex);
            }
        }

        //让顺序错乱
        int cache = 0;
        // Five random swaps shuffle the order; this needs TargetCount of at least 1, and with few
        // targets the order may stay the same.
        for (int i = 0; i < 5; ++i)
        {
            int r1 = UnityEngine.Random.Range(0, TotalTargetCount);
            int r2 = UnityEngine.Random.Range(0, TotalTargetCount);
            cache = IDList[r1];
            IDList[r1] = IDList[r2];
            IDList[r2] = cache;
        }

        // With RepetTarget and more than two targets, the third entry copies the first:
        // [4,1,0,...] becomes [4,1,4,...].
        if (m_Config.RepetTarget && TotalTargetCount > 2)
        {
            IDList[2] = IDList[0];
        }

        List<Unit> result = new List<Unit>();
        for (int i = 0; i < TotalTargetCount; ++i)
        {
            result.Add(list[IDList[i]]);
        }

        return result;
    }

    /// <summary>
    /// 这个帧的触发方法
    /// </summary>
    private void Enter()
    {
        if (AniEditStartUp.bAnimationEditor)
        {
            // Only the editor makes a new GUID; elsewhere the GUID already stored in the manager
            // is used.
            Singleton<AniScriptManager>.Instance.m_LinkDamageGuid = System.Guid.NewGuid().ToString();
        }
        // This runs at construction, before IsTrigger, so the link chain is registered early.
        LinkPath link = new LinkPath(Singleton<AniScriptManager>.Instance.m_LinkDamageGuid, m_SrcUnit, m_Config);
        Singleton<AniScriptManager>.Instance.PlayLinkChain(link);
    }

    public override void Execute()
    {
        // 编辑器没有服务器下发目标, 用模拟的目标演示
        if (AniEditStartUp.bAnimationEditor)
        {
            // The simulated targets are passed under the GUID set in Enter, tying them to the
            // chain started there.
            Singleton<AniScriptManager>.Instance.AddLinkTarget(true, Singleton<AniScriptManager>.Instance.m_LinkDamageGuid, false, SimulateRecvTargetList(), Vector3.zero);
        }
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

    /// <summary>
    /// 每桢更新帧数据
    /// </summary>
    /// <param name="fRealTime"></param>
    public override void Update(float fRealTime)
    {
    }
}
