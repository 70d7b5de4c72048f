/*
 * Picks a random index into the configured sound group once the frame's time is reached.
 */
using System;
using System.Collections.Generic;
using AnimationEditor;

public class RandomPlaySoundSkillFrame : ModelAnimEffFrame
{
	private PlaySoundGroupFrameConfig m_Config;

	public RandomPlaySoundSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList) : base(skill, data, Unit, strAniNameList)
	{
		this.m_Config = this.m_FrameData.PlaySoundGroupFrame;
	}

	public override bool IsTrigger(float fRealTime)
	{
		return this.m_FrameData != null && fRealTime >= this.m_FrameData.Time;
	}

	public override void Execute()
	{
		int num;
		// Integer Random.Range excludes its maximum, so a group of 3 yields 0 to 2, and with
		// RandomSilence 0 to 3, where 3 lies past the last entry.
		if (!this.m_Config.RandomSilence)
		{
			num = UnityEngine.Random.Range(0, this.m_Config.PlaySoundGroup.Count);
		}
		else
		{
			num = UnityEngine.Random.Range(0, this.m_Config.PlaySoundGroup.Count + 1);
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
}
