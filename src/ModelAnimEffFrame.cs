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

    public abstract bool IsTrigger(float fRealTime);
    public abstract void Execute();
    public abstract bool IsFinish(float fRealTime);
    public abstract void Play();
    public abstract void Pause(float fTime);
    public abstract void Stop();
    public abstract void Destory();
    public ModelAnimEffFrame(ModelAnimEffect skill, AnimationEditor.AniFrameData data, Unit Unit, List<string> strAniNameList)
    {
        m_ModelAnimEff = skill;
        m_FrameData = data;
        m_SrcUnit = Unit;
        m_strAniNameList = strAniNameList;
    }

    protected ModelAnimEffect m_ModelAnimEff = null;              //所属的技能
    protected ModelAnimEffFrame.EModelAnimEffState m_FrameState = ModelAnimEffFrame.EModelAnimEffState.None;    //帧状态
    protected AnimationEditor.AniFrameData m_FrameData = null;                  //帧数据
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

    public AniFrameData FrameData
    {
        get
        {
            return this.m_FrameData;
        }
    }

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
        ModelAnimEffFrame magefl = null;

        if (data == null || aniData == null)
        {
            return magefl;
        }

        // Each branch passes the same animation name list from aniData to the frame.
        switch ((ESkillFrameType)data.Type)
        {
            case ESkillFrameType.PlayParticle:
                magefl = new PlayParticleSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.RandomEffect:
                magefl = new RandomPlayParticleSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.MoveCamera:
                magefl = new MoveCameraSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.PlaySound:
                magefl = new PlaySoundSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.RandomSound:
                magefl = new RandomPlaySoundSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.ScreenMasking:
                break;
            case ESkillFrameType.TimeControl:
                magefl = new TimeControlSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.AniSpeed:
                magefl = new AniSpeedSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.VisiablePart:
                magefl = new VisiablePartSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.TraceAttack:
                magefl = new TraceAttackSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.LoopAni:
                magefl = new LoopAniSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.SkillLogicState:
                magefl = new SkillLogicStateSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.AttackPoint:
                magefl = new AttackPointSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Emotion:
                magefl = new EmotionSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Move:
                magefl = new MoveSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.VisibleTarget:
                break;
            case ESkillFrameType.DamageAni:
                magefl = new DamageAniSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.DamageEff:
                magefl = new DamageEffSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.RotaSelf:
                break;
            case ESkillFrameType.ChangeMat:
                magefl = new ChangeMatSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Pause:
                break;
            case ESkillFrameType.ShakeCamera:
                magefl = new ShakeCameraSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.ScaleSelf:
                magefl = new ScaleSelfFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.ScreenDark:
                magefl = new ScreenDarkFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Attract:
                magefl = new AttractFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.WarningArea:
                magefl = new WarningAreaFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.WeaponTrail:
                magefl = new WeaponTrailFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
            case ESkillFrameType.Bullet:
                magefl = new BulletSkillFrame(skill, data, Unit, aniData.GetAnimNameList());
                break;
			case ESkillFrameType.ModelAlpha:
    			magefl = new ModelAlphaSkillFrame(skill,data,Unit,aniData.GetAnimNameList());
    			break;
			case ESkillFrameType.LinkChain:
    			magefl = new LinkDamageFrame(skill,data,Unit,aniData.GetAnimNameList());
    			break;
         }

        return magefl;
    }
}
