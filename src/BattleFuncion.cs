/*
 * Static battle helpers: hit, crit and damage rolls for one attacker against one target, random
 * numbers from a shared seeded Mersenne Twister, point-in-shape tests on the XZ plane, and a
 * name-keyed pool of effect GameObjects. GetDamageResult is the entry point for combat. It
 * resolves buff overrides, then calls CalculationHit, CalculationDamage and CalculationCrit, and
 * CalculationDamageAndShow applies its result to the target. Hit and crit rolls go through
 * GetRandomPCT, so SetRandomSeed must run before a battle for the rolls to repeat. Effects live in
 * EffectObjList, keyed by GameObject name: the ShowEffect overloads reuse hidden entries found by
 * GetEffectObj, HideObj parks them under EffectParent, and RemoveAllEffect empties the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using Object = UnityEngine.Object;

/// <summary>
/// 通用方法类
/// </summary>
public class BattleFuncion
{
    /// <summary>
    /// Shared by GetRandom and GetRandomPCT, and so by every hit and crit roll; it comes from the
    /// parameterless constructor until SetRandomSeed replaces it.
    /// </summary>
    public static MersenneTwister seedRandom = new MersenneTwister();
    /// <summary>
    /// Pool of every instantiated effect, visible or hidden. Entries are found by GameObject name,
    /// which is the key or effect name given at creation, and the list may hold destroyed objects
    /// that compare equal to null.
    /// </summary>
    public static List<GameObject> EffectObjList = new List<GameObject>();
    /// <summary>
    /// Created lazily by HideObj as an inactive holder, so any effect parented under it is hidden
    /// as well.
    /// </summary>
    public static Transform EffectParent = null;

    //设置种子
    public static void SetRandomSeed(int Seed)
    {
        // Replacing the generator restarts the sequence, so two battles seeded with the same value
        // draw the same rolls as long as they make the same calls in the same order.
        seedRandom = new MersenneTwister((uint) Seed);
    }

    /// <summary>
    /// Resolves one attack in a fixed order: forced hit, forced crit and back-attack crit from
    /// buffs, then the hit roll, then base damage, then a true-attack buff that returns Normal
    /// damage with no crit, and finally a forced or rolled crit. A miss returns Type Miss with 0
    /// damage. Buffs only ever raise hitMust and critMust to true and never clear them.
    /// </summary>
    public static DamageResult GetDamageResult(Unit attack, Unit attacked, bool hitMust = false, bool critMust = false)
    {
        DamageResult result = new DamageResult();
        // Buff Value1 selects a mode here: 0 applies to any attack, 1 only while the current skill
        // is passive, 2 only while it is active. With no current skill only mode 0 applies. Only
        // the first must-hit buff is read.
        List<Buff> buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_AttackMustHit);
        if (buff.Count > 0)
        {
            if (buff[0].buffConfig.Value1 == 0)
            {
                hitMust = true;
            }
            else if (buff[0].buffConfig.Value1 == 1 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Passive)
            {
                hitMust = true;
            }
            else if (buff[0].buffConfig.Value1 == 2 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Active)
            {
                hitMust = true;
            }
        }

        // Same mode rule as the must-hit buff, again reading only the first buff of this type.
        buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_AttackMustCrit);
        if (buff.Count > 0)
        {
            if (buff[0].buffConfig.Value1 == 0)
            {
                critMust = true;
            }
            else if (buff[0].buffConfig.Value1 == 1 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Passive)
            {
                critMust = true;
            }
            else if (buff[0].buffConfig.Value1 == 2 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Active)
            {
                critMust = true;
            }
        }

        // Counts as a back attack when both units face nearly the same way, with forward vectors
        // less than 55 degrees apart. Both facing +z gives 0 degrees and a forced crit; facing
        // each other gives 180 degrees and none.
        buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_AttackBackCrit);
        if (buff.Count > 0)
        {
            //background
            float angle = Vector3.Angle(attack.RootTrans.forward, attacked.RootTrans.forward);
            if (Mathf.Abs(angle) < 55)
                critMust = true;
        }

        if (hitMust == false)
        {
            bool hitted = CalculationHit(attack, attacked);
            if (!hitted)
            {
                result.Type = EDamageType.Miss;
                result.Damage = 0;
                return result;
            }
        }

        // Damage is computed before the crit decision so the true-attack branch below can return
        // it unchanged.
        int damage = CalculationDamage(attack, attacked);

        buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_TrueAttack);
        // Here mode 1 is skipped while the skill is active and mode 2 while it is passive, so with
        // no current skill every true-attack buff qualifies. The first qualifying buff returns
        // Normal damage and skips any crit, even one forced above.
        for (int i = 0; i < buff.Count; ++i)
        {
            if (buff[i].buffConfig.Value1 == 1 && attack.currentSkill != null &&
                attack.currentSkill.CastType == ECastType.ECast_Active)
            {
                continue;
            }

            if (buff[i].buffConfig.Value1 == 2 && attack.currentSkill != null &&
                attack.currentSkill.CastType == ECastType.ECast_Passive)
            {
                continue;
            }

            result.Type = EDamageType.Normal;
            result.Damage = damage;
            return result;
        }

        // Crit buffs are checked only when nothing has forced the crit yet. A buff with no
        // Limit_id forces the crit outright. Otherwise its limit condition is evaluated against
        // the target alone, and the first one that passes stops the loop.
        if (!critMust)
        {
            buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_Crit); //暴击
            for (int i = 0; i < buff.Count; ++i)
            {
                if (buff[i].buffConfig.Limit_id != 0)
                {
                    LimitFuncContext context = LimitFuncContext.Create();
                    List<Unit> targets = new List<Unit>();
                    targets.Add(attacked);
                    critMust = LimitMethods.HandleLimitExec(new HandleTarget(attack, targets), buff[i].buffConfig.Limit_id,
                        context);
                    if (critMust)
                        break;
                }
                else
                {
                    critMust = true;
                    break;
                }
            }
        }

        // A forced crit short-circuits, so CalculationCrit draws no random number in that case,
        // which shifts the sequence that later rolls consume.
        if (critMust || CalculationCrit(attack, attacked))
        {
            result.Type = EDamageType.Crit;
            // The crit bonus scales with the attacker's CritRate; the int cast truncates the
            // product toward zero.
            result.Damage = (int) (damage * (1 + attack.CritRate * GlobalVariable.PCT_CHANGE_1));
        }
        else
        {
            result.Type = EDamageType.Normal;
            result.Damage = damage;
        }

        return result;
    }

    /// <summary>
    /// Base damage before any crit. The target's defense becomes a reduction fraction capped at
    /// 0.8, the attacker's DamagePlus lowers that fraction and also multiplies the result, and the
    /// target's DamageMinus subtracts from it. Example: defenseper 0.5, scaled DamageMinus 0.1,
    /// scaled DamagePlus 0.2, no profession bonus and Attack 1000 give 1000 × 0.4 × 1.2 = 480.
    /// </summary>
    public static int CalculationDamage(Unit attack, Unit attacked)
    {
        //加入全局配置表
        ConstConfig constconfig = Singleton<DataManager>.Instance.GetConstConfig(28);
        // The defense fraction grows with Defense and shrinks as the target's Level, offset by the
        // second config value, rises. Only an upper cap is applied afterward and no lower clamp.
        float defenseper = constconfig.Values[0] * GlobalVariable.PCT_CHANGE_1 * attacked.Defense *
                           (1 - attack.DamagePlus * GlobalVariable.PCT_CHANGE_1) /
                           (attacked.Level + constconfig.Values[1]) * 0.01f;
        if (defenseper > 0.8f)
            defenseper = 0.8f;
        // Extra damage against the target's profession, scaled the same way as DamagePlus and
        // added to its multiplier.
        float pro = GetProfessionEx(attack, attacked) * GlobalVariable.PCT_CHANGE_1;
        //马甲buff真实伤害
        List<Buff> buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_TrueAttack);
        // Here mode 1 zeroes defense only for a passive skill and mode 2 only for an active one;
        // with no current skill only mode 0 does.
        for (int i = 0; i < buff.Count; ++i)
        {
            Buff buffinstance = buff[i];
            if (buff[i].buffConfig.Value1 == 0)
            {
                defenseper = 0;
            }
            else if (buff[i].buffConfig.Value1 == 1 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Passive)
            {
                defenseper = 0;
            }
            else if (buff[i].buffConfig.Value1 == 2 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Active)
            {
                defenseper = 0;
            }
        }

        //忽视防御
        buff = attack.buffManager.GetBuffbyType(EBuffType.EBuffType_NoDefense);
        // Defense-ignore buffs follow the same mode rule and also zero the defense fraction;
        // DamageMinus still applies afterward.
        for (int i = 0; i < buff.Count; ++i)
        {
            Buff buffinstance = buff[i];
            if (buff[i].buffConfig.Value1 == 0)
            {
                defenseper = 0;
            }
            else if (buff[i].buffConfig.Value1 == 1 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Passive)
            {
                defenseper = 0;
            }
            else if (buff[i].buffConfig.Value1 == 2 && attack.currentSkill != null &&
                     attack.currentSkill.CastType == ECastType.ECast_Active)
            {
                defenseper = 0;
            }
        }

        float result = attack.Attack * (1 - defenseper - attacked.DamageMinus * GlobalVariable.PCT_CHANGE_1) *
                       (1 + attack.DamagePlus * GlobalVariable.PCT_CHANGE_1 + pro);
        // A negative result, for example when defense and DamageMinus together pass 100%, clamps
        // to 0 before the truncating int cast.
        if (result < 0)
            result = 0;
        return (int) result;
    }

    /// <summary>
    /// Hit chance starts at 10000 plus the attacker's Hit minus the target's Miss, then is scaled
    /// by PCT_CHANGE_100. A scaled value of 100 or more hits without drawing a random number;
    /// anything lower is compared against GetRandomPCT.
    /// </summary>
    public static bool CalculationHit(Unit attack, Unit attacked)
    {
//      命中 = （10000 + 攻方命中 – 受方闪避）* 0.0001
//      if（命中 < 1万分比）
//		         if（命中 < 随机数0~1万分比）
//             未命中
//      else
//          命中
        float hit = 10000 + attack.Hit - attacked.Miss;
        hit = hit * GlobalVariable.PCT_CHANGE_100;
        if (hit >= 100 || hit >= GetRandomPCT())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Returns the attacker's bonus stat for the target's profession; any profession not listed
    /// yields 0.
    /// </summary>
    public static int GetProfessionEx(Unit attack, Unit attacked)
    {
        int ex = 0;
        switch (attacked.Profession)
        {
            case EProfession.EPro_Thief:
                ex = attack.ExAttackThief;
                break;
            case EProfession.EPro_Gunner:
                ex = attack.ExAttackGunner;
                break;
            case EProfession.EPro_Machine:
                ex = attack.ExAttackMachine;
                break;
            case EProfession.EPro_Ninja:
                ex = attack.ExAttackNinja;
                break;
            case EProfession.EPro_Muscle:
                ex = attack.ExAttackMuscle;
                break;
            case EProfession.EPro_Actor:
                ex = attack.ExAttackActor;
                break;
            case EProfession.EPro_Pharmacist:
                ex = attack.ExAttackPharmacist;
                break;
            case EProfession.EPro_Fighter:
                ex = attack.ExAttackFighter;
                break;
        }

        return ex;
    }

    /// <summary>
    /// Same pattern as CalculationHit but with no 10000 base, so equal Crit and CritResis give 0,
    /// which passes only when the roll is 0.
    /// </summary>
    public static bool CalculationCrit(Unit attack, Unit attacked)
    {
//      暴击 = （攻方暴击 – 受方暴抗）* 0.0001
//      if（暴击 < 1万分比）
//		         if（暴击 < 随机数0~1万分比）
//             未暴击
//      else
//          暴击
        float crit = attack.Crit - attacked.CritResis;
        crit = crit * GlobalVariable.PCT_CHANGE_100;
        if (crit >= 100 || crit >= GetRandomPCT())
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Draws from the shared generator between min and max. A negative min is shifted to 0 before
    /// the unsigned call and added back, so min -5, max 5 draws from 0 to 10 and subtracts 5. Equal
    /// bounds return min without using a random number.
    /// </summary>
    public static int GetRandom(int min, int max)
    {
        if (min == max)
            return min;
        if (min < 0)
        {
            max -= min;
            return (int) seedRandom.rand(0, (uint) max) + (min);
        }
        else
        {
            return (int) seedRandom.rand((uint) min, (uint) max);
        }
    }

    /// <summary>
    /// Percentage roll shared by the hit and crit checks.
    /// </summary>
    public static int GetRandomPCT()
    {
        return (int) seedRandom.rand(0, 100);
    }


    /// <summary>
    /// Resets local position, rotation and scale, so an effect sits on its parent's origin, or at
    /// the world origin when it has no parent.
    /// </summary>
    public static void InitializeTransform(Transform trans)
    {
        trans.localPosition = Vector3.zero;
        trans.localRotation = Quaternion.Euler(Vector3.zero);
        trans.localScale = Vector3.one;
    }
    
    /// <summary>
    /// Runs GetDamageResult and applies the result to the target. Normal and Crit both go through
    /// DecHP with the crit flag set to match, and Miss only shows the miss text. The result is
    /// returned so callers can react to it.
    /// </summary>
    public static DamageResult CalculationDamageAndShow(Unit attack, Unit attacked, bool hitmust, bool critmust,
        string effectname, int point)
    {
        DamageResult damageResult = GetDamageResult(attack, attacked, hitmust, critmust);
        switch (damageResult.Type)
        {
            case EDamageType.Normal:
                attacked.DecHP(damageResult.Damage, false, effectname, point, attack, true, EHeroHeadTextLevel.HP);
                break;
            case EDamageType.Miss:
                attacked.ShowMiss(attack);
                break;
            case EDamageType.Crit:
                attacked.DecHP(damageResult.Damage, true, effectname, point, attack, true, EHeroHeadTextLevel.HP);
                break;
        }

        return damageResult;
    }
    
    /// <summary>
    /// gameobject下子节点是否有含有T的组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tans"></param>
    /// <returns></returns>
    public static bool ChildsIsHaveComponent<T>(Transform tans)
    {
        // Depth-first search that checks the node itself before its children and stops at the
        // first match; a null node returns false.
        if (tans == null)
            return false;
        if (tans.GetComponent<T>() != null)
            return true;
        for (int index = 0; index < tans.childCount; index++)
        {
            if (ChildsIsHaveComponent<T>(tans.transform.GetChild(index)))
                return true;
        }

        return false;
    }
    /// <summary>
    /// gameobject下子节点是否有含有T的组件
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="tans"></param>
    /// <returns></returns>
    public static Transform GetTransChildsIsHaveComponent<T>(Transform tans)
    {
        // Returns the node itself when it has T. Otherwise it returns the direct child whose
        // subtree contains T, not the deeper descendant that holds the component.
        if (tans == null)
            return null;
        if (tans.GetComponent<T>() != null)
            return tans;
        for (int index = 0; index < tans.childCount; index++)
        {
            if (ChildsIsHaveComponent<T>(tans.transform.GetChild(index)))
                return tans.transform.GetChild(index);
        }

        return null;
    }

    /// <summary>
    /// First rejects points farther than r as measured by GlobalFunction.XZSqrMagnitude. It then
    /// accepts a point when its angle from the sector's facing, startPos toward dirPos, is strictly
    /// less than half of angel; angel 90 accepts up to just under 45 degrees on either side.
    /// </summary>
    public static bool chenkInSector(Vector3 startPos, Vector3 dirPos, float angel, float r, Vector3 checkpos)
    {
        if (GlobalFunction.XZSqrMagnitude(startPos, checkpos) > r)
            return false;
        var targetDir = (dirPos - startPos).normalized;
        var checkTargetDir = (checkpos - startPos).normalized;
        var dirToTarget = (checkpos - startPos);
        // The angle uses full 3D vectors, so a height difference between the points widens it.
        float ang = Vector3.Angle(dirToTarget, targetDir);
        if (angel * 0.5f > ang)
            return true;
        return false;
    }


    /// <summary>
    /// Builds the four corners of a rectangle that starts at rcStartPos, runs along dir and is
    /// width wide, centred on its start edge, then applies the polygon test. The side directions
    /// are normalized but dir is not, so the length is rcLength times the length of dir.
    /// </summary>
    public static bool checkInRectange(Vector3 check, Vector3 rcStartPos, Vector3 dir, float rcLength, float width)
    {
        Vector3 startLeft = Vector3.zero;
        Vector3 startRight = Vector3.zero;
        Vector3 endLeft = Vector3.zero;
        Vector3 endRight = Vector3.zero;
        Vector3 dirLeft = Vector3.zero;
        Vector3 dirRight = Vector3.zero;
        // Rotating dir by -90 and +90 degrees about Y gives the left and right side directions on
        // the ground plane.
        dirLeft = (Quaternion.Euler(new Vector3(0, -90f, 0))  * dir).normalized;
        startLeft = rcStartPos + dirLeft * width / 2;
        dirRight = (Quaternion.Euler(new Vector3(0, 90f, 0))  * dir).normalized;
        startRight = rcStartPos + dirRight * width / 2;
        endLeft = startLeft + dir * rcLength;
        endRight = startRight + dir * rcLength;
        // Corners are listed in order around the rectangle, which the crossing test needs.
        List<Vector3> listpos=new List<Vector3>();
        listpos.Add(startLeft);
        listpos.Add(endLeft);
        listpos.Add(endRight);
        listpos.Add(startRight);
        return checkPointInRect(listpos,check);
    }

    /// <summary>
    /// 直接比较变量值，判断是否碰撞
    /// </summary>
    /// <param name="points"></param>
    /// <returns></returns>
    public static bool checkPointInRect(List<Vector3> points, Vector3 Checkpoint)
    {
        // Even-odd crossing test on the XZ plane. For each edge from points[j] to points[i] whose
        // ends lie on opposite sides of the check point's x, it flips the result when the point
        // lies below the edge's z at that x. An empty list returns false. The straddle check
        // ensures the division never sees two equal x values.
        int i, j;
        bool result = false;
        i = 0;
        j = points.Count - 1;
        while (i < points.Count)
        {
            if (points[i].x > Checkpoint.x != points[j].x > Checkpoint.x)
            {
                if (Checkpoint.z <
                    (points[j].z - points[i].z) * (Checkpoint.x - points[i].x) / (points[j].x - points[i].x) + points[i].z)
                {
                    result = !result;
                }
            }

            // Keeps j one vertex behind i, starting with the closing edge from the last point back
            // to the first.
            j = i++;
        }

        return result;
    }
    
    /// <summary>
    /// Rectangle centred on rcStartPos, rcLength along x and width along z, then rotated about its
    /// centre by dir read as Euler angles in degrees rather than as a direction. An identity
    /// rotation skips that step.
    /// </summary>
    public static bool checkInRectange_Center(Vector3 check, Vector3 rcStartPos, Vector3 dir, float rcLength, float width)
    {
        Quaternion qua = Quaternion.Euler(dir);
        Vector3 pos1 = new Vector3(rcStartPos.x - rcLength * 0.5f, rcStartPos.y, rcStartPos.z + width * 0.5f);
        Vector3 pos2 = new Vector3(rcStartPos.x - rcLength * 0.5f, rcStartPos.y, rcStartPos.z - width * 0.5f);
        Vector3 pos3 = new Vector3(rcStartPos.x + rcLength * 0.5f, rcStartPos.y, rcStartPos.z + width * 0.5f);
        Vector3 pos4 = new Vector3(rcStartPos.x + rcLength * 0.5f, rcStartPos.y, rcStartPos.z - width * 0.5f);
        Vector3 left0 = pos1;
        Vector3 left1 =  pos2;
        Vector3 right0 = pos3;
        Vector3 right1 = pos4;
        if (qua != Quaternion.identity)
        {
            left0 = qua * (pos1 - rcStartPos) + rcStartPos;
            left1 = qua * (pos2 - rcStartPos) + rcStartPos;
            right0 = qua * (pos3 - rcStartPos) + rcStartPos;
            right1 = qua * (pos4 - rcStartPos) + rcStartPos;
        }

        List<Vector3> listpos = new List<Vector3>();
        // Corners are ordered to walk around the rectangle, not across it.
        listpos.Add(left1);
        listpos.Add(left0);
        listpos.Add(right0);
        listpos.Add(right1);
        return checkPointInRect(listpos, check);
    }


    /// <summary>
    /// Compares squared horizontal distance with squared range, ignoring y and counting the edge as
    /// inside: (0,0,0) to (3,9,4) with range 5 gives 25 &lt;= 25, true.
    /// </summary>
    public static bool CheckInRange(Vector3 vSrcPos, Vector3 vTargetPos, float fRange)
    {
        return (vSrcPos.x - vTargetPos.x) * (vSrcPos.x - vTargetPos.x) +
               (vSrcPos.z - vTargetPos.z) * (vSrcPos.z - vTargetPos.z) <= fRange * fRange;
    }
    
    
    ///effectRes 资源名，反正要Instantianate,所以建议放在/RawResources/common/effect中, pos 创建位置 ros 方向，key 缓存名, active可见性
    public static void CreateEffectObj(string effectRes, Vector3 pos, Quaternion ros, string key, bool active = true)
    {
        if(string.IsNullOrEmpty(effectRes))
            return;
        
        //编辑器测试数据用的时候不创建场景;
        if (BattleLogic.BBattleTestData == true)
            return;
        
        // Loading is asynchronous. Instantiation, placement and pooling happen in the callback, so
        // GetEffectObj and DestroyEffect find nothing under this key until it has run.
        Singleton<ResourceManager>.Instance.CreateResource(effectRes,delegate(int resid, object param)
        {
            Object gameObj = Singleton<ResourceManager>.Instance.GetResource(effectRes);
            if (gameObj == null)
            {
                Debug.LogError("CreateEffectObj  null  effectname=" + effectRes);
                return;
            }

            GameObject instanceEffect = Object.Instantiate(gameObj) as GameObject;
            instanceEffect.transform.position = pos;
            instanceEffect.transform.rotation = ros;
            // The key becomes the name, which is how DestroyEffect and GetEffectObj find the
            // object later.
            instanceEffect.name = key;
            if (active == false)
                HideObj(instanceEffect);
            EffectObjList.Add(instanceEffect);
        },null,null);
    }

    /// <summary>
    /// Hides an effect for reuse by deactivating it and parking it under EffectParent, which is
    /// created on first use. It stays in EffectObjList, so GetEffectObj can hand it out again.
    /// </summary>
    public static void HideObj(GameObject obj)
    {
        if (obj != null)
        {
            obj.SetActive(false);
            if (EffectParent == null)
            {
                GameObject go = new GameObject();
                go.name = "EffectParent";
                go.SetActive(false);
                EffectParent = go.transform;
            }

            obj.transform.parent = EffectParent;
        }
    }

    /// <summary>
    /// Destroys and removes only the first pooled object with this name.
    /// </summary>
    public static void DestroyEffect(string key)
    {
        for (int i = 0; i < EffectObjList.Count; ++i)
        {
            if (EffectObjList[i] != null && EffectObjList[i].name.Equals(key))
            {
                Object.Destroy(EffectObjList[i]);
                EffectObjList.RemoveAt(i);
                break;
            }
        }
    }

    /// <summary>
    /// Returns the first inactive pooled object with this name and drops destroyed entries while
    /// scanning. Active objects are still in use and are skipped.
    /// </summary>
    public static GameObject GetEffectObj(string key)
    {
        for (int i = 0; i < EffectObjList.Count; ++i)
        {
            if (EffectObjList[i] == null)
            {
                EffectObjList.RemoveAt(i);
            }
            else if (EffectObjList[i].name.Equals(key) && EffectObjList[i].activeSelf == false)
            {
                return EffectObjList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Releases the resource named after each instance and destroys the instance, then empties the
    /// pool. Objects from CreateEffectObj release by their key, since that is their name.
    /// </summary>
    public static void RemoveAllEffect()
    {
        for (int i = 0; i < EffectObjList.Count; ++i)
        {
            if (EffectObjList[i] != null)
            {
                Singleton<ResourceManager>.Instance.ReleaseResource(EffectObjList[i].name);
                Object.Destroy(EffectObjList[i]);
            }
        }

        EffectObjList.Clear();
    }


    /// <summary>
    /// 显示挂在父节点的特效
    /// </summary>
    /// <param name="effectname"></param> 特效资源名/RawResources/common/effect
    /// <param name="parent"></param>     父节点
    /// <param name="isSpecial"></param>  是否重置渲染层级
    /// <param name="time"></param>       特效显示时间，超过后隐藏
    public static void ShowEffect(string effectname, Transform parent, bool isSpecial = false, float time = 2)
    {
        if (parent == null || string.IsNullOrEmpty(effectname))
            return;
        
        //编辑器测试数据用的时候不创建场景;
        if (BattleLogic.BBattleTestData == true)
            return;
        
        // A hidden pooled instance is reused before anything is loaded or instantiated.
        GameObject cacheobj = GetEffectObj(effectname);
        if (cacheobj != null)
        {
            // Sets the parent first, then the layer, taken from the parent or the special layer.
            // It then resets the local transform so the effect sits on the parent's origin.
            cacheobj.transform.parent = parent;
            if (isSpecial)
            {
                GlobalFunction.SetLayerRecurrence(cacheobj, LayerMask.NameToLayer("SpecialEffect"));
            }
            else
            {
                GlobalFunction.SetLayerRecurrence(cacheobj, parent);
            }

            InitializeTransform(cacheobj.transform);
            cacheobj.SetActive(true);
            // A time of 0 or less leaves the effect showing until something else hides or destroys
            // it.
            if (time > 0)
            {
                Singleton<TimerManager>.Instance.Schedule(time, delegate(Timer timer)
                {
                    // The timer is disposed from inside its own callback before the effect is
                    // hidden; the null check covers a pooled object destroyed before the timer
                    // fires.
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    if (cacheobj != null)
                    {
                        HideObj(cacheobj);
                    }
                }, true);
            }

            return;
        }

        // If the effect is not loaded yet, it loads asynchronously and records the name in
        // BattleLogic's battleResourceName; if it is loaded, it instantiates at once. Both paths
        // name the instance after the effect so it joins the pool.
        Object resource = Singleton<ResourceManager>.Instance.GetResource(effectname);
        if (resource == null)
        {
            Singleton<ResourceManager>.Instance.CreateResource(effectname,delegate(int resid, object param)
            {
                Singleton<BattleLogic>.Instance.battleResourceName.Add(effectname);
                Object gameObj = Singleton<ResourceManager>.Instance.GetResource(effectname);
                if (gameObj == null)
                {
                    Debug.LogError("ShowAddackedEffect  null  effectname=" + effectname);
                    return;
                }

                GameObject instace = Object.Instantiate(gameObj) as GameObject;
                if (isSpecial)
                {
                    GlobalFunction.SetLayerRecurrence(instace, LayerMask.NameToLayer("SpecialEffect"));
                }
                else
                {
                    GlobalFunction.SetLayerRecurrence(instace, parent);
                }

                instace.transform.parent = parent;
                instace.name = effectname;
                InitializeTransform(instace.transform);
                EffectObjList.Add(instace);
                if (time > 0)
                {
                    Singleton<TimerManager>.Instance.Schedule(time, delegate(Timer timer)
                    {
                        Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                        HideObj(instace);
                    }, true);
                }
            },null,null);
        }
        else
        {
            GameObject instace = Object.Instantiate(resource) as GameObject;
            if (isSpecial)
            {
                GlobalFunction.SetLayerRecurrence(instace, LayerMask.NameToLayer("SpecialEffect"));
            }
            else
            {
                GlobalFunction.SetLayerRecurrence(instace, parent);
            }

            instace.transform.parent = parent;
            instace.name = effectname;
            InitializeTransform(instace.transform);
            EffectObjList.Add(instace);
            if (time > 0)
            {
                Singleton<TimerManager>.Instance.Schedule(time, delegate(Timer timer)
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    HideObj(instace);
                }, true);
            }
        }
    }
    
    /// <summary>
    /// Same pooling and loading flow as the parented overload, but the effect is placed unparented
    /// at a world position.
    /// </summary>
    public static void ShowEffect(string effectname, Vector3 pos, bool isSpecial = false, float time = 2)
    {
        if (string.IsNullOrEmpty(effectname))
            return;
        
        //编辑器测试数据用的时候不创建场景;
        if (BattleLogic.BBattleTestData == true)
            return;
        
        GameObject cacheobj = GetEffectObj(effectname);
        if (cacheobj != null)
        {
            // Detaching before the reset makes InitializeTransform act in world space, so rotation
            // becomes identity and scale one before the position is set.
            cacheobj.transform.parent = null;
            InitializeTransform(cacheobj.transform);
            cacheobj.transform.position = pos;
            cacheobj.SetActive(true);
            if (time > 0)
            {
                Singleton<TimerManager>.Instance.Schedule(time, delegate(Timer timer)
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    HideObj(cacheobj);
                }, true);
            }

            return;
        }

        Object resource = Singleton<ResourceManager>.Instance.GetResource(effectname);
        if (resource == null)
        {
            Singleton<ResourceManager>.Instance.CreateResource(effectname,delegate(int resid, object param)
            {
                Singleton<BattleLogic>.Instance.battleResourceName.Add(effectname);
                Object gameObj = Singleton<ResourceManager>.Instance.GetResource(effectname);
                if (gameObj == null)
                {
                    Debug.LogError("ShowAddackedEffect  null  effectname=" + effectname);
                    return;
                }

                GameObject instace = Object.Instantiate(gameObj) as GameObject;
                if (isSpecial)
                {
                    // Without isSpecial the new instance keeps its prefab layer, since there is no
                    // parent to copy one from.
                    GlobalFunction.SetLayerRecurrence(instace, LayerMask.NameToLayer("SpecialEffect"));
                }

                instace.name = effectname;
                InitializeTransform(instace.transform);
                instace.transform.position = pos;
                EffectObjList.Add(instace);
                if (time > 0)
                {
                    Singleton<TimerManager>.Instance.Schedule(time, delegate(Timer timer)
                    {
                        Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                        HideObj(instace);
                    }, true);
                }
            },null,null);
        }
        else
        {
            GameObject instace = Object.Instantiate(resource) as GameObject;
            if (isSpecial)
            {
                GlobalFunction.SetLayerRecurrence(instace, LayerMask.NameToLayer("SpecialEffect"));
            }

            InitializeTransform(instace.transform);
            instace.transform.position = pos;
            instace.name = effectname;
            EffectObjList.Add(instace);
            if (time > 0)
            {
                Singleton<TimerManager>.Instance.Schedule(time, delegate(Timer timer)
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    HideObj(instace);
                }, true);
            }
        }
    }
}
