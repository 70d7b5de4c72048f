/*
 * Defines the shared base for timed skill animation frames and the factory that builds one from a
 * frame's type number. Each frame keeps the owning effect, its AniFrameData, the unit it acts on
 * and the animation name list in protected fields. Subclasses pull their typed config out of
 * m_FrameData in their own constructors. CreateSkillFrame casts data.Type to ESkillFrameType and
 * calls the matching constructor. The frame state is held here and changes only through
 * SetFrameState or a subclass, as when the camera frame marks itself Finish.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using AnimationEditor;

/// <summary>
/// Base class for one timed frame of a skill animation. The owner calls IsTrigger, then Execute
/// once, then Update each tick, and Destory at the end.
/// </summary>
public abstract class ModelAnimEffFrame
{
    //帧效果状态
    public enum EModelAnimEffState
    {
        None = 0,
        Excute,
        Finish,
        Max,
    }

    /// <summary>
    /// In every frame here this turns true once fRealTime reaches m_FrameData.Time and stays true
    /// after that, so it alone does not keep Execute from running twice.
    /// </summary>
    public abstract bool IsTrigger(float fRealTime);
    public abstract void Execute();
    /// <summary>
    /// Every frame here returns false, so none of them signals completion through this call.
    /// </summary>
    public abstract bool IsFinish(float fRealTime);
    public abstract void Play();
    public abstract void Pause(float fTime);
    public abstract void Stop();
    public abstract void Destory();
    /// <summary>
    /// Stores the arguments unchecked. This body runs before a derived constructor's body, so
    /// subclasses can read m_FrameData there. They dereference it at once, which is why
    /// CreateSkillFrame returns before building anything when data is null.
    /// </summary>
    public ModelAnimEffFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
    {
        m_ModelAnimEff = skill;
        m_FrameData = data;
        m_SrcUnit = Unit;
        m_strAniNameList = strAniNameList;
    }

    protected ModelAnimEffect m_ModelAnimEff = null;              //所属的技能
    /// <summary>
    /// Starts at None. The camera frame sets Finish itself when another camera frame already holds
    /// the lock.
    /// </summary>
    protected ModelAnimEffFrame.EModelAnimEffState m_FrameState = ModelAnimEffFrame.EModelAnimEffState.None;    //帧状态
    protected AnimationEditor.AniFrameData m_FrameData = null;                  //帧数据
    /// <summary>
    /// ModelAlphaSkillFrame and MoveSkillFrame return early from Execute when this or its RootTrans
    /// is null.
    /// </summary>
    protected Unit m_SrcUnit = null;
    protected List<string> m_strAniNameList = null;

    public EModelAnimEffState GetFrameState()
    {
        return m_FrameState;
    }

    public void SetFrameState(EModelAnimEffState eState)
    {
        m_FrameState = eState;
    }

    /// <summary>
    /// Gives read-only access to the data passed at construction; the stored reference cannot be
    /// replaced through it.
    /// </summary>
    public AniFrameData FrameData
    {
        get
        {
            return this.m_FrameData;
        }
    }

    /// <summary>
    /// Has an empty body, so a subclass that does not override it does nothing per tick. The loop,
    /// move and camera frames time their work from the TimeControl clock read in Execute.
    /// </summary>
    public virtual void Update(float fRealTime)
    {

    }



    /// <summary>
    /// Builds the concrete frame for data.Type. It returns null when data or aniData is null, and
    /// also for ScreenMasking, VisibleTarget, RotaSelf, Pause and any type not listed, so callers
    /// must check for null. PauseSkillFrame is never built here.
    /// </summary>
    public static ModelAnimEffFrame CreateSkillFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, AnimationEditor.SkillFrameData aniData)
    {
        ModelAnimEffFrame frame = null;

        if (data == null || aniData == null)
        {
            return frame;
        }

        // Each branch passes the same animation name list from aniData to the frame.
        switch ((ESkillFrameType)data.Type)
        {
            case ESkillFrameType.PlayParticle:
                frame = new PlayParticleSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.RandomEffect:
                frame = new RandomPlayParticleSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            // Building this frame already reads the game camera's distance and position through
            // GlobalScripts, so the camera must exist when the skill's frames are created, not
            // only when this one fires.
            case ESkillFrameType.MoveCamera:
                frame = new MoveCameraSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.PlaySound:
                frame = new PlaySoundSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.RandomSound:
                frame = new RandomPlaySoundSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.ScreenMasking:
                break;
            case ESkillFrameType.TimeControl:
                frame = new TimeControlSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.AniSpeed:
                frame = new AniSpeedSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.VisiablePart:
                frame = new VisiablePartSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.TraceAttack:
                frame = new TraceAttackSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            // The loop frame's constructor reads RepeatCount from data.LoopAniFrame, so data typed
            // LoopAni must carry that config.
            case ESkillFrameType.LoopAni:
                frame = new LoopAniSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.SkillLogicState:
                frame = new SkillLogicStateSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.AttackPoint:
                frame = new AttackPointSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Emotion:
                frame = new EmotionSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Move:
                frame = new MoveSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.VisibleTarget:
                break;
            case ESkillFrameType.DamageAni:
                frame = new DamageAniSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.DamageEff:
                frame = new DamageEffSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.RotaSelf:
                break;
            case ESkillFrameType.ChangeMat:
                frame = new ChangeMatSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Pause:
                break;
            case ESkillFrameType.ShakeCamera:
                frame = new ShakeCameraSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.ScaleSelf:
                frame = new ScaleSelfFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.ScreenDark:
                frame = new ScreenDarkFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Attract:
                frame = new AttractFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.WarningArea:
                frame = new WarningAreaFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.WeaponTrail:
                frame = new WeaponTrailFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Bullet:
                frame = new BulletSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
			// This frame does its work in Execute and hands timed fades to AniScriptManager; its
			// Update is empty.
			case ESkillFrameType.ModelAlpha:
    			frame = new ModelAlphaSkillFrame(skill,data,Unit,aniData.GetAnimNameList());
    			break;
			case ESkillFrameType.LinkChain:
    			frame = new LinkDamageFrame(skill,data,Unit,aniData.GetAnimNameList());
    			break;
         }

        return frame;
    }
}
