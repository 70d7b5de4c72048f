/*
 * Describes an emotion frame driven by the frame time. It declares the emotion kinds and record
 * types for material and animation entries, each with a play time and a played flag. Its fields
 * describe an object attached to the unit, with offset, rotation, scale and duration. IsTrigger
 * fires once the frame time is reached. Stop routes to Destory, which destroys the attached object
 * if one is set.
 */
using System.Collections.Generic;
using UnityEngine;
using AnimationEditor;

/// <summary>
/// 表情动作编辑器动作帧
//  -废弃
/// </summary>
public class EmotionSkillFrame : ModelAnimEffFrame
{
    #region 变量
    /// <summary>
    /// 表情类型枚举
    /// </summary>
    public enum EmotionType
    {
        Material,
        Animation,
    }
    /// <summary>
    /// 挂载在头上的对象
    /// </summary>
    private string m_szAttachObjName;
    /// <summary>
    /// 偏移
    /// </summary>
    private Vector3 m_vOffset;
    /// <summary>
    /// 旋转角度
    /// </summary>
    private Vector3 m_vRota;
    /// <summary>
    /// 缩放
    /// </summary>
    private Vector3 m_vScale = Vector3.one;
    /// <summary>
    /// 时间
    /// </summary>
    private float m_fDurtime;
    /// <summary>
    /// 开始时间
    /// </summary>
    private float m_fStartTime = -1f;
    /// <summary>
    /// 材质列表
    /// </summary>
    private List<MatData> m_MaterialLst;
    /// <summary>
    /// 动作列表
    /// </summary>
    private List<AnimData> m_AniLst;
    /// <summary>
    /// 挂载上去的对象
    /// </summary>
    private GameObject m_AttachObj;
    /// <summary>
    /// The parent transform for the attached object.
    /// </summary>
    private Transform m_Parent;

    public class MatData
    {
        public string m_szMatPath;
        public string m_szMatName;
        /// <summary>
        /// 材质的释放时间 等于做了缩放之后的特效释放的释放
        /// </summary>
        public float m_fPlayTime;
        /// <summary>
        /// 该表情是否已经做了播放
        /// </summary>
        public bool m_bPlayed;

        public MatData()
        {

        }
    }

    public class AnimData
    {
        public string m_SzAnimPath;
        public string m_szAnimPKG;
        public string m_szClip;
        /// <summary>
        /// 播放开始的时间
        /// </summary>
        public float m_fPlayTime;
        /// <summary>
        /// 是否已经播放完了
        /// </summary>
        public bool m_bPlayed;

        public AnimData()
        {

        }
    }

    #endregion

    #region 基础

    public EmotionSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
    }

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

    public override void Execute()
    {

    }

    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Play()
    {
    }

    public override void Pause(float fTime)
    {
    }
    #endregion

    //停止删除添加上去的对象
    public override void Stop()
    {
        // Stop uses the same teardown as Destory.
        Destory();
    }

    public override void Destory()
    {
        if (null != m_AttachObj)
        {
            // The reference is not cleared here, and Unity removes the object at the end of the
            // current frame.
            GameObject.Destroy(m_AttachObj);
        }
    }

    public override void Update(float fRealTime)
    {

    }
}
