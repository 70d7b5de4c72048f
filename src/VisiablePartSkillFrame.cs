/*
 * Shows or hides one named child of the source unit when the frame triggers, and falls back to the
 * whole unit when no such child is found. Stop and Destory both make the same object active again,
 * so the change lasts only until one of them runs.
 */
using System.Collections.Generic;
using UnityEngine;

public class VisiablePartSkillFrame : ModelAnimEffFrame
{
    AnimationEditor.VisiblePartFrameConfig m_Config;

    GameObject m_objPart;

    public VisiablePartSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.VisiblePartFrame;
        Transform trans = GlobalFunction.FindChild(m_SrcUnit.RootTrans, m_Config.PartName);
        if (null == trans)
        {
            // Also tries the name with the suffix Unity gives to instantiated copies.
            trans = GlobalFunction.FindChild(m_SrcUnit.RootTrans, m_Config.PartName + "(Clone)");
        }

        if (null != trans)
            m_objPart = trans.gameObject;
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (m_FrameData == null)
        {
            return false;
        }
        if (fRealTime >= m_FrameData.Time)
        {
            return true;
        }

        return false;
    }

    public override void Execute()
    {
        if (null != m_objPart)
        {
            m_objPart.SetActive(m_Config.Active);
        }
        else
        {
            // With no matching part, Active applies to the unit's root object itself.
            m_SrcUnit.RootTrans.gameObject.SetActive(m_Config.Active);
        }
    }

    public override void Update(float fRealTime)
    {
    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {
        if (null != m_objPart)
        {
            m_objPart.SetActive(true);
        }
        else
        {
            m_SrcUnit.RootTrans.gameObject.SetActive(true);
        }
    }

    public override void Destory()
    {

        if (null != m_objPart)
        {
            m_objPart.SetActive(true);
        }
        else
        {
            m_SrcUnit.RootTrans.gameObject.SetActive(true);
        }
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {

    }
}
