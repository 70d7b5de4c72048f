/*
 * Flies one projectile from a fire point toward a target or aim point and applies its damage. Each
 * constructor sets shooter, target and aim, then init loads the config and asks BulletManager for
 * a model; bulletCreateFinish places it and, when Gravity is positive, starts a DOTween curve
 * ending in parabolaHitCheck. Other bullets are stepped by FixedUpdate from BulletManager.Update,
 * flying straight with an area hit check or homing on AimTrans. Finished bullets go back through
 * BulletManager.RemoveBullet.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public class Bullet
{
	public float Power;
	public float acceleration;
	public float x_angle;
	public float Gravity;
	public float y_angle;
	public BulletConfig bulletConfig;
	public string model;
	public Transform bulletTransform;
	
	/// <summary>
	/// Free-flying bullets are removed once lastPosition is farther than this from FirePosition.
	/// </summary>
	public int max_distance = 9;
	
	private Vector3 lastPosition;
	private float dTime;
	public bool haveAim; //是否有 目标
	private Vector3 aimPosition = Vector3.zero;
	public Transform AimTrans;
	public bool IsHitMust;
	public bool IsCritMust;
	public bool IslockTarget;
	public bool IsPass;
	public Unit shooter;
	
	public Unit targetUnit;
	
	public Vector3 FirePosition = Vector3.zero;
	public float damageAdd;
	public ECastType skillType;
	private bool parabola;
	private List<Unit> hitUnits = new List<Unit>();
	
	/// <summary>
	/// Flat damage used by HitTarget only when there is no shooter.
	/// </summary>
	public int Demage;
	
	/// <summary>
	/// 通过已有的角色创建
	/// </summary>
	/// <param name="unit">发射者</param>
	/// <param name="attackedUnit">实际攻击目标</param>
	/// <param name="id">子弹配置表ID</param>
	/// <param name="firePoint">开火点</param>
	public Bullet(Unit unit, Unit attackedUnit, int id, Vector3 firePoint)
	{
		shooter = unit;
		if (attackedUnit != null)
		{
			targetUnit = attackedUnit;
			AimTrans = targetUnit.VBodyPoint;
			if (AimTrans != null)
			{
				aimPosition = AimTrans.position;
			}
			
		}
		
		// With no usable target the aim falls back to 7 units ahead of the shooter's root, which a
		// curved bullet uses as its end point.
		if (shooter != null && shooter.RootTrans != null && aimPosition == Vector3.zero)
		{
			aimPosition = shooter.RootTrans.TransformPoint(Vector3.forward * 7);
		}
		
		FirePosition = firePoint;
		
		// init runs last because a pooled model makes bulletCreateFinish run inside it, and that
		// callback reads FirePosition, AimTrans and aimPosition.
		init(id);
	}
	
	/// <summary>
	///Npc  兔女郎 自动发射 
	/// </summary>
	public Bullet(Vector3 firePos, Unit attackedUnit, int id)
	{
		shooter = null;
		
		FirePosition = firePos;
		if (attackedUnit != null)
		{
			targetUnit = attackedUnit;
			AimTrans = targetUnit.VBodyPoint;
			aimPosition = AimTrans.position;
		}

		init(id);
	}
	
	/// <summary>
	/// 陷阱或者地图机关专用
	/// </summary>
	/// <param name="firePos">Fire position.</param>
	/// <param name="aim">Aim.</param>
	/// <param name="id">Identifier.</param>
	public Bullet(Vector3 firePos, Transform aim, int id)
	{
		FirePosition = firePos;
		AimTrans = aim;
		init(id);
		// Set after init, so it overrides the config's lock flag.
		IslockTarget = true;
		UnitMonoBehaviour unit = aim.gameObject.GetComponent<UnitMonoBehaviour>();
		if (unit != null)
		{
			// When the aim object belongs to a battle unit the bullet aims at that unit's body
			// point and HitTarget can damage it; otherwise arrival only shows an effect.
			targetUnit = Singleton<BattleLogic>.Instance.GetBattleUnit(unit.OwnerUID);
			if (targetUnit != null)
			{
				AimTrans = targetUnit.VBodyPoint;
			}
		}
		
		aimPosition = AimTrans.position;
	}
	
	private void init(int id)
	{
		try
		{	
			bulletConfig = DataManager.Instance.GetBulletData(id);
			IslockTarget = bulletConfig.Block_target == 0 ? false : true;
			IsPass = bulletConfig.Bpass_destroy == 0 ? false : true;
			Power = bulletConfig.Power * GlobalVariable.METRE_CHANGE;
			acceleration = bulletConfig.Acceleration * GlobalVariable.METRE_CHANGE;
			Gravity = bulletConfig.Gravity;
			// Any positive Gravity switches the bullet to the tweened curve, which FixedUpdate
			// then leaves alone.
			if (Gravity > 0)
			{
				parabola = true;
			}
		}
		catch(Exception e)
		{
			Debug.LogError("初始化子弹数据错误 id=" + id);
			Debug.LogError(e);
			return ;		
		}
		
		Singleton<BulletManager>.Instance.GetABulletObj(bulletConfig.Model, bulletCreateFinish);
	}
	
	public void FixedUpdate(float time)
	{
		if (bulletTransform == null)
		{
			return ;
		}
		if (parabola)
		{
			return ;
		}

		// Speed grows each step, e.g. Power 10 with acceleration 2 and time 0.02 becomes 10.04.
		Power += acceleration * time;
		if (IslockTarget == false || AimTrans == null)
		{
			bulletTransform.Translate(Vector3.forward * time * Power);
			checkHitTarget();
			lastPosition = bulletTransform.position;
		}
		else
		{
			// Homing bullets step toward the aim transform each call, so they follow a moving
			// target, and hit once XZSqrMagnitude to it is at most 0.2.
			bulletTransform.position = Vector3.MoveTowards(bulletTransform.position, AimTrans.position, Power * time);
			bulletTransform.LookAt(AimTrans);
			if (GlobalFunction.XZSqrMagnitude(bulletTransform.position, AimTrans.position) <= 0.2f)
			{
				if (targetUnit != null)
				{
					HitTarget(targetUnit);
				}
				else
				{
					BattleFuncion.ShowEffect("Sniper_1a3_effectpkg", AimTrans, true,2);
				}

				Singleton<BulletManager>.Instance.RemoveBullet(this);
			}
			else
			{
				bulletTransform.Translate(Vector3.forward * Time.fixedDeltaTime * Power);
			}
		}
		
		// lastPosition only changes in the free-flight branch, so this range limit ends
		// free-flying bullets and not homing ones.
		if (Vector3.Distance(FirePosition, lastPosition) > max_distance)
		{
			Singleton<BulletManager>.Instance.RemoveBullet(this);
		}
	}
	
	public void bulletCreateFinish(GameObject obj)
	{
		bulletTransform = obj.transform;
		//此处需要判断这颗子弹是否已经是无效的了，如果是无效的，则不继续执行后续操作
		if (shooter != null)
		{
			if (shooter.RootTrans == null)
			{
				return ;
			}
			y_angle = shooter.Rotation.eulerAngles.y;
			// A zero FirePosition means the shooter's weapon point, searched under the model and
			// cached on the shooter, with the body point as last resort.
			if (FirePosition == Vector3.zero)
			{
				if ( shooter.WeaponPoint != null)
				{
					FirePosition = shooter.WeaponPoint.position;
				}
				else
				{
					shooter.WeaponPoint = GlobalFunction.FindChild(shooter.modelTransform, GlobalVariable.V_WEAPON_POINT);
					if (shooter.WeaponPoint != null)
					{
						FirePosition = shooter.WeaponPoint.position;
					}
					else
					{
						FirePosition = shooter.VBodyPoint.position;
					}
				}
			}
		}

		if (IslockTarget == true && AimTrans != null)
		{
			bulletTransform.LookAt(AimTrans);
		}
		lastPosition = FirePosition;
		bulletTransform.position = FirePosition;
		// GetABulletObj only reuses inactive objects, so activating this one marks it as in use.
		obj.SetActive(true);
		
		if (parabola)
		{
			// The control point sits 30% of the way to the aim, raised by Gravity times 0.1;
			// Gravity is halved under distance 2.5 and zeroed under 1, so Gravity 10 at distance 2
			// raises it 0.5. Flight time is config Power / 140 * 0.6, so Power 140 flies 0.6
			// seconds.
			Vector3 dir = (aimPosition - FirePosition);
			float dis = Vector3.Distance(FirePosition, aimPosition);
			Vector3 middle = FirePosition + dir.normalized * dis * 0.3f; 
			if (dis < 2.5f) //50圆孤形成抛物线
			{
				Gravity = Gravity / (2);
			}
			if (dis < 1)
			{
				Gravity = 0;
			}
			middle = new Vector3(middle.x, middle.y + Gravity * 0.1f, middle.z);
			float flightTime = bulletConfig.Power / 140.0f * 0.6f;
			bulletTransform.DOPath(new Vector3[]{FirePosition, middle, aimPosition}, flightTime, PathType.CatmullRom).SetLookAt(aimPosition).SetEase(Ease.InCubic).OnComplete(parabolaHitCheck);
		}

	}
	
	//命中目标
	private void HitTarget(Unit unit)
	{
		// Extra damage is added to shooter.AddAttack only for the damage calculation and
		// subtracted right after, so it does not outlast this hit.
		if (shooter != null)
		{
			int extDemage = 0;
			if(damageAdd != 0)
			{
				// Extra is Attack times (damageAdd * PCT_CHANGE_1 - 1), truncated; a factor of 1.5
				// with Attack 100 adds 50.
				extDemage = (int)(shooter.Attack * (damageAdd * GlobalVariable.PCT_CHANGE_1 - 1));
				shooter.AddAttack += extDemage;
			}
			//从shooter身上找 子弹强化效果   暗杀者的普通技能用子弹伤害代替
			if (skillType == ECastType.ECast_Active)
			{
				// Only the first BulletInHead buff counts, and only for active-skill shots; when
				// its effect succeeds it adds Attack times (Value2 - 1) and forces hit and crit.
				List<Buff> buffs = shooter.buffManager.GetBuffbyType(EBuffType.EBuffType_BulletInHead);
				if (buffs.Count > 0)
				{
					Buff buff = buffs[0];
					if (buff.GetEffectOK())
					{
						int headdemage = shooter.Attack * (buff.buffConfig.Value2 - 1);
						extDemage += headdemage;
						shooter.AddAttack += headdemage;
						//头部爆炸特效
						IsHitMust = true;
						IsCritMust = true;
						BattleFuncion.ShowEffect(buff.buffConfig.Value3, shooter.VHeadPoint, true, 2);
						//命中敌人头部爆炸
						BattleFuncion.ShowEffect("st054_qszy2_effectpkg", unit.HeadPoint, true, 2);
						//屏幕震动
						GlobalScripts.Instance.mGameCamera.ShakeCamera(0.1f,new Vector3(0.1f,0.2f,0.1f), false);
					}
				}
			}
			
			DamageResult CurResult = 
				BattleFuncion.CalculationDamageAndShow(shooter, unit, IsHitMust, IsCritMust, bulletConfig.Effect_explode, 0);
	
			if(extDemage != 0)
				shooter.AddAttack -= extDemage;

			
			// Attack-effect buffs on the shooter trigger only for active-skill hits that did not
			// miss.
			if (skillType == ECastType.ECast_Active && CurResult.Type != EDamageType.Miss)
			{
				//近战攻击或者射击时可能触发伤害Buff的.
				List<Buff> attackBuffList = shooter.buffManager.GetBuffbyType(EBuffType.EBuffType_AttackEffect);
				for (int i = 0; i < attackBuffList.Count; i++)
				{
					attackBuffList[i].AttackEffectLogic(unit);
				}
			}

		}
		else
		{
			unit.DecHP(Demage, false);

			if(!string.IsNullOrEmpty(bulletConfig.Effect_explode))
				BattleFuncion.ShowEffect(bulletConfig.Effect_explode, unit.VBodyPoint, false, 2);
		}
	}

	void checkHitTarget()
	{
		// Hero shooters search enemies and enemy shooters search heroes; any other faction keeps
		// the hero default, and a bullet with no shooter never hits by area.
		EFactionType checkFaction = EFactionType.Faction_hero;
		if (shooter == null)
		{
			return ;
		}
		
		//先找到对立阵营
		if (shooter.GetFactionType() == EFactionType.Faction_hero)
		{
			checkFaction = EFactionType.Faction_enemy;
		}
		else if (shooter.GetFactionType() == EFactionType.Faction_enemy)
		{
			checkFaction = EFactionType.Faction_hero;
		}

		List<Unit> units = Singleton<BattleLogic>.Instance.GetFactionUnitInBullet(checkFaction, 
			bulletTransform.position, bulletConfig.Range * GlobalVariable.METRE_CHANGE);

		if (units.Count > 0)
		{
			string effect_ex = bulletConfig.Effect_explode;
			// Curved bullets pass no per-unit explode effect because parabolaHitCheck shows one at
			// the aim point.
			if (parabola)
			{
				effect_ex = string.Empty;
			}
			for(int i = 0; i < units.Count; i++)
			{
				if (hitUnits.Contains(units[i]))
				{
					continue;
				}
				hitUnits.Add(units[i]);
				BattleFuncion.CalculationDamageAndShow(shooter, units[i], IsHitMust, IsCritMust, effect_ex, 0);
			}
			// Piercing bullets keep flying and damage each unit only once.
			if (!IsPass)
			{
				Singleton<BulletManager>.Instance.RemoveBullet(this);
			}
		}
	}
	
	/// <summary>
	/// Runs when the curve tween ends: hits are checked at the landing spot, the bullet is
	/// returned, and one explosion shows at aimPosition.
	/// </summary>
	void parabolaHitCheck()
	{
		checkHitTarget();
		Singleton<BulletManager>.Instance.RemoveBullet(this);
		BattleFuncion.ShowEffect(bulletConfig.Effect_explode, aimPosition, false, 4);
	}
}
