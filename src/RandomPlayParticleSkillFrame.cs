/*
 * Spawns a particle effect for a skill-animation frame using one config picked at random from a
 * group when the frame is built. Execute either spawns once or arms a loop that Update drives,
 * spawning one copy per PerSecondExec interval with random horizontal jitter until Durtime has
 * passed. Outside the animation editor each spawn first goes through the resource manager's
 * asynchronous load. PlayParticle then resolves the attach points (caster, targets or the UI
 * effect root), instantiates one copy per point, and has SetParticleData set its offset, rotation,
 * layer and position. Copies are tracked in m_ParticleSystem, which each spawn replaces, and
 * ClearEffect removes them with immediate or delayed Destroy calls.
 */
using System;
using System.Collections.Generic;
using AnimationEditor;
using UnityEngine;

/// <summary>
/// Like PlayParticleSkillFrame, but one config is picked at random from a group when the frame is
/// built, and copies are destroyed instead of pooled.
/// </summary>
public class RandomPlayParticleSkillFrame : ModelAnimEffFrame
{
	/// <summary>
	/// Pairs a unit with the transform the copy is parented to; Screen entries carry a null unit
	/// and the UI effect root.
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

	/// <summary>
	/// Chosen once in the constructor, so every spawn of this frame instance uses the same entry of
	/// m_ConfigGroup.
	/// </summary>
	private PlayParticleFrameConfig m_Config;

	private PlayParticleGroupFrameConfig m_ConfigGroup;

	/// <summary>
	/// Holds the copies from the latest PlayParticle call only; SetParticleData appends to it and
	/// ClearEffect destroys whatever it holds.
	/// </summary>
	private List<GameObject> m_ParticleSystem;

	/// <summary>
	/// Zero means the loop is idle; Execute sets it to the current time for Loop style, and Update
	/// clears it after Durtime.
	/// </summary>
	private float m_fLoopPlayStartTime;

	/// <summary>
	/// Time of the last scheduled loop spawn; Update advances it by one interval per spawn rather
	/// than to the current time.
	/// </summary>
	private float m_fLoopPlayTime;

	private UnityEngine.Object m_EffectObj;

	/// <summary>
	/// Guards the one-time snapshot below; InitFirstTimePosition sets it on first use.
	/// </summary>
	private bool m_FirstInit;

	/// <summary>
	/// Together with the axes and camera position below, this is the anchor that DontFollowMount
	/// spawns use instead of the attach root's live transform.
	/// </summary>
	private Vector3 m_FirstPosition;

	private Vector3 m_FirstForward;

	private Vector3 m_FirstUp;

	private Vector3 m_FirstRight;

	private Vector3 m_FirstCamera;

	public RandomPlayParticleSkillFrame(ModelAnimEffect skill, AniFrameData data, Unit Unit, List<string> strAniNameList) : base(skill, data, Unit, strAniNameList)
	{
		this.m_ConfigGroup = this.m_FrameData.PlayParticleGroupFrame;
		this.m_fLoopPlayStartTime = 0f;
		this.m_fLoopPlayTime = 0f;
		// The upper bound is exclusive, so every entry can be picked; an empty group makes the
		// indexing below throw.
		int index = UnityEngine.Random.Range(0, this.m_ConfigGroup.PlayParticleGroup.Count);
		this.m_Config = this.m_ConfigGroup.PlayParticleGroup[index];
	}

	/// <summary>
	/// The frame fires once playback time reaches the frame's configured Time; with no frame data
	/// it never fires.
	/// </summary>
	public override bool IsTrigger(float fRealTime)
	{
		return this.m_FrameData != null && fRealTime >= this.m_FrameData.Time;
	}

	public override void Execute()
	{
		if (this.m_Config.PlayStyle == (int)PlayParticleSkillFrame.EPlayStyle.Once)
		{
			this.LoadEffect(this.m_Config.Offset.GetVector3(), this.m_Config.Scale.GetVector3(), this.m_Config.Rot.GetVector3());
		}
		else
		{
			// A nonzero start time arms the loop in Update; Update resets it to 0 once Durtime has
			// passed.
			this.m_fLoopPlayStartTime = (this.m_fLoopPlayTime = TimeControl.Instance.GetTime());
		}
	}

