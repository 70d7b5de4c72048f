/*
 * Spawns a configured particle effect once a skill animation frame's time is reached, attaching it
 * under the caster, the skill's targets or the UI effect root. Execute either loads one effect
 * (Once) or schedules a repeating timer whose callback, LoopPlay, spawns copies at random
 * horizontal offsets until a repeat counter runs out. LoadEffect makes sure the resource is
 * loaded, possibly asynchronously, before PlayParticle builds one instance per attach point,
 * places it through SetParticleData and queues its delayed hide through ClearEffect. Pending hide
 * callbacks are tracked per object in m_HideTimers so an immediate clear can cancel them first.
 * Inside the animation editor, instances are created with Instantiate and removed with Destroy
 * instead of going through BattleFuncion.GetEffectObj and BattleFuncion.HideObj.
 */
using System;
using System.Collections.Generic;
using AnimationEditor;
using UnityEngine;

public class PlayParticleSkillFrame : ModelAnimEffFrame
{
	/// <summary>
	/// Stored in config as an int and cast; Screen (2) is also compared as (int)EType.Screen in
	/// several places below.
	/// </summary>
	public enum EType
	{
		Self = 0,
		Target = 1,
		Screen = 2
	}

	/// <summary>
	/// FollowMount orients the offset by the parent unit's current axes and the current camera, and
	/// the effect stays parented to the attach point; DontFollowMount uses the axes captured by
	/// InitFirstTimePosition and then moves the effect under a global effect root.
	/// </summary>
	public enum EMountType
	{
		FollowMount = 0,
		DontFollowMount = 1
	}

	/// <summary>
	/// Only FollowAnim makes Stop and Destory hide the spawned effects at once; with DontFollowAnim
	/// those calls do nothing and the effects keep their timed hide.
	/// </summary>
	public enum EDisappearType
	{
		DontFollowAnim = 0,
		FollowAnim = 1
	}

	/// <summary>
	/// Once spawns a single effect that lives Durtime; Loop spawns PerSecondExec effects per second
	/// for Durtime, each living PerEffPlayTime.
	/// </summary>
	public enum EPlayStyle
	{
		Once = 0,
		Loop = 1
	}

	/// <summary>
	/// Front puts the effect on the SpecialEffect layer and initializes the front effect camera;
	/// Default passes the attach root to SetLayerRecurrence; HoldOn leaves the layers untouched.
	/// </summary>
	public enum EEffectLayerType
	{
		HoldOn = 0,
		Default = 1,
		Front = 2
	}

	/// <summary>
	/// Pairs the unit an effect belongs to with the transform it is attached under; ParentUnit is
	/// null for Screen effects.
	/// </summary>
	private class ParentInfo
	{
		public Unit ParentUnit;

		public Transform AttachRoot;

		public ParentInfo(Unit Unit, Transform root)
		{
			this.ParentUnit = Unit;
			this.AttachRoot = root;
		}
	}

	public static Unit m_OnlyTarget;

	private PlayParticleFrameConfig m_Config;

	private List<GameObject> m_ParticleSystem;

	/// <summary>
	/// Pending delayed-hide callbacks per effect object, so CancelDelayedHide can dispose them
	/// before an immediate hide, and a callback that fires can remove itself from its list.
	/// </summary>
	private Dictionary<GameObject, List<TimerTickCallback>> m_HideTimers = new Dictionary<GameObject, List<TimerTickCallback>>();

	private float m_fLoopPlayStartTime;

	private float m_fLoopPlayTime;

	/// <summary>
	/// Remaining LoopPlay ticks that re-arm the timer; Execute sets it to the number of spawns
	/// minus one.
	/// </summary>
	private int repetCount;

	private UnityEngine.Object m_EffectObj;

	private bool m_FirstInit;

	/// <summary>
	/// These five vectors hold the unit's position, forward, up and right axes and the camera
	/// position; DontFollowMount effects are oriented by them instead of the live values.
	/// </summary>
	private Vector3 m_FirstPosition;

