/*
 * Drives the game camera through a skill's camera move as a small state machine. The constructor
 * builds position and rotation curves from the config and records the camera's current distance
 * and position. Execute takes a lock flag on the camera, switches off its smart mode and picks the
 * first state. Update then steps MoveTo, Move (the Stay state) or MoveBack by the time elapsed
 * since Execute. Once that time passes DurTime, Destory releases the lock, reactivates the camera
 * and resets it. A frame that finds the lock already held marks itself finished and never moves
 * the camera.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class MoveCameraSkillFrame : ModelAnimEffFrame
{
    ///////////////////////////////摄像机移动状态/////////////////////////////////////////
    public  enum EMoveCameraState
    {
        None = 0,
        MoveTo, //摄像机到起点
        Stay,   //摄像机停止FrontTime-BackTime，保持起点到终点距离
        MoveBack,//复原摄像机
    }

    /////////////////////////////////类型/////////////////////////////////////////////////
    public enum EMoveCameraType
    {
        None = -1,
        MoveSelf = 0,           //和自身距离拉近拉远推走目标
    }
    /// <summary>
    /// //////////////////////////////成员变量////////////////////////////////////////////
    /// </summary>
    private AnimationEditor.MoveCameraFrameConfig m_Config = null;
    /// <summary>
    /// Current phase; Update dispatches on it, MoveTo advances it to Stay, and Move advances it to
    /// MoveBack.
    /// </summary>
    private EMoveCameraState m_moveState = EMoveCameraState.None;   //摄像机的 
    //贝塞尔曲线
    private AnimationCurve m_PosCurve = new AnimationCurve();
    private AnimationCurve m_RotCurve = new AnimationCurve();
    //时间同步
    private float m_BeginTime = 0;
    private float m_HPerDistance = 0;
    /// <summary>
    /// Scale from play seconds to curve time, so the curve's whole key span plays out over DurTime.
    /// </summary>
    private float m_HPosPerTime = 0;

    private float m_HRotPer = 0;
    private float m_HRotPerTime = 0;

    Vector3 m_GameCameraPos = Vector3.zero;  //起始摄像机位置

    float m_CamDistanceDefault ;

    /// <summary>
    /// Captured as the camera leaves MoveTo or Stay, while it is still moving; MoveBack lerps from
    /// here back to the recorded start position.
    /// </summary>
    Vector3 m_backStartPos = new Vector3(0,1,0); //摄像机回位时的点，因为回位时，摄像机还是在移动

    float m_CamDistance;       //建筑v模式移动过去时那一段的距离

    bool m_runState = false;  //true为执行，false停止
    private Vector3 m_moveCurPos = Vector3.zero;

    /// <summary>
    /// Stays true when the camera was already looking at the source unit; Move then offsets from
    /// the camera's start position rather than from the MoveTo approach point.
    /// </summary>
    bool m_NoMoveState = true; //是否移动到的目标物体的状态

    public MoveCameraSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
        : base(skill, data, Unit, strAniNameList)
    {
        m_Config = m_FrameData.MoveCameraFrame;

        //把position点加到曲线上
        foreach (AnimationEditor.CurveKey curve in m_Config.CurveKeysList)
        {
            Keyframe key = new Keyframe((float)curve.Time, (float)curve.Value, (float)curve.InTangent, (float)curve.OutTangent);
            m_PosCurve.AddKey(key);
        }

        //把rotation点加到曲线上
        foreach (AnimationEditor.CurveKey curve in m_Config.CurveKeysRotList)
        {
            Keyframe key = new Keyframe((float)curve.Time, (float)curve.Value, (float)curve.InTangent, (float)curve.OutTangent);
            m_RotCurve.AddKey(key);
        }

        // Captured at construction, so the return target is where the camera stood when the frame
        // was built, not when it executed.
        m_CamDistanceDefault = GlobalScripts.Instance.mGameCamera.distance;    //摄像机距离
        m_GameCameraPos = GlobalScripts.Instance.mGameCamera.transform.position;    //摄像机初始点
    }

    public override bool IsTrigger(float fRealTime)
    {
        if (null == m_FrameData)
            return false;

        if (fRealTime >= m_FrameData.Time)
            return true;

        return false;
    }

    public override void Execute()
    {
        //已经有相机效果在执行，直接销毁
        if (GlobalScripts.Instance.mGameCamera.m_bMoveFrame)
        {
            m_FrameState = EModelAnimEffState.Finish;
            m_runState = false;
            return;
        }


        m_runState = true;

        GlobalScripts.Instance.mGameCamera.m_bMoveFrame = true;

        //关闭智能相机
        GlobalScripts.Instance.mGameCamera.m_bActive = false;

        // A camera not yet looking at the unit first approaches it (MoveTo); otherwise it goes
        // straight to Stay.
        if (GlobalScripts.Instance.mGameCamera.m_LookTarget != m_SrcUnit.RootTrans) //  第一次移动
        {
            m_NoMoveState = false;
            m_moveState = EMoveCameraState.MoveTo;
        }
        else
        {
            m_moveState = EMoveCameraState.Stay;
        }

        m_BeginTime = TimeControl.Instance.GetTime();

        int kinum = m_PosCurve.keys.Length;
        m_HPerDistance = (float)m_Config.Distance / m_PosCurve.keys[kinum - 1].value;
        // The position curve needs at least one key; e.g. keys spanning time 0 to 1 with DurTime 2
        // give 0.5, so a playTime of 1 evaluates the curve at 0.5.
        m_HPosPerTime = (m_PosCurve.keys[kinum - 1].time - m_PosCurve.keys[0].time) / (float)m_Config.DurTime;
    }

    //帧被终止返回,帧已设置钩子就返回false，没设置则返回true（帧已销毁）
    public override bool IsFinish(float fRealTime)
    {
        return false;
    }

    public override void Stop()
    {

    }

    public override void Destory()
    {
        // Only a frame that took the lock releases it, and only once, since Update also calls
        // this.
        if (!m_runState) //Execute()没执行
            return;

        m_runState = false;
        GlobalScripts.Instance.mGameCamera.m_bMoveFrame = false;//将锁关闭
        GlobalScripts.Instance.mGameCamera.m_bActive = true;
        GlobalScripts.Instance.mGameCamera.ResetCam();
    }

    public override void Play()
    {

    }

    public override void Pause(float fTime)
    {

    }

    public void MoveTo(float playTime,float fCurrtime)
    {

        // For the first MoveFrontTime seconds, the base point slides in a straight line from the
        // start position to a point m_CamDistanceDefault behind the unit along the camera's
        // facing. The curve adds a push along the camera's forward plus the configured offset.
        if (playTime <= m_Config.MoveFrontTime)
        {
            Vector3 offSet = new Vector3(0f, 0f, -m_CamDistanceDefault);
            Vector3 endPos = GlobalScripts.Instance.mGameCamera.transform.rotation * offSet + m_SrcUnit.RootTrans.position;

            float per = (float)m_Config.MoveFrontTime / (float)m_Config.DurTime;
            float percent = playTime / (float)m_Config.MoveFrontTime;

            if (percent >= 1f)
            {
                percent = 1f;
            }

            // E.g. MoveFrontTime 0.5 and playTime 0.25 put the base point halfway.
            m_moveCurPos = Vector3.Lerp(m_GameCameraPos, endPos, percent);

            float value = m_PosCurve.Evaluate(playTime * m_HPosPerTime);
            float curPos = value * (float)m_Config.Distance;

            GlobalScripts.Instance.mGameCamera.transform.position = m_moveCurPos + GlobalScripts.Instance.mGameCamera.transform.forward * curPos + m_Config.OffsetPos.GetVector3();
        }
        else//到后面直接直线
        {
            // Once the approach time is over, the current position becomes the return start, and
            // the next Update runs Stay.
            m_CamDistance = Vector3.Distance(GlobalScripts.Instance.mGameCamera.transform.position, m_SrcUnit.RootTrans.position);
            m_backStartPos = GlobalScripts.Instance.mGameCamera.transform.position;
            m_moveState = EMoveCameraState.Stay;
        }
    }

    public void MoveBack(float playTime,float fCurrtime)
    {
        if (playTime >= m_Config.MoveBackTime && playTime <= m_Config.DurTime)
        {
            // Fraction of the return window elapsed; e.g. MoveBackTime 2, DurTime 3 and playTime
            // 2.5 give 0.5.
            float per = (float)(playTime - m_Config.MoveBackTime) / (float)(m_Config.DurTime - m_Config.MoveBackTime);

            Vector3 currentPos = Vector3.Lerp(m_backStartPos, m_GameCameraPos,per);

            GlobalScripts.Instance.mGameCamera.transform.position =currentPos;
        }
    }

    public void Move(float playTime,float fCurrtime)
    {
        // In this branch nothing switches to MoveBack, so the curve keeps running until DurTime
        // ends the frame.
        if (m_NoMoveState)
        {

            float value = m_PosCurve.Evaluate(playTime * m_HPosPerTime);
            float curPos = value * (float)m_Config.Distance;

            GlobalScripts.Instance.mGameCamera.transform.position = m_GameCameraPos + GlobalScripts.Instance.mGameCamera.transform.forward * curPos + m_Config.OffsetPos.GetVector3();
        }
        else
        {
            // Until MoveBackTime the curve offset is applied around the approach end point; after
            // that the state switches and the current position is kept for MoveBack.
            if (playTime <= m_Config.MoveBackTime)
            {
                float value = m_PosCurve.Evaluate(playTime * m_HPosPerTime);
                float curPos = value * (float)m_Config.Distance;

                GlobalScripts.Instance.mGameCamera.transform.position = m_moveCurPos + GlobalScripts.Instance.mGameCamera.transform.forward * curPos + m_Config.OffsetPos.GetVector3();
            }
            else
            {
                m_moveState = EMoveCameraState.MoveBack;//进入回位阶段

                m_backStartPos = GlobalScripts.Instance.mGameCamera.transform.position;
            }
        }
    }

    public override void Update(float fRealTime)
    {
        if (!m_runState) //开始执行下帧
            return;

        float curTime = TimeControl.Instance.GetTime();

        float playTime = curTime - m_BeginTime;
        // Past DurTime the frame tears itself down; IsFinish always returns false, so this call is
        // what ends the camera move.
        if (playTime > m_Config.DurTime)  //帧动作完成时间
        {
            Destory();
            return;
        }

        switch (m_moveState)
        {
            case EMoveCameraState.MoveTo: //x到达玩家位置
                MoveTo(playTime, curTime);
                break;
            case EMoveCameraState.Stay:  //在空中停滞
                Move(playTime, curTime);
                break;
            case EMoveCameraState.MoveBack: //回位
                MoveBack(playTime, curTime);
                break;
        }
    }

}
