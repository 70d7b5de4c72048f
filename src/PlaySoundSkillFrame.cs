/*
 * Plays the configured sound once the frame's time is reached and keeps the id AudioTools returns
 * so the sound can be stopped later; Stop and Destory stop it only when FollowAni is false.
 */
using System.Collections.Generic;
using AnimationEditor;

public class PlaySoundSkillFrame : ModelAnimEffFrame
{
	private PlaySoundFrameConfig m_Config;

	/// <summary>
	/// Stays 0 until Execute runs, so stopping before then passes 0 to AudioTools.StopSound.
	/// </summary>
	private int m_soundID;

	public PlaySoundSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList) : base(skill, data, Unit, strAniNameList)
	{
		this.m_Config = this.m_FrameData.PlaySoundFrame;
	}

	public override bool IsTrigger(float fRealTime)
	{
		return this.m_FrameData != null && fRealTime >= this.m_FrameData.Time;
	}

	public override void Execute()
	{
		this.m_soundID = AudioTools.PlaySound(this.m_Config.SoundName, 1f, 1f);
	}

	public override bool IsFinish(float fRealTime)
	{
		return false;
	}

	public override void Stop()
	{
		if (!this.m_Config.FollowAni)
		{
			this.StopSound();
		}
	}

	public override void Destory()
	{
		if (!this.m_Config.FollowAni)
		{
			this.StopSound();
		}
	}

	private void StopSound()
	{
		AudioTools.StopSound(this.m_soundID);
	}

	public override void Play()
	{
	}

	public override void Pause(float fTime)
	{
	}
}