	/// <summary>
	/// Always false, so the frame never ends itself; copies go away through Stop, Destory or
	/// delayed destroys.
	/// </summary>
	public override bool IsFinish(float fRealTime)
	{
		return false;
	}

	public override void Stop()
	{
		// Only FollowAnim copies are destroyed when the animation stops; others keep any delayed
		// destroy already scheduled.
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
	/// Destroy with a delay; a later call with 0 does not cancel the earlier timed destroy.
	/// </summary>
	private void ClearEffect(float fDurtime)
	{
		if (this.m_ParticleSystem != null)
		{
			using (List<GameObject>.Enumerator enumerator = this.m_ParticleSystem.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					GameObject current = enumerator.Current;
					if (!(null == current))
					{
						// Destroy with a 0 delay removes the copy at the end of the current frame.
						// The null test above uses Unity's overloaded comparison, so copies that
						// are already destroyed are skipped.
						UnityEngine.Object.Destroy(current, fDurtime);
					}
				}
			}
		}
	}

	public override void Play()
	{
	}

	public override void Pause(float fTime)
	{
	}

	public override void Update(float fRealTime)
	{
		// Returns unless Execute armed the loop; a missing LoopData also disables it.
		if (this.m_fLoopPlayStartTime <= 0f || this.m_Config.LoopData == null)
		{
			return;
		}
		float time = TimeControl.Instance.GetTime();
		float elapsed = time - this.m_fLoopPlayTime;
		// For example, PerSecondExec 5 gives 0.2 s. PerSecondExec 0 gives an infinite interval, so
		// elapsed never reaches it and nothing spawns.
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
			this.LoadEffect(offset, this.m_Config.Scale.GetVector3(), this.m_Config.Rot.GetVector3());
			// Each loop spawn replaces m_ParticleSystem, so this destroy timer covers only the
			// newest copies.
			this.ClearEffect((float)this.m_Config.LoopData.PerEffPlayTime);
			// Checked only after a spawn, so the spawn that crosses Durtime still happens; Durtime
			// 1 at 0.2 s gives about five spawns.
			if (time - this.m_fLoopPlayStartTime >= this.m_Config.Durtime)
			{
				this.m_fLoopPlayStartTime = 0f;
			}
		}
	}

	private void LoadEffect(Vector3 vPos, Vector3 vScale, Vector3 vRot)
	{
		if (AniEditStartUp.bAnimationEditor)
		{
			// 编辑器里技能资源已由 SkillResUint.EditLoadData 预先加载
			this.PlayParticle(vPos, vScale, vRot);
		}
		else
		{
			// Always goes through the asynchronous load, even if the resource is already cached.
			Singleton<ResourceManager>.Instance.CreateResource(this.m_Config.EffectName, delegate(int resid, object param)
			{
				// The callback reads the resource back into the field, and PlayParticle then
				// fetches it again and overwrites it.
				this.m_EffectObj = Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName) as GameObject;
				if (null != this.m_EffectObj)
				{
					this.PlayParticle(vPos, vScale, vRot);
					// On this non-editor path, Once-style copies get their Durtime destroy here,
					// after PlayParticle has filled m_ParticleSystem; loop copies are timed in
					// Update.
					if (this.m_Config.PlayStyle == (int)PlayParticleSkillFrame.EPlayStyle.Once)
					{
						this.ClearEffect((float)this.m_Config.Durtime);
					}
				}
			}, null, null);
		}
	}

	private void PlayParticle(Vector3 vPos, Vector3 vScale, Vector3 vRot)
	{
		if (AniEditStartUp.bAnimationEditor)
		{
			this.m_EffectObj = Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName) as GameObject;
		}
		else
		{
			this.m_EffectObj = Singleton<ResourceManager>.Instance.GetResource(this.m_Config.EffectName);
		}
		// A missing resource ends the spawn without logging and leaves m_ParticleSystem as it was.
		if (null == this.m_EffectObj)
		{
			return;
		}
		List<RandomPlayParticleSkillFrame.ParentInfo> list = new List<RandomPlayParticleSkillFrame.ParentInfo>();
		// A config Type outside 0 to 2 matches no branch and leaves the list empty.
		PlayParticleSkillFrame.EType type = (PlayParticleSkillFrame.EType)this.m_Config.Type;
		if (type != PlayParticleSkillFrame.EType.Self)
		{
			if (type != PlayParticleSkillFrame.EType.Target)
			{
				if (type == PlayParticleSkillFrame.EType.Screen)
				{
					list.Add(new RandomPlayParticleSkillFrame.ParentInfo(null, GlobalScripts.Instance.mUIEffectRoot));
				}
			}
			else if (this.m_ModelAnimEff != null)
			{
				// The caster's current AttackTarget takes priority over the animation's target
				// list.
				if (this.m_SrcUnit != null && this.m_SrcUnit.AttackTarget != null)
				{
					list.Add(new RandomPlayParticleSkillFrame.ParentInfo(this.m_SrcUnit.AttackTarget, GlobalFunction.FindChild(this.m_SrcUnit.AttackTarget.RootTrans, this.m_Config.ParentName)));
				}
				else
				{
					List<Unit> target = this.m_ModelAnimEff.GetTarget();
					// A null target list adds nothing, so no copy is spawned.
					if (target != null)
					{
						// With an empty target list the effect falls back to the caster.
						if (target.Count == 0)
						{
							list.Add(new RandomPlayParticleSkillFrame.ParentInfo(this.m_SrcUnit, GlobalFunction.FindChild(this.m_SrcUnit.RootTrans, this.m_Config.ParentName)));
						}
						else
						{
							using (List<Unit>.Enumerator enumerator = target.GetEnumerator())
							{
								while (enumerator.MoveNext())
								{
									Unit current = enumerator.Current;
									// Targets that are null or have no root transform are skipped;
									// each remaining target gets its own copy.
									if (!(current == null) && !(null == current.RootTrans))
									{
										list.Add(new RandomPlayParticleSkillFrame.ParentInfo(current, GlobalFunction.FindChild(current.RootTrans, this.m_Config.ParentName)));
									}
								}
							}
						}
					}
				}
			}
		}
		else if (this.m_SrcUnit != null && null != this.m_SrcUnit.RootTrans)
		{
			list.Add(new RandomPlayParticleSkillFrame.ParentInfo(this.m_SrcUnit, GlobalFunction.FindChild(this.m_SrcUnit.RootTrans, this.m_Config.ParentName)));
		}
		if (list != null)
		{
			// Replaced even when the list is empty, so a later ClearEffect no longer reaches
			// copies from earlier spawns.
			this.m_ParticleSystem = new List<GameObject>();
			using (List<RandomPlayParticleSkillFrame.ParentInfo>.Enumerator enumerator2 = list.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					RandomPlayParticleSkillFrame.ParentInfo current2 = enumerator2.Current;
					if (!(current2 == null) && !(null == current2.AttachRoot))
					{
						// The first non-Screen entry fixes the snapshot for all later entries and
						// spawns.
						this.InitFirstTimePosition(current2);
						float num = 1f;
						// Always instantiates a fresh copy; no pool is used here.
						GameObject gameObject = UnityEngine.Object.Instantiate(this.m_EffectObj) as GameObject;
						PlayParticleSkillFrame.EMountType followType = (PlayParticleSkillFrame.EMountType)this.m_Config.FollowType;
						// FollowMount places the copy from the attach root and its unit's axes, as
						// PlayParticleSkillFrame does, and it stays parented there.
						if (followType != PlayParticleSkillFrame.EMountType.FollowMount)
						{
							if (followType == PlayParticleSkillFrame.EMountType.DontFollowMount)
							{
								// Uses the cached first position rather than the attach root, so
								// every loop spawn is anchored where the unit first stood.
								this.SetParticleData(gameObject, vPos, vRot, current2, this.m_FirstPosition, this.m_FirstForward, this.m_FirstUp, this.m_FirstRight, this.m_FirstCamera);
							}
						}
						else
						{
							this.SetParticleData(gameObject, vPos, vRot, current2, current2.AttachRoot.position, (current2.ParentUnit == null) ? Vector3.zero : current2.ParentUnit.RootTrans.forward, (current2.ParentUnit == null) ? Vector3.zero : current2.ParentUnit.RootTrans.up, (current2.ParentUnit == null) ? Vector3.zero : current2.ParentUnit.RootTrans.right, GlobalScripts.Instance.mGameCamera.transform.position);
						}
						// num is always 1, so the copy takes the configured Scale as given.
						gameObject.transform.localScale = vScale * num;
						PlayParticleSkillFrame.EMountType followType2 = (PlayParticleSkillFrame.EMountType)this.m_Config.FollowType;
						// DontFollowMount copies are moved off the attach root after placement.
						// Unity's parent setter keeps the world position, so they stay where
						// SetParticleData put them but no longer move with the unit.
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
						this.FixFlyBallPointData(gameObject);
						GlobalFunction.FixupEditorMaterials(gameObject);
					}
				}
			}
		}
	}

	private void InitFirstTimePosition(RandomPlayParticleSkillFrame.ParentInfo root)
	{
		if (!this.m_FirstInit && this.m_Config.Type != (int)PlayParticleSkillFrame.EType.Screen)
		{
			// Set once, so later spawns keep the first snapshot.
			this.m_FirstInit = true;
			// Needs a non-null ParentUnit; Screen is the only type without one, and it is excluded
			// above.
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

	private void SetParticleData(GameObject objEff, Vector3 vPos, Vector3 vRot, RandomPlayParticleSkillFrame.ParentInfo root, Vector3 position, Vector3 forward, Vector3 up, Vector3 right, Vector3 cameraPos)
	{
		Vector3 offset = Vector3.zero;
		if (this.m_Config.Type == (int)PlayParticleSkillFrame.EType.Screen)
		{
			offset = vPos;
		}
		else
		{
			// Config X and Z are negated when mapped onto the unit's axes, e.g. offset (1,2,3)
			// gives -3 forward + 2 up - right.
			offset += -vPos.z * forward;
			offset += vPos.y * up;
			offset += -vPos.x * right;
		}
		this.m_ParticleSystem.Add(objEff);
		objEff.transform.parent = root.AttachRoot;
		objEff.transform.localRotation = Quaternion.identity;
		objEff.transform.Rotate(vRot);
		// Takes the camera's Z with the anchor's X and Y, so position - vector points along Z
		// only. For example, anchor z 10 and camera z 0 give (0,0,1), and NearCamera moves the
		// copy to z 9; when both Z values match, the normalized zero vector stays zero.
		Vector3 vector = cameraPos;
		vector.y = position.y;
		vector.x = position.x;
		PlayParticleSkillFrame.EEffectLayerType effectLayer = (PlayParticleSkillFrame.EEffectLayerType)this.m_Config.EffectLayer;
		if (effectLayer != PlayParticleSkillFrame.EEffectLayerType.Front)
		{
			if (effectLayer != PlayParticleSkillFrame.EEffectLayerType.Default)
			{
				// HoldOn leaves the prefab's own layers unchanged.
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
			// Unlike the other class, screen effects here add the world anchor and set a world
			// position.
			objEff.transform.position = position + offset - ((!this.m_Config.NearCamera) ? Vector3.zero : (position - vector).normalized);
		}
		else if (!this.m_Config.ParentName.StartsWith("point_"))
		{
			// Parents whose name lacks the point_ prefix get the raw config offset as their local
			// position, without the axis mapping or the NearCamera pull.
			objEff.transform.localPosition = vPos;
		}
		else
		{
			objEff.transform.position = position + offset - ((!this.m_Config.NearCamera) ? Vector3.zero : (position - vector).normalized);
		}
	}

	private void FixFlyBallPointData(GameObject go)
	{
	}
}
