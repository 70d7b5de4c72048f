/*
 * Triggers once the frame's configured time is reached, but Execute and the other control
 * overrides have empty bodies, and the constructor leaves the rotation, duration and rotation-type
 * fields at their defaults.
 */
using System.Collections.Generic;
using AnimationEditor;

public class RotaSelfSkillFrame : ModelAnimEffFrame
{
	public enum ERotaType
	{
		RotationTo = 0,
		Retrun = 1
	}

	private UnityEngine.Vector3 m_vRota;

	private float m_fDurTime;

	private RotaSelfSkillFrame.ERotaType m_eType;

	public RotaSelfSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList) : base(skill, data, Unit, strAniNameList)
	{
	}

	public override bool IsTrigger(float fRealTime)
	{
		return this.m_FrameData != null && fRealTime >= this.m_FrameData.Time;
	}

	public override void Execute()
	{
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
}