	private Vector3 m_FirstForward;

	private Vector3 m_FirstUp;

	private Vector3 m_FirstRight;

	private Vector3 m_FirstCamera;

	public PlayParticleSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList) : base(skill, data, Unit, strAniNameList)
	{
		this.m_Config = this.m_FrameData.PlayParticleFrame;
		this.m_fLoopPlayStartTime = 0f;
		this.m_fLoopPlayTime = 0f;
	}

	public override bool IsTrigger(float fRealTime)
	{
		// A frame without data never triggers.
		return this.m_FrameData != null && fRealTime >= this.m_FrameData.Time;
	}

	public override void Execute()
	{
		if (this.m_Config.PlayStyle == (int)PlayParticleSkillFrame.EPlayStyle.Once)
		{
			this.LoadEffect(this.m_Config.Offset.GetVector3(), this.m_Config.Scale.GetVector3(), this.m_Config.Rot.GetVector3(), (float)this.m_Config.Durtime);
		}
		else
		{
			// Example: PerSecondExec 4 gives an interval of 0.25 s; Durtime 2 gives spawnCount 8
			// and repetCount 7, so LoopPlay runs at 0.25, 0.5 … 2.0 s and spawns 8 effects.
			Singleton<TimerManager>.Instance.Init();
			float interval = 1f / (float)this.m_Config.LoopData.PerSecondExec;
			float spawnCount = (float)this.m_Config.Durtime / interval;
			this.repetCount = (int)spawnCount - 1;
			Singleton<TimerManager>.Instance.Schedule(interval, new TimerTickCallback(this.LoopPlay), GlobalVariable.TIMER_GROUP_LOOPPARTICLE, true, false, false);
		}
	}

	private void LoopPlay(Timer timer)
	{
		// When no repeats remain the callback is disposed, yet this tick still spawns its effect
		// below, so the final spawn happens on the tick that stops the timer.
		if (this.repetCount <= 0)
		{
			Singleton<TimerManager>.Instance.Dispose(new TimerTickCallback(this.LoopPlay));
		}
		else
		{
			this.repetCount--;
			timer.Restart();
		}
		// x and z are drawn from [-Range, Range] with y left at 0, then the configured Offset is
		// added; e.g. Range 2 and Offset (0,1,0) give x and z in [-2,2] and y = 1.
		Vector3 offset = Vector3.zero;
		offset.x = UnityEngine.Random.Range(-(float)this.m_Config.LoopData.Range, (float)this.m_Config.LoopData.Range);
		offset.z = UnityEngine.Random.Range(-(float)this.m_Config.LoopData.Range, (float)this.m_Config.LoopData.Range);
		offset.x += this.m_Config.Offset.fX;
		offset.y += this.m_Config.Offset.fY;
		offset.z += this.m_Config.Offset.fZ;
		this.LoadEffect(offset, this.m_Config.Scale.GetVector3(), this.m_Config.Rot.GetVector3(), (float)this.m_Config.LoopData.PerEffPlayTime);
	}

	public override bool IsFinish(float fRealTime)
	{
		// The frame never reports itself finished; its effects end through their timed hides or
		// through Stop and Destory.
		return false;
	}

	public override void Stop()
	{
		if (this.m_Config.DisappearType != (int)PlayParticleSkillFrame.EDisappearType.FollowAnim)
		{
			return;
		}
		this.ClearEffect(0f);
	}

	public override void Destory()
	{
		if (this.m_Config.DisappearType != (int)PlayParticleSkillFrame.EDisappearType.FollowAnim)
		{
			return;
		}
		this.ClearEffect(0f);
	}

	/// <summary>
	/// A non-positive delay cancels any pending hides for each object and hides it now; a positive
	/// delay schedules a one-shot hide. Unity's overloaded null check also skips objects that were
	/// already destroyed.
	/// </summary>
	private void ClearEffect(float fDurtime)
	{
		if (this.m_ParticleSystem != null)
		{
			for (int i = 0; i < this.m_ParticleSystem.Count; i++)
			{
				GameObject parsys = this.m_ParticleSystem[i];
				if (!(null == parsys))
				{
					if (AniEditStartUp.bAnimationEditor)
					{
						UnityEngine.Object.Destroy(parsys, fDurtime);
					}
					else if (fDurtime <= 0f)
					{
						this.CancelDelayedHide(parsys);
						BattleFuncion.HideObj(parsys);
					}
					else
					{
						// hide is declared before it is assigned so the lambda can remove itself
						// from m_HideTimers when it fires.
						TimerTickCallback hide = null;
						hide = delegate(Timer timer)
						{
							Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
							List<TimerTickCallback> pending;
							if (this.m_HideTimers.TryGetValue(parsys, out pending))
							{
								pending.Remove(hide);
							}
							BattleFuncion.HideObj(parsys);
						};
						if (!this.m_HideTimers.ContainsKey(parsys))
						{
							this.m_HideTimers[parsys] = new List<TimerTickCallback>();
						}
						this.m_HideTimers[parsys].Add(hide);
						Singleton<TimerManager>.Instance.Schedule(fDurtime, hide, true, false, false);
					}
				}
			}
		}
	}

	/// <summary>
	/// Disposes every pending hide for the object and drops its entry, so a later delayed clear
	/// starts a new list.
	/// </summary>
	private void CancelDelayedHide(GameObject obj)
	{
		List<TimerTickCallback> callbacks;
		if (this.m_HideTimers.TryGetValue(obj, out callbacks))
		{
			for (int i = 0; i < callbacks.Count; i++)
			{
				Singleton<TimerManager>.Instance.Dispose(callbacks[i]);
			}
			this.m_HideTimers.Remove(obj);
		}
	}

	public override void Play()
	{
	}

	public override void Pause(float fTime)
	{
	}

	/// <summary>
	/// Spawns at most one effect per call even when several intervals have passed, since
	/// m_fLoopPlayTime advances by exactly one interval per spawn.
	/// </summary>
	public override void Update(float fRealTime)
	{
		if (this.m_fLoopPlayStartTime <= 0f || this.m_Config.LoopData == null)
		{
			return;
		}
		float time = TimeControl.Instance.GetTime();
		float elapsed = time - this.m_fLoopPlayTime;
		float interval = 1f / (float)this.m_Config.LoopData.PerSecondExec;
		if (elapsed >= interval)
		{
			this.m_fLoopPlayTime += interval;
			Vector3 offset = Vector3.zero;
			offset.x = UnityEngine.Random.Range(-(float)this.m_Config.LoopData.Range, (float)this.m_Config.LoopData.Range);
			offset.z = UnityEngine.Random.Range(-(float)this.m_Config.LoopData.Range, (float)this.m_Config.LoopData.Range);
			offset.x += this.m_Config.Offset.fX;
			offset.y += this.m_Config.Offset.fY;
			offset.z += this.m_Config.Offset.fZ;
			this.LoadEffect(offset, this.m_Config.Scale.GetVector3(), this.m_Config.Rot.GetVector3(), (float)this.m_Config.LoopData.PerEffPlayTime);
			// Setting the start time back to 0 is what makes later calls return early, ending the
			// loop on the first spawn at or after Durtime.
			if (time - this.m_fLoopPlayStartTime >= this.m_Config.Durtime)
			{
				this.m_fLoopPlayStartTime = 0f;
			}
		}
	}

	/// <summary>
	/// Outside the editor, a resource that isn't loaded yet is requested and PlayParticle runs from
	/// the load callback, so the spawn may happen after this method returns; the lambda captures
	/// the arguments.
	/// </summary>
	private void LoadEffect(Vector3 vPos, Vector3 vScale, Vector3 vRot, float vDuringTime)
	{
		if (AniEditStartUp.bAnimationEditor)
		{
			// 编辑器里技能资源已由 SkillResUint.EditLoadData 预先加载
			this.PlayParticle(vPos, vScale, vRot, vDuringTime);
		}
		else if (Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName) == null)
		{
			Singleton<ResourceManager>.Instance.CreateResource(this.m_Config.EffectName, delegate(int resid, object param)
			{
				this.PlayParticle(vPos, vScale, vRot, vDuringTime);
			}, null, null);
		}
		else
		{
			this.PlayParticle(vPos, vScale, vRot, vDuringTime);
		}
	}

	private void PlayParticle(Vector3 vPos, Vector3 vScale, Vector3 vRot, float vDuringTime)
	{
		if (AniEditStartUp.bAnimationEditor)
		{
			this.m_EffectObj = Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName);
		}
		else
		{
			this.m_EffectObj = Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName);
		}
		// Without the resource nothing is spawned and m_ParticleSystem keeps the previous batch.
		if (null == this.m_EffectObj)
		{
			Debug.LogError("技能特效资源  == null  " + this.m_Config.EffectName);
			return;
		}
		List<PlayParticleSkillFrame.ParentInfo> list = new List<PlayParticleSkillFrame.ParentInfo>();
		// Self attaches to the caster's child named ParentName, Target to the first target or to
		// every target when EffAllTarget is set, Screen to the UI effect root; any other value
		// leaves the list empty.
		PlayParticleSkillFrame.EType type = (PlayParticleSkillFrame.EType)this.m_Config.Type;
		if (type != PlayParticleSkillFrame.EType.Self)
		{
			if (type != PlayParticleSkillFrame.EType.Target)
			{
				if (type == PlayParticleSkillFrame.EType.Screen)
				{
					list.Add(new PlayParticleSkillFrame.ParentInfo(null, GlobalScripts.Instance.mUIEffectRoot));
				}
			}
			else if (this.m_ModelAnimEff != null)
			{
				List<Unit> target = this.m_ModelAnimEff.GetTarget();
				// Returning here leaves m_ParticleSystem holding the previous batch.
				if (target == null || target.Count == 0)
				{
					Debug.Log("PlayParticleSkillFrame target type get target list is null,please check skill target list data");
					return;
				}
				if (this.m_Config.EffAllTarget)
				{
					using (List<Unit>.Enumerator enumerator = target.GetEnumerator())
					{
						while (enumerator.MoveNext())
						{
							Unit current = enumerator.Current;
							if (!(current == null) && !(null == current.RootTrans))
							{
								list.Add(new PlayParticleSkillFrame.ParentInfo(current, GlobalFunction.FindChild(current.RootTrans, this.m_Config.ParentName)));
							}
						}
					}
				}
				else
				{
					list.Add(new PlayParticleSkillFrame.ParentInfo(target[0], GlobalFunction.FindChild(target[0].RootTrans, this.m_Config.ParentName)));
				}
			}
		}
		else if (this.m_SrcUnit != null && null != this.m_SrcUnit.RootTrans)
		{
			list.Add(new PlayParticleSkillFrame.ParentInfo(this.m_SrcUnit, GlobalFunction.FindChild(this.m_SrcUnit.RootTrans, this.m_Config.ParentName)));
		}
		if (list != null)
		{
			// Replaced on every call, so ClearEffect, Stop and Destory act only on the newest
			// batch.
			this.m_ParticleSystem = new List<GameObject>();
			using (List<PlayParticleSkillFrame.ParentInfo>.Enumerator enumerator2 = list.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					PlayParticleSkillFrame.ParentInfo current2 = enumerator2.Current;
					// Entries whose child lookup found no transform are skipped.
					if (!(current2 == null) && !(null == current2.AttachRoot))
					{
						this.InitFirstTimePosition(current2, (PlayParticleSkillFrame.EPlayStyle)this.m_Config.PlayStyle);
						float num = 1f;
						GameObject gameObject;
						if (AniEditStartUp.bAnimationEditor)
						{
							gameObject = (UnityEngine.Object.Instantiate(this.m_EffectObj) as GameObject);
						}
						else
						{
							string name = this.m_Config.EffectName;
							// At runtime an object is first requested from
							// BattleFuncion.GetEffectObj by name; only when that gives null is a
							// new instance made, named after EffectName and added to
							// BattleFuncion.EffectObjList.
							gameObject = BattleFuncion.GetEffectObj(name);
							if (gameObject == null)
							{
								UnityEngine.Object resource = Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName);
								if (resource == null)
								{
									// This return also abandons every remaining attach point in
									// the list.
									Debug.LogError("PlayParticleSkillFrame  eff   == null  请检查 EffectName=" + this.m_Config.EffectName);
									return;
								}
								gameObject = (UnityEngine.Object.Instantiate(resource) as GameObject);
								gameObject.name = this.m_Config.EffectName;
								BattleFuncion.EffectObjList.Add(gameObject);
							}
							gameObject.SetActive(true);
						}
						PlayParticleSkillFrame.EMountType followType = (PlayParticleSkillFrame.EMountType)this.m_Config.FollowType;
						// A FollowType value other than the two enum members skips
						// SetParticleData, so the instance is neither placed nor added to
						// m_ParticleSystem.
						if (followType != PlayParticleSkillFrame.EMountType.FollowMount)
						{
							if (followType == PlayParticleSkillFrame.EMountType.DontFollowMount)
							{
								this.SetParticleData(gameObject, vPos, vRot, current2, current2.AttachRoot.position, this.m_FirstForward, this.m_FirstUp, this.m_FirstRight, this.m_FirstCamera);
							}
						}
						else
						{
							this.SetParticleData(gameObject, vPos, vRot, current2, current2.AttachRoot.position, (current2.ParentUnit == null) ? Vector3.zero : current2.ParentUnit.RootTrans.forward, (current2.ParentUnit == null) ? Vector3.zero : current2.ParentUnit.RootTrans.up, (current2.ParentUnit == null) ? Vector3.zero : current2.ParentUnit.RootTrans.right, GlobalScripts.Instance.mGameCamera.transform.position);
						}
						// Set after SetParticleData parented the object, so the scale is relative
						// to the attach point; num stays 1.
						gameObject.transform.localScale = vScale * num;
						if (current2.ParentUnit != null && this.m_Config.EffScaleByModel)
						{
							current2.ParentUnit.SetEffectScaleByModel(gameObject, vScale.x);
						}
						PlayParticleSkillFrame.EMountType followType2 = (PlayParticleSkillFrame.EMountType)this.m_Config.FollowType;
						// Assigning transform.parent keeps the world pose, so a DontFollowMount
						// effect stays where it was placed but no longer moves with the unit.
						if (followType2 != PlayParticleSkillFrame.EMountType.FollowMount)
						{
							if (followType2 == PlayParticleSkillFrame.EMountType.DontFollowMount)
							{
								if (this.m_Config.Type == (int)PlayParticleSkillFrame.EType.Screen)
								{
									gameObject.transform.parent = GlobalScripts.Instance.mUIEffectRoot;
								}
								else
								{
									gameObject.transform.parent = GlobalScripts.Instance.mEffectRoot;
								}
							}
						}
						// Runs once per instance after it joined m_ParticleSystem, so each call
						// schedules a hide for every instance in the batch so far; with three
						// targets the first instance gets three timers, all listed in
						// m_HideTimers.
						this.ClearEffect(vDuringTime);
						this.FixFlyBallPointData(gameObject);
						GlobalFunction.FixupEditorMaterials(gameObject);
					}
				}
			}
		}
	}

	/// <summary>
	/// Skipped for Screen effects, whose ParentInfo has no unit to read.
	/// </summary>
	private void InitFirstTimePosition(PlayParticleSkillFrame.ParentInfo root, PlayParticleSkillFrame.EPlayStyle style)
	{
		if (!this.m_FirstInit && this.m_Config.Type != (int)PlayParticleSkillFrame.EType.Screen)
		{
			Vector3 position = root.ParentUnit.Position;
			this.m_FirstPosition = new Vector3(position.x, position.y, position.z);
			position = root.ParentUnit.RootTrans.forward;
			this.m_FirstForward = new Vector3(position.x, position.y, position.z);
			position = root.ParentUnit.RootTrans.up;
			this.m_FirstUp = new Vector3(position.x, position.y, position.z);
			position = root.ParentUnit.RootTrans.right;
			this.m_FirstRight = new Vector3(position.x, position.y, position.z);
			position = GlobalScripts.Instance.mGameCamera.transform.position;
			this.m_FirstCamera = new Vector3(position.x, position.y, position.z);
		}
	}

	private void SetParticleData(GameObject objEff, Vector3 vPos, Vector3 vRot, PlayParticleSkillFrame.ParentInfo root, Vector3 position, Vector3 forward, Vector3 up, Vector3 right, Vector3 cameraPos)
	{
		Vector3 offset = Vector3.zero;
		if (this.m_Config.Type == (int)PlayParticleSkillFrame.EType.Screen)
		{
			offset = vPos;
		}
		else
		{
			// Maps the config offset onto the given axes with x and z negated; e.g. vPos (1,0,2)
			// on a unit whose forward is +Z and right is +X gives (-1,0,-2).
			offset += -vPos.z * forward;
			offset += vPos.y * up;
			offset += -vPos.x * right;
		}
		this.m_ParticleSystem.Add(objEff);
		// Local rotation is reset before Rotate applies vRot as Euler angles in the object's own
		// space, so the result doesn't depend on the prefab's stored rotation.
		objEff.transform.parent = root.AttachRoot;
		objEff.transform.localRotation = Quaternion.identity;
		objEff.transform.Rotate(vRot);
		// vector takes x and y from the attach point and only z from the camera, so with
		// NearCamera the effect moves one unit along z toward the camera; e.g. point (3,1,10) and
		// camera z -5 move it to z 9, and equal z values move it nothing.
		Vector3 vector = cameraPos;
		vector.y = position.y;
		vector.x = position.x;
		PlayParticleSkillFrame.EEffectLayerType effectLayer = (PlayParticleSkillFrame.EEffectLayerType)this.m_Config.EffectLayer;
		if (effectLayer != PlayParticleSkillFrame.EEffectLayerType.Front)
		{
			if (effectLayer != PlayParticleSkillFrame.EEffectLayerType.Default)
			{
				if (effectLayer == PlayParticleSkillFrame.EEffectLayerType.HoldOn)
				{
				}
			}
			else
			{
				GlobalFunction.SetLayerRecurrence(objEff, root.AttachRoot);
			}
		}
		else
		{
			GlobalScripts.Instance.InitFrontEffectCamera();
			GlobalFunction.SetLayerRecurrence(objEff, LayerMask.NameToLayer("SpecialEffect"));
		}
		if (this.m_Config.Type == (int)PlayParticleSkillFrame.EType.Screen)
		{
			objEff.transform.localPosition = offset - ((!this.m_Config.NearCamera) ? Vector3.zero : (position - vector).normalized);
		}
		else if (!this.m_Config.ParentName.StartsWith("point_"))
		{
			objEff.transform.localPosition = vPos;
		}
		else
		{
			objEff.transform.position = position + offset - ((!this.m_Config.NearCamera) ? Vector3.zero : (position - vector).normalized);
		}
	}

	private void FixFlyBallPointData(GameObject go)
	{
		if (null == go.transform.parent)
		{
			return;
		}
	}
}
