/*
 * Runs a battle status effect whose numbers come from buffConfig. The effect is either held by a
 * unit (carrier) or, when carrier is null, placed on the map. The constructor calls addBuffLogic,
 * which attaches visual effects and then, through addBuffState, applies stat changes and
 * subscribes GameEventMgr handlers chosen by BuffType. RemoveBuffLogic undoes both through
 * removeEffect and removeBuffState. While the buff is active, TickBuffLogic applies HP changes to
 * the carrier or to units inside a map area, and Update advances the cooldown that GetEffectOK
 * checks. State shared between methods includes attributeScale and the stack counters used by
 * changeAttribute, and unitlist, which tracks the units affected by a map buff or the heroes
 * already marked for revival.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Thrift.Collections;


/// <summary>
/// Value1, Value2 and Value3 of buffConfig mean different things for each BuffType, so read every
/// branch below together with the type it tests.
/// </summary>
public class Buff : BuffBase
{
    /// <summary>
    /// Unit that holds the buff. A null value marks a map buff and switches addEffect,
    /// setEffectParent, TickBuffLogic and RemoveBuffLogic to their map branches.
    /// </summary>
    public Unit carrier;
    /// <summary>
    /// Unit credited as the source. When set, percent HP ticks scale with its Attack instead of the
    /// carrier's, and it is passed to IncHP/DecHP. It also takes the opposite skill-cooldown change
    /// for StealSkillCD and makes the strike when a Frozen buff ends.
    /// </summary>
    public Unit addUnit;
    /// <summary>
    /// Used only by map buffs. Vector3.zero stops TickMapBuffLogic from doing anything, and
    /// setEffectParent reads this field when the loaded effect is placed, not when addEffect is
    /// called.
    /// </summary>
    public Vector3 mapPosition = Vector3.zero;
    /// <summary>
    /// Faction whose units the map-buff area searches in TickMapBuffLogic look for.
    /// </summary>
    public EFactionType factionType = EFactionType.Faction_enemy;
    /// <summary>
    /// Copies instantiated and owned by a map buff. A carrier buff goes through its buffManager and
    /// leaves these null, and removeEffect picks its branch by that null.
    /// </summary>
    private GameObject effectObj;
    private GameObject effectObj1;
    /// <summary>
    /// Extra effect from Effect_res_add. It is created for both carrier buffs and map buffs and is
    /// placed with the head point type.
    /// </summary>
    private GameObject addEffectObj;
    /// <summary>
    /// Multiplier on every flat and percent stat change in changeAttribute. It stays 1 except for
    /// HeroFate and Defence_Break, which recompute it in the constructor.
    /// </summary>
    float attributeScale = 1.0f;
    public List<Unit> buffUnitList = new List<Unit>();
    /// <summary>
    /// Cooldown between successful GetEffectOK rolls, set only for the CD-based types and
    /// FriendMissEventDamageAttack. For all other types it stays 0, so Update never advances cdTime
    /// and GetEffectOK rolls on every call.
    /// </summary>
    private float BuffCD;
    private float cdTime;

    public int buffTempInt1;
    public int buffTempInt2;
    /// <summary>
    /// Multiplier on every HP change in setAttributeHP. Another buff's HandleBurningAddEvent sets
    /// it to its own Value2; for example, 3 turns a 20 HP tick into 60.
    /// </summary>
    public int damageCrit = 1;
    /// <summary>
    /// Cleared at the start of RemoveBuffLogic, so resource callbacks that finish after removal
    /// create no effect objects that removeEffect would never destroy.
    /// </summary>
    private bool bactive = true;
    /// <summary>
    /// For a map buff, holds the units that currently have its abnormal state. For RevivalFriend,
    /// holds the heroes already marked for revival, so no hero is rolled again after a success.
    /// </summary>
    List<Unit> unitlist = new List<Unit>();
    /// <summary>
    /// Order matters here. carrier must be set before addBuffLogic, because addEffect and
    /// addBuffState branch on it. Stats are first applied there at scale 1, so HeroFate and
    /// Defence_Break must undo and reapply them at the end.
    /// </summary>
    public Buff(Unit unit, int id) : base(id)
    {
        ReInit();
        carrier = unit;
        addBuffLogic();

        // These three types roll against the carrier's ProfessionSkillPCT in GetEffectOK, and
        // Value1, converted by TIME_CHANGE, is their cooldown.
        if (BuffType == EBuffType.EBuffType_BulletInHead|| BuffType == EBuffType.EBuffType_AttackEffectCD|| BuffType == EBuffType.EBuffType_DoubleSelf)
        {
            cdTime = 0f;
            BuffCD = (float)buffConfig.Value1 * GlobalVariable.TIME_CHANGE;
        }

        // FriendMissEventDamageAttack keeps Value1 for its attack factor in HandleMissEvent, so
        // its cooldown comes from Value2.
        if (BuffType == EBuffType.EBuffType_FriendMissEventDamageAttack)
        {
            cdTime = 0f;
            BuffCD = (float)buffConfig.Value2 * GlobalVariable.TIME_CHANGE;
        }
        attributeScale = 1.0f;
        // HeroFate counts the same-faction units on the field whose ResID equals Value1 or Value2,
        // and uses that count as attributeScale. With two matching allies the scale is 2; with
        // none it is 0. This happens after addBuffLogic has run, so the attributes applied there
        // are reapplied with the new scale at the end of the constructor.
        if (BuffType ==  EBuffType.EBuffType_HeroFate)
        {
            attributeScale = 0f;
            for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
            {
                    Unit tempUnit = Singleton<BattleLogic>.Instance.battleUnitList[i];
                    if (carrier.GetFactionType() == tempUnit.GetFactionType())
                    {
                        if (tempUnit.ResID == buffConfig.Value1)
                        {
                            attributeScale++;
                        }
                    else if (tempUnit.ResID == buffConfig.Value2)
                    {
                        attributeScale++;
                    }
                }
            }
        }

        // Scales the defense change to match the first UpDefenceBreak buff on the carrier. With
        // that buff's Value1 at 30 and a defense Attribute_pct of -15, attributeScale becomes 30 /
        // 15 = 2. Without such a buff, or without a defense entry, the scale stays 1.
        if (BuffType == EBuffType.EBuffType_Defence_Break)
        {
            List<Buff> fanShangLists = carrier.buffManager.GetBuffbyType(EBuffType.EBuffType_UpDefenceBreak);
            if (fanShangLists.Count > 0)
            {
                Buff tempBuff = fanShangLists[0];
                int fanshangvalue = tempBuff.buffConfig.Value1;
                for (int i = 0; i < buffConfig.Attribute_id.Count; i++)
                {
                    if (buffConfig.Attribute_id[i] == (int)EAttID.EAID_Defense)
                    {
                        attributeScale = (fanshangvalue * 1.0f) / (Math.Abs(buffConfig.Attribute_pct[i]));
                        break;
                    }
                }
            }
        }
        // attributeScale is set back to 1 so the removal cancels exactly what addBuffLogic added;
        // the stats are then applied again at the new scale. At scale 0 the reapply adds nothing,
        // which leaves the stats fully removed. When the scale is still 1 the block is skipped,
        // because nothing would change.
        if ((BuffType == EBuffType.EBuffType_HeroFate || BuffType == EBuffType.EBuffType_Defence_Break) && attributeScale != 1.0f)
        {
            float newScale = attributeScale;
            attributeScale = 1.0f;
            changeAttribute(carrier, -1);
            attributeScale = newScale;
            changeAttribute(carrier, 1);
        }
    }

    /// <summary>
    /// Shared factor that converts config percent values (Attribute_pct) into the multipliers used
    /// by changeAttribute and setAttributeHP.
    /// </summary>
    private static float pctNum = GlobalVariable.PCT_CHANGE_1;
    /// <summary>
    /// Returns true and restarts the cooldown only when the cooldown has elapsed and a random roll
    /// passes. A failed roll leaves cdTime as it is, so the next call rolls again without waiting.
    /// </summary>
    public bool GetEffectOK()
    {

        if (cdTime >= BuffCD)
        {
            if (BuffType == EBuffType.EBuffType_BulletInHead|| BuffType == EBuffType.EBuffType_DoubleSelf|| BuffType == EBuffType.EBuffType_AttackEffectCD)
            {
                // The CD-based types roll against the carrier's ProfessionSkillPCT, and every
                // other type rolls against the config Target_rate.
                if (BattleFuncion.GetRandomPCT() <= carrier.ProfessionSkillPCT * GlobalVariable.PCT_CHANGE_100)
                {
                    cdTime = 0;
                    return true;
                }
            }
            else
            {
                if (BattleFuncion.GetRandomPCT() <= buffConfig.Target_rate * GlobalVariable.PCT_CHANGE_100)
                {
                    cdTime = 0;
                    return true;
                }

            }
        }
        return false;
    }

    /// <summary>
    /// Receives the elapsed time. cdTime grows only for buffs that have a cooldown, and it keeps
    /// growing past BuffCD until a roll in GetEffectOK passes.
    /// </summary>
    public override void Update(float time)
    {
        base.Update(time);
        if (BuffCD > 0)
        {
            cdTime += time;
        }
    }
    /// <summary>
    /// Runs only for a map buff that has a position and an effect that has finished loading; until
    /// the async load in addEffect completes, effectObj is null and ticks do nothing. It first
    /// applies HP changes to units inside the configured shape, then updates which units carry the
    /// abnormal state.
    /// </summary>
    public void TickMapBuffLogic()
    {
        if (carrier!=null || mapPosition == Vector3.zero)
        {
            return;
        }
        Vector3 center = mapPosition;
        Vector3 dir;
        if (effectObj != null)
        {
            // The direction is the effect object's forward vector.
            dir = effectObj.transform.forward;
        }
        else
        {
            return;
        }

        // For Rect, both range parameters are converted with METRE_CHANGE. For Sector, only
        // Range_parameter2 is converted and Range_parameter1 is passed unchanged. A range type
        // with no case applies no HP change, but the abnormal-state update below still runs.
        switch ((EBufferRangeType)buffConfig.Buffer_range_type)
        {
            case EBufferRangeType.EBRT_Single:
                // carrier is always null here, because of the early return above, so no HP changes.
                setAttributeHP(carrier);
                break;
            case EBufferRangeType.EBRT_Round:
                setAttributeHP(Singleton<BattleLogic>.Instance.GetFactionUnitInRound(center, buffConfig.Range_parameter2 * GlobalVariable.METRE_CHANGE, factionType));
                break;
            case EBufferRangeType.EBRT_Rect:
                setAttributeHP(Singleton<BattleLogic>.Instance.GetFactionUnitInRectange_Center(factionType, center, dir, buffConfig.Range_parameter1 * GlobalVariable.METRE_CHANGE, buffConfig.Range_parameter2 * GlobalVariable.METRE_CHANGE));
                break;
            case EBufferRangeType.EBRT_Sector:
                dir = effectObj.transform.forward;
                setAttributeHP(Singleton<BattleLogic>.Instance.GetFactionUnitInInSector(factionType, center, dir, buffConfig.Range_parameter1, buffConfig.Range_parameter2 * GlobalVariable.METRE_CHANGE));
                break;

        }


        // Abnormal-state membership is always decided by a circle of radius Range_parameter2
        // around mapPosition, whatever range type the HP change above used.
        List<Unit> aListUnit = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(mapPosition, buffConfig.Range_parameter2 * GlobalVariable.METRE_CHANGE, factionType);

        // Units that entered the circle since the last tick get the abnormal state once; the
        // unitlist check keeps it from being set twice.
        for (int i = 0; i < aListUnit.Count; ++i)
        {
            Unit unit = aListUnit[i];
            if (unitlist.Contains(unit))
            {
                continue;
            }
            unitlist.Add(unit);
            unit.SetAbnormalState(this);
        }


        // Units that have left the circle lose the abnormal state and are dropped from unitlist.
        for (int i = 0; i < unitlist.Count; ++i)
        {
            Unit unit = unitlist[i];
            if (aListUnit.Contains(unit))
            {
                continue;
            }
            unitlist.Remove(unit);
            unit.RemoveAbnormalState(this);
        }
    }
    //如果此效果是可以持续的
    public override void TickBuffLogic()
    {
        // A carrier buff only changes its carrier's HP on each tick and never runs the map logic.
        if (carrier != null)
        {
            setAttributeHP(carrier);
            return;
        }
        TickMapBuffLogic();
    }
    //如果是攻击类特效
    public void AttackEffectLogic(Unit targer)
    {
        // Called with the unit being attacked. For AttackEffect buffs, it may give that target the
        // buff with ID Value1, after an optional limit check and a roll that must fall strictly
        // below Target_rate. Other buff types ignore the call.
        if (BuffType == EBuffType.EBuffType_AttackEffect)
        {
            // A Limit_id of 0 skips the limit check.
            if (buffConfig.Limit_id != 0)
            {
                if (!limitCheck(buffConfig.Limit_id, targer))
                {
                    return;
                }
            }
            if (BattleFuncion.GetRandomPCT() < buffConfig.Target_rate * GlobalVariable.PCT_CHANGE_100)
            {
                targer.buffManager.AddBuff(buffConfig.Value1, null);
            }

        }
       
    }
    /// <summary>
    /// Builds a HandleTarget from the carrier, adding the given unit as its only target when one is
    /// passed, and lets LimitMethods decide the result for limitID.
    /// </summary>
    bool limitCheck(int limitID, Unit unit)
    {
        LimitFuncContext context = LimitFuncContext.Create();
        HandleTarget tagets;
        if (unit != null)
        {
            List<Unit> list = new List<Unit>();
            list.Add(unit);
            tagets = new HandleTarget(carrier, list);
        }
        else
        {
            tagets = new HandleTarget(carrier);
        }
        return LimitMethods.HandleLimitExec(tagets, limitID, context);
    }
    /// <summary>
    /// Applies the single-unit overload to each unit in the list; an empty list changes nothing.
    /// </summary>
    void setAttributeHP(List<Unit> list)
    {
        for (int i = 0; i < list.Count; i++)
        {
            setAttributeHP(list[i]);
        }

    }

    /// <summary>
    /// Only EAID_HP entries change HP. Each entry has a flat part (Attribute) and a percent part
    /// (Attribute_pct), both multiplied by damageCrit; positive values heal and negative ones go to
    /// DecHP. A null unit does nothing, and map buffs with Single range rely on that.
    /// </summary>
    void setAttributeHP(Unit unit)
    {
        if (unit == null)
        {
            return;
        }
        //如果数值 增益代表加血 如果-代表 减血
        for (int i = 0; i < buffConfig.Attribute_id.Count; i++)
        {
            EAttID eType = (EAttID)buffConfig.Attribute_id[i];
            if (eType == EAttID.EAID_HP)
            {
                // With no source unit, the percent part scales with the carrier's Attack. With no
                // carrier either (a map buff), it scales with the target's own MaxHP.
                if (addUnit == null)
                {
                    if (buffConfig.Attribute[i] > 0)
                        unit.IncHP(buffConfig.Attribute[i] * damageCrit, false);
                    else if (buffConfig.Attribute[i] < 0)
                        unit.DecHP(buffConfig.Attribute[i] * damageCrit, false, null, 0, addUnit, true, EHeroHeadTextLevel.HP);
                    if (carrier != null)
                    {
                        // 数值 增益代表加血, 比例 增益代表加血
                        int hp = (int)(carrier.Attack * (buffConfig.Attribute_pct[i]) * pctNum * damageCrit);
                        if (buffConfig.Attribute_pct[i] > 0)
                            unit.IncHP(hp, false, addUnit);
                        else if (buffConfig.Attribute_pct[i] < 0)
                            unit.DecHP(hp, false, null, 0, addUnit, true, EHeroHeadTextLevel.HP);
                    }
                    else
                    {   // 数值 增益代表加血, 持续伤害 减少血量
                        if (buffConfig.Attribute_pct[i] > 0)
                            unit.IncHP((int)(unit.MaxHP * (buffConfig.Attribute_pct[i] * pctNum * damageCrit)), false);
                        else if (buffConfig.Attribute_pct[i] < 0)
                            unit.DecHP((int)(unit.MaxHP * (buffConfig.Attribute_pct[i] * pctNum * damageCrit)), false, null, 0, addUnit, true, EHeroHeadTextLevel.HP);
                    }
                }
                else
                {
                    // With a source unit, the flat part works the same way. The percent part
                    // always scales with the source's Attack, and the source is credited on both
                    // the heal and the damage.
                    if (buffConfig.Attribute[i] > 0)
                        unit.IncHP(buffConfig.Attribute[i] * damageCrit, false);
                    else if (buffConfig.Attribute[i] < 0)
                        unit.DecHP(buffConfig.Attribute[i] * damageCrit, false, null, 0, addUnit, true, EHeroHeadTextLevel.HP);

                    // 数值 增益代表加血, 比例 增益代表加血
                    int hp = (int)(addUnit.Attack * (buffConfig.Attribute_pct[i]) * pctNum * damageCrit);
                    if (buffConfig.Attribute_pct[i] > 0)
                        unit.IncHP(hp, false, addUnit);
                    else if (buffConfig.Attribute_pct[i] < 0)
                        unit.DecHP(hp, false, null, 0, addUnit, true, EHeroHeadTextLevel.HP);

                }

            }
            continue;
        }
        // StealSkillCD shifts active-skill cooldowns. The target's cooldown changes by Value1
        // converted by TIME_CHANGE, and the source's changes by the same amount with the opposite
        // sign. Math.Abs makes the sign of Value1 irrelevant.
        if (BuffType == EBuffType.EBuffType_StealSkillCD)
        {
            float skillcd = Math.Abs(buffConfig.Value1 * GlobalVariable.TIME_CHANGE);
            unit.skillBagManger.ChangeActiveSkillCD(skillcd);
            if (addUnit != null) {
                addUnit.skillBagManger.ChangeActiveSkillCD((-skillcd));
            }
        }
    }
    /// <summary>
    /// Applies stat changes to the carrier and subscribes the handler that matches BuffType; map
    /// buffs (null carrier) skip all of it. Each subscription here has a matching UnRegisterEvent
    /// with the same handler in removeBuffState. A new type must keep that pairing, or its handler
    /// stays subscribed after removal.
    /// </summary>
    void addBuffState()
    {
        if (carrier != null)
        {
            // EventCritAddAttribute applies its stats only on each crit in HandleBuffEvent, and
            // PoisoningEndBigEffect uses its attribute entries as HP changes, so neither gets the
            // stats here.
            if (BuffType != EBuffType.EBuffType_EventCritAddAttribute && BuffType != EBuffType.EBuffType_PoisoningEndBigEffect)
            {
                changeAttribute(carrier, 1);
            }
           

            carrier.SetAbnormalState(this);
            if (BuffType == EBuffType.EBuffType_DieEventSummonUnit|| BuffType == EBuffType.EBuffType_FriendDieMakeWenYI || BuffType == EBuffType.EbuffType_DieEventAddBuff )
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);
            }
            else if (BuffType == EBuffType.EBuffType_EventCritAddAttribute)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_Crit, HandleBuffEvent);
            }
            else if (BuffType == EBuffType.EBuffType_DieEventAddFirendHP || BuffType == EBuffType.EBuffType_DieEventAddSelfHP || BuffType == EBuffType.EBuffType_DieEventAddFirendHPbyAttack)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);
            }
            else if (BuffType == EBuffType.EBuffType_DieEventSummonBomb|| BuffType == EBuffType.EBuffType_RevivalFriend || BuffType == EBuffType.EBuffType_EnemeyDieAddHP)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);
            }
            else if (BuffType == EBuffType.EBuffType_PoisoningEndBigEffect)
            {
                // Value1 selects which buff type's end event to listen for; any other value
                // subscribes to nothing.
                if (buffConfig.Value1 == (int)EBuffType.EBuffType_Poisoning)
                {
                    Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_unit_buffend_Poisoning, HandleBuffEvent);
                }
                else if (buffConfig.Value1 == (int)EBuffType.EBuffType_Frozen)
                {
                    Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_unit_buffend_Frozen, HandleBuffEvent);
                }
            }
            else if (BuffType == EBuffType.EBuffType_ChangeBuffTime)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_buff_add, HandleBuffAddEvent);
            }
            else if (BuffType == EBuffType.EBuffType_ModelScaleChange)
            {
                // Scales uniformly from the current x scale by Value1 tenths. For example, Value1
                // 15 turns scale 1 into 1.5, and removeBuffState divides by the same 1.5 to return
                // to 1.
                float scale = carrier.RootTrans.localScale.x;
                float toScale = scale * buffConfig.Value1 * 0.1f;
                carrier.RootTrans.localScale = new Vector3(toScale, toScale, toScale);
            }
            else if (BuffType == EBuffType.EBuffType_HaloBuff)
            {
                // Gives the buff with ID Value2, with the carrier as source, to every instantiated
                // unit chosen by Value1: 0 means the carrier's faction, 1 means other factions,
                // and any other value means all units. The carrier itself is included unless
                // Value1 is 1. Units instantiated later are covered by HandleAddUnitOK with the
                // same rule.
                if (carrier != null)
                {
                    for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
                    {
                        Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[i];
                        if (buffConfig.Value1 == 0)
                        {
                            if (carrier.GetFactionType() != unit.GetFactionType())
                            {
                                continue;
                            }

                        }
                        else if (buffConfig.Value1 == 1)
                        {
                            if (carrier.GetFactionType() == unit.GetFactionType())
                            {
                                continue;
                            }
                        }
                        if (unit.isInstanceOk)
                            unit.buffManager.AddBuff(buffConfig.Value2, carrier);
                    }
                    Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_Instance_Unit, HandleAddUnitOK);
                }

            }
            else if (BuffType == EBuffType.EBuffType_AllFriendDieBuff)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);

            }
            else if (BuffType == EBuffType.EBuffType_BuffDamageAdd)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_unit_BuffType_Burning_add, HandleBurningAddEvent);
            }
            else if (BuffType == EBuffType.EBuffType_FriendMissEventDamageAttack || BuffType == EBuffType.EBuffType_FriendMissEventDoubleSelf)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_miss, HandleMissEvent);
            }
            else if(BuffType == EBuffType.EBuffType_PlaySkillAddBuff)
            {
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_playSkill, HandlePlaySkillAddBuff);
            }

        }
    }

    /// <summary>
    /// When any unit of the carrier's faction, the carrier included, casts an active skill, every
    /// unit of that faction not in State_SeekTargetOff gets the buff with ID Value1. Other
    /// factions, non-active casts and units with no current skill are ignored.
    /// </summary>
    public void HandlePlaySkillAddBuff(System.Object obj)
    {
        if (obj == null) return;
        Unit unit = (Unit)obj;
        if (unit.GetFactionType()==this.carrier.GetFactionType() && unit.currentSkill != null && unit.currentSkill.CastType == ECastType.ECast_Active)
        {
            for(int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
            {
                if (Singleton<BattleLogic>.Instance.battleUnitList[i].GetFactionType() == carrier.GetFactionType() && !Singleton<BattleLogic>.Instance.battleUnitList[i].State_SeekTargetOff)
                {
                    Singleton<BattleLogic>.Instance.battleUnitList[i].buffManager.AddBuff(buffConfig.Value1, null);
                }
            }
        }
    }

    /// <summary>
    /// Receives the unit whose attack missed.
    /// </summary>
    public void HandleMissEvent(System.Object obj)
    {
        if (obj == null) return;
        if (BuffType == EBuffType.EBuffType_FriendMissEventDamageAttack)
        {
            Unit unit = (Unit)obj;
            if (unit.GetFactionType() == carrier.GetFactionType())
            {
                if (GetEffectOK())
                {
                    // The carrier strikes the unit that was missed, with AddAttack raised by
                    // Attack × (Value1 × PCT_CHANGE_1 − 1) for that single damage call. The same
                    // amount is subtracted straight after, so AddAttack returns to its earlier
                    // value.
                    if (unit.AttackMissUnit != null)
                    {
                        int tempAttack = (int)(carrier.Attack * (buffConfig.Value1 * GlobalVariable.PCT_CHANGE_1 - 1.0f));
                        carrier.AddAttack += tempAttack;
                        BattleFuncion.CalculationDamageAndShow(carrier, unit.AttackMissUnit, false, false, buffConfig.Value3, (int)(EDamageType.ETDType_Skill));
                        carrier.AddAttack -= tempAttack;
                    }

                }
            }
        }
        else if (BuffType == EBuffType.EBuffType_FriendMissEventDoubleSelf)
        {
            if (((Unit)obj).GetFactionType() != carrier.GetFactionType())
            {
                return;
            }
            // Counts units with ResID Value1 in the carrier's faction. A copy is summoned only
            // while that count is below Value2 plus the Value1 of the first
            // FriendMissEventDoubleSelfAddNum buff. With Value2 at 2 and an add-num of 1, summons
            // stop once 3 such units exist.
            int num = 0;
            for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
            {
                if (Singleton<BattleLogic>.Instance.battleUnitList[i].ResID == buffConfig.Value1 && Singleton<BattleLogic>.Instance.battleUnitList[i].GetFactionType() == carrier.GetFactionType() )
                {
                    num++;
                }
            }

            List<Buff> addNumBuffs = carrier.buffManager.GetBuffbyType(EBuffType.EBuffType_FriendMissEventDoubleSelfAddNum);
            int addNum = 0;
            if (addNumBuffs.Count > 0)
            {
                addNum = addNumBuffs[0].buffConfig.Value1;
            }

            if (num >= (buffConfig.Value2 + addNum))
            {
                return;
            }
            // Value3, converted to int and scaled by TIME_CHANGE, is passed as the summon's time.
            Singleton<BattleLogic>.Instance.AddSummonDoubleSelf(carrier, buffConfig.Value1, Convert.ToInt32(buffConfig.Value3) * GlobalVariable.TIME_CHANGE);
     
        }


    }

    /// <summary>
    /// When a buff of type Value1 is added to a unit of another faction, sets that buff's
    /// damageCrit to Value2, so its HP ticks are multiplied. A Value2 of 0 or less logs an error
    /// and leaves the buff unchanged. Added buffs with no carrier are skipped.
    /// </summary>
    void HandleBurningAddEvent(System.Object obj)
    {
        Buff addedBuff = (Buff)obj;
        if ((int)addedBuff.BuffType == buffConfig.Value1)
        {
            if (addedBuff.carrier != null)
            {
                if (addedBuff.carrier.GetFactionType() != carrier.GetFactionType())
                {
                    if (buffConfig.Value2<=0)
                    {
                        Debug.LogError("buffid =" + BuffID + " Value2 error ");
                        return;
                    }
                    addedBuff.damageCrit = buffConfig.Value2;
                }
            }
        }
    }

    /// <summary>
    /// Extends a halo to units instantiated after it started, using the same Value1 faction rule as
    /// the first pass in addBuffState.
    /// </summary>
    void HandleAddUnitOK(System.Object obj)
    {
        Unit unit = (Unit)obj;
        if (buffConfig.Value1 == 0)
        {
            if (carrier.GetFactionType() != unit.GetFactionType())
            {
                return;
            }
        }
        else if (buffConfig.Value1 == 1)
        {
            if (carrier.GetFactionType() == unit.GetFactionType())
            {
                return;
            }
        }
        unit.buffManager.AddBuff(buffConfig.Value2, carrier);
    }

    /// <summary>
    /// Shortens a newly added buff of the type given in Value3. Value1 0 targets buffs on the
    /// carrier's faction, Value1 1 targets other factions, and any other Value1 changes nothing. A
    /// Value3 that is not an integer makes int.Parse throw a FormatException.
    /// </summary>
    void HandleBuffAddEvent(System.Object obj)
    {
        Buff addedBuff = (Buff)obj;
        if (BuffType == EBuffType.EBuffType_ChangeBuffTime)
        {
            // Value3 holds the target buff type as a string. The reduction is in config units
            // scaled by TIME_CHANGE.
            if ((int)addedBuff.BuffType == int.Parse(buffConfig.Value3))
            {
                if (buffConfig.Value1 == 0)
                {
                    if (addedBuff.carrier.GetFactionType() == carrier.GetFactionType())
                    {
                        addedBuff.currentBuffTime -= buffConfig.Value2 * GlobalVariable.TIME_CHANGE;
                    }
                }
                else if (buffConfig.Value1 == 1 )
                {
                    if (addedBuff.carrier.GetFactionType() != carrier.GetFactionType())
                    {
                        addedBuff.currentBuffTime -= buffConfig.Value2 * GlobalVariable.TIME_CHANGE;
                    }
                }
            }
        }


    }
    /// <summary>
    /// Receives the unit that died and runs the branch for this BuffType. Value1 often filters by
    /// faction, with 0 meaning the carrier's faction, 1 another faction and 2 any. DieEventAddBuff
    /// uses 1 and 2 the other way round.
    /// </summary>
    void HandleDieEvent(System.Object obj)
    {
        Unit unit = (Unit)obj;
        if (unit==null)
        {
            return;
        }
        // Summons one unit of ID Value2 for the carrier at the dead unit's position. Deaths of
        // summoned units are ignored, which keeps one summon's death from triggering another.
        if (BuffType == EBuffType.EBuffType_DieEventSummonUnit)
        {
            if (unit.isSummonUnit)
            {
                return;
            }
            if (buffConfig.Value1 == 0)
            {
                if (unit.GetFactionType() == carrier.GetFactionType())
                {
                    Singleton<BattleLogic>.Instance.AddSummonUnit(carrier, 1, buffConfig.Value2, unit.Position);
                }
            }
            else if (buffConfig.Value1 == 1)
            {
                if (unit.GetFactionType() != carrier.GetFactionType())
                {
                    Singleton<BattleLogic>.Instance.AddSummonUnit(carrier, 1, buffConfig.Value2, unit.Position);
                }
            }
            else if (buffConfig.Value1 == 2)
            {
                Singleton<BattleLogic>.Instance.AddSummonUnit(carrier, 1, buffConfig.Value2, unit.Position);
            }
            else
            {
                Debug.LogError("buff value1 配置错误 id=" + BuffID);
            }
        }
        else if (BuffType == EBuffType.EBuffType_DieEventAddFirendHP || BuffType == EBuffType.EBuffType_DieEventAddFirendHPbyAttack)
        {
            if (unit.isSummonUnit)
            {
                return;
            }
            if (buffConfig.Value1 == 0)
            {
                if (unit.GetFactionType() != carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 1)
            {
                if (unit.GetFactionType() == carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 2)
            {

            }
            else
            {
                Debug.LogError("buff value1 配置错误 id=" + BuffID);
            }
            // Heals the lowest-HP unit of the carrier's faction, by Value2 × PCT_CHANGE_1 of
            // either the carrier's Attack or that unit's own MaxHP, depending on the type.
            Unit targetUnit = Singleton<BattleLogic>.Instance.GetMinHpUnit(carrier.GetFactionType());
            if (BuffType == EBuffType.EBuffType_DieEventAddFirendHPbyAttack)
            {
                targetUnit.IncHP((int)(carrier.Attack * buffConfig.Value2 * GlobalVariable.PCT_CHANGE_1), false, carrier);
            }
            else
            {
                targetUnit.IncHP((int)(targetUnit.MaxHP * buffConfig.Value2 * GlobalVariable.PCT_CHANGE_1), false, carrier);
            }


        }
        else if (BuffType == EBuffType.EBuffType_DieEventAddSelfHP)
        {
            // Heals the carrier by Value2 × PCT_CHANGE_1 of its MaxHP for each qualifying death of
            // a unit that is not a summon.
            if (unit.isSummonUnit)
            {
                return;
            }
            if (buffConfig.Value1 == 0)
            {
                if (unit.GetFactionType() != carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 1)
            {
                if (unit.GetFactionType() == carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 2)
            {

            }
            else
            {
                Debug.LogError("buff value1 配置错误 id=" + BuffID);
            }
            carrier.IncHP((int)(carrier.MaxHP * buffConfig.Value2 * GlobalVariable.PCT_CHANGE_1), false, carrier);
        }
        else if (BuffType == EBuffType.EBuffType_DieEventSummonBomb)
        {
            if (unit.isSummonUnit)
            {
                return;
            }
            // Only deaths in another faction trigger the blast. Every unit of the dead unit's
            // faction within Value1 (converted by METRE_CHANGE) of its position takes the
            // carrier's Attack × PCT_CHANGE_1 × Value2 as damage, and effect Value3 is shown
            // there.
            if (unit.GetFactionType() != carrier.GetFactionType())
            {

                List<Unit> list = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(unit.Position, buffConfig.Value1 * GlobalVariable.METRE_CHANGE, unit.GetFactionType());
                for (int i = 0; i < list.Count; i++)
                {
                    // Burning targets take triple damage. The multiplier is applied after the int
                    // cast, so a base of 100.7 becomes 100 and then 300.
                    int damageMultiplier = 1;
                    if (list[i].buffManager.GetBuffbyType(EBuffType.EBuffType_Burning).Count>0)
                    {
                        damageMultiplier = 3;
                    }
                    list[i].DecHP((int)(carrier.Attack*GlobalVariable.PCT_CHANGE_1* buffConfig.Value2)*damageMultiplier, false,null,0,carrier);
                }
                BattleFuncion.ShowEffect(buffConfig.Value3, unit.Position, false, 2.0f);
            }

        }
        else if (BuffType==EBuffType.EBuffType_AllFriendDieBuff)
        {
            // When a unit of the carrier's faction dies and no other living hero of that faction
            // remains, the carrier gets the buff with ID Value1 and this buff removes itself by
            // ID.
            if (unit.GetFactionType() == carrier.GetFactionType())
            {
                bool otherHeroAlive = false;
                for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
                {
                    Unit tempUit = Singleton<BattleLogic>.Instance.battleUnitList[i];
                    if (tempUit != carrier)
                    {
                        if (tempUit.GetFactionType() == carrier.GetFactionType() && (int)EUnitType.Hero == (int)tempUit.UnitType && (!tempUit.isDeath()))
                        {
                            otherHeroAlive = true;
                            break;
                        }
                    }
                }
                if (!otherHeroAlive)
                {
                   carrier.buffManager.AddBuff(buffConfig.Value1,null);
                    carrier.buffManager.RemoveBuff(this.BuffID);
                }
            }
        }
        else if (BuffType==EBuffType.EBuffType_FriendDieMakeWenYI)
        {
            // When a hero of the carrier's faction dies, the first unit of the opposite faction
            // within 10 of the carrier that lacks buff Value1 gets it, with the carrier as source.
            // The opposite faction is enemy for a hero carrier and hero otherwise. Only one unit
            // is affected per death, and the ID is also stored in BattleLogic.WenYiBuffID.
            if (unit.GetFactionType()==carrier.GetFactionType()  && (int)EUnitType.Hero== (int)unit.UnitType)
            {
                List<Unit> nearbyFoes = null;
                if (carrier.GetFactionType() == EFactionType.Faction_hero)
                {
                    nearbyFoes =  Singleton<BattleLogic>.Instance.GetFactionUnitInRound(carrier.Position, 10f, EFactionType.Faction_enemy);
                }
                else
                {
                    nearbyFoes = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(carrier.Position, 10f, EFactionType.Faction_hero);
                }
                for (int i = 0; i < nearbyFoes.Count; i++)
                {
                    Unit yiGuai = nearbyFoes[i];
                    if (!yiGuai.buffManager.BHaveBuffByID(buffConfig.Value1))
                    {
                        Singleton<BattleLogic>.Instance.WenYiBuffID = buffConfig.Value1;
                        yiGuai.buffManager.AddBuff(buffConfig.Value1,carrier);
                        break;
                    }
                }
            }
        }
        else if (BuffType == EBuffType.EBuffType_RevivalFriend)
        {
            // Each other hero of the carrier's faction gets a revival roll on each of its deaths
            // until one passes. GetRandom(0, 10000) is compared with Value1, and a hero marked
            // with BRevival is remembered in unitlist.
            if (unit.GetFactionType() == carrier.GetFactionType() && unit!=carrier && (int)EUnitType.Hero == (int)unit.UnitType && !unitlist.Contains(unit))
            {
                if (BattleFuncion.GetRandom(0, 10000) <= (buffConfig.Value1))
                {
                    unitlist.Add(unit);
                    unit.BRevival = true;
                }
            }
        }
        else if (BuffType == EBuffType.EBuffType_EnemeyDieAddHP)
        {
            // Unlike AttackEffectLogic, this limit check runs even when Limit_id is 0, with the
            // dead unit as target. If it passes, the carrier heals Value1 × PCT_CHANGE_1 of its
            // MaxHP.
            if (!limitCheck(buffConfig.Limit_id, unit))
            {
                return;
            }
            carrier.IncHP((int)(carrier.MaxHP * (GlobalVariable.PCT_CHANGE_1 * buffConfig.Value1)), false, carrier);
        }
        else if (BuffType == EBuffType.EbuffType_DieEventAddBuff)
        {
            // Here Value1 1 counts only deaths in other factions, 2 only deaths in the carrier's
            // faction, and any other value every death. Each qualifying death adds the buff with
            // ID Value2 to the carrier.
            if (buffConfig.Value1 == 1)
            {
                if (unit.GetFactionType() == carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 2)
            {
                if (unit.GetFactionType() != carrier.GetFactionType())
                {
                    return;
                }
            }
            carrier.buffManager.AddBuff(buffConfig.Value2, null);
        }
    }
    /// <summary>
    /// Shared handler for the crit event and the buff-end events; in every case the event object is
    /// a unit.
    /// </summary>
    void HandleBuffEvent(System.Object obj)
    {
        Unit unit = (Unit)obj;
        if (unit == null)
        {
            return;
        }
        if (BuffType == EBuffType.EBuffType_EventCritAddAttribute)
        {
            // Value1 0 counts crits by the carrier's allies but not by the carrier, 1 counts crits
            // by other factions, and 2 counts every crit.
            if (buffConfig.Value1 == 0)
            {
                if (unit == carrier)
                {
                    return;
                }
                if (unit.GetFactionType() != carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 1)
            {
                if (unit.GetFactionType() == carrier.GetFactionType())
                {
                    return;
                }
            }
            else if (buffConfig.Value1 == 2)
            {

            }
            else
            {
                Debug.LogError("buff value1 配置错误 id=" + BuffID);
            }
            // AddAttrbutePCT grows by the config percent on each stack, so crit stacks stop once
            // the running total reaches Value2. Each event-added stack is removed again on
            // removal.
            if (AddAttrbutePCT<buffConfig.Value2)
            {
                changeAttribute(carrier, 1);
                critStackCount++;
            }
        }
        else if (BuffType == EBuffType.EBuffType_PoisoningEndBigEffect)
        { 
            // For a unit of another faction whose tracked buff just ended, schedules a 0.5 timer.
            // The timer applies this buff's HP entries to that unit and shows effect Value3 at its
            // body point. It disposes of itself on its first tick, so it does not repeat.
            if(unit.GetFactionType() != carrier.GetFactionType())
            {
                Singleton<TimerManager>.Instance.Schedule(0.5f, (timer) =>
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    setAttributeHP(unit);
                    BattleFuncion.ShowEffect(buffConfig.Value3, unit.BodyPoint, true, 3.0f);

                }, true);
            }
        }
    }
  

    /// <summary>
    /// Undoes addBuffState. It removes the stats added at once, then each crit stack one by one
    /// until critStackCount reaches 0. It then clears the abnormal state and unsubscribes the
    /// handler registered for this type.
    /// </summary>
    void removeBuffState()
    {
        if (carrier != null)
        {
            if (BuffType != EBuffType.EBuffType_EventCritAddAttribute && BuffType != EBuffType.EBuffType_PoisoningEndBigEffect)
            {
                changeAttribute(carrier, -1);
            }
            for (; critStackCount > 0; critStackCount--)
            {
                changeAttribute(carrier, -1);
            }
           
            carrier.RemoveAbnormalState(this);
        }
       

        // When Frozen ends, the source strikes the carrier. The source's Attack is temporarily raised
        // to Value1 percent for that strike.
        if (BuffType == EBuffType.EBuffType_Frozen && buffConfig.Value1 > 0 && addUnit!=null)
        {
            int tempValue = (int)(addUnit.Attack * (buffConfig.Value1 * GlobalVariable.PCT_CHANGE_1 - 1.0f));
            addUnit.AddAttack += tempValue;
            BattleFuncion.CalculationDamageAndShow(addUnit, carrier, true, false, buffConfig.Value3, (int)(EDamageType.ETDType_Skill));
            addUnit.AddAttack -= tempValue;
        }
        if (BuffType == EBuffType.EBuffType_ModelScaleChange)
        {
            if (carrier != null)
            {
                float scale = carrier.RootTrans.localScale.x;
                float toScale = scale / (buffConfig.Value1 * 0.1f);
                carrier.RootTrans.localScale = new Vector3(toScale, toScale, toScale);
            }
        }
        if (BuffType == EBuffType.EBuffType_DieEventSummonUnit || BuffType == EBuffType.EBuffType_FriendDieMakeWenYI|| BuffType == EBuffType.EbuffType_DieEventAddBuff)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);
        }
        else if (BuffType == EBuffType.EBuffType_EventCritAddAttribute)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_Crit, HandleBuffEvent);
        }
        else if (BuffType == EBuffType.EBuffType_DieEventAddFirendHP || BuffType == EBuffType.EBuffType_DieEventAddSelfHP || BuffType == EBuffType.EBuffType_DieEventAddFirendHPbyAttack)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);
        }
        else if (BuffType == EBuffType.EBuffType_DieEventSummonBomb || BuffType == EBuffType.EBuffType_RevivalFriend|| BuffType == EBuffType.EBuffType_EnemeyDieAddHP)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);
        }
        else if (BuffType == EBuffType.EBuffType_PoisoningEndBigEffect)
        {
            if (buffConfig.Value1 == (int)EBuffType.EBuffType_Poisoning)
            {
                Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_unit_buffend_Poisoning, HandleBuffEvent);
            }
            else if (buffConfig.Value1 == (int)EBuffType.EBuffType_Frozen)
            {
                Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_unit_buffend_Frozen, HandleBuffEvent);
            }
        }
        else if (BuffType == EBuffType.EBuffType_ChangeBuffTime)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_buff_add, HandleBuffAddEvent);
        }
        else if (BuffType == EBuffType.EBuffType_HaloBuff)
        {
            if (carrier != null)
            {
                Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_Instance_Unit, HandleAddUnitOK);
            }
        }
        else if (BuffType == EBuffType.EBuffType_AllFriendDieBuff)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, HandleDieEvent);

        }
        else if (BuffType == EBuffType.EBuffType_BuffDamageAdd)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_unit_BuffType_Burning_add, HandleBurningAddEvent);
        }
        else if (BuffType == EBuffType.EBuffType_FriendMissEventDamageAttack || BuffType == EBuffType.EBuffType_FriendMissEventDoubleSelf)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_miss, HandleMissEvent);
        }
        else if (BuffType == EBuffType.EBuffType_PlaySkillAddBuff)
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_playSkill, HandlePlaySkillAddBuff);
        }
    }
    //添加特效
    public override void addBuffLogic()
    {
        // Effects are requested before state is applied. For map buffs the load is asynchronous,
        // so effectObj may still be null during the first ticks.
        addEffect();
        addBuffState();
    }
    //移除Buff 时候的一些逻辑
    public override void RemoveBuffLogic()
    {
        // bactive is cleared first, so an effect load still pending does not instantiate after
        // removeEffect has run.
        bactive = false;
        removeEffect();
        removeBuffState();
        // A carrier buff removes itself from the carrier's manager. A map buff removes itself from
        // the battle's map manager, clears its abnormal state from every tracked unit still alive,
        // and then forgets them all.
        if (carrier != null)
        {
            carrier.buffManager.RemoveBuff(this);
        }
        else
        {
            Singleton<BattleLogic>.Instance.mapBuffManager.RemoveBuff(this);
            for (int i = 0; i < unitlist.Count; ++i)
            {
                Unit unit = unitlist[i];
                if (!unit.isDeath())
                {
                    unit.RemoveAbnormalState(this);
                }
            }
            unitlist.Clear();
        }
    }

    /// <summary>
    /// Destroys and releases the copies owned by a map buff. For a carrier buff, where those fields
    /// are null, it asks the carrier's manager to remove the effects added at both point types.
    /// </summary>
    void removeEffect()
    {
        if (effectObj != null)
        {
            Singleton<ResourceManager>.Instance.ReleaseResource(buffConfig.Effect_res);
            UnityEngine.Object.Destroy(effectObj);
            effectObj = null;
        }
        else if (carrier != null)
        {
            carrier.buffManager.RemoveBuffEffect(buffConfig.Effect_res, (EBufferPointType)buffConfig.Effect_point_type1);
        }

        if (effectObj1 != null)
        {
            Singleton<ResourceManager>.Instance.ReleaseResource(buffConfig.Effect_res);
            UnityEngine.Object.Destroy(effectObj1);
            effectObj1 = null;
        }
        else if (carrier != null)
        {
            carrier.buffManager.RemoveBuffEffect(buffConfig.Effect_res, (EBufferPointType)buffConfig.Effect_point_type2);
        }

        if (addEffectObj != null)
        {
            UnityEngine.Object.Destroy(addEffectObj);
            addEffectObj = null;

            Singleton<ResourceManager>.Instance.ReleaseResource(buffConfig.Effect_res_add);
        }
    }

    /// <summary>
    /// Running total of Attribute_pct across every changeAttribute call, read by the crit-stack cap
    /// in HandleBuffEvent.
    /// </summary>
    int AddAttrbutePCT = 0;
    /// <summary>
    /// Number of stacks HandleBuffEvent added on crits, which removeBuffState undoes one by one.
    /// </summary>
    int critStackCount = 0;
    //改属性
    void changeAttribute(Unit unit, int plusMinus)
    {
        for (int i = 0; i < buffConfig.Attribute_id.Count; i++)
        {
            // 百分比改变属性值
            AddAttrbutePCT += buffConfig.Attribute_pct[i];
            switch ((EAttID)buffConfig.Attribute_id[i])
            {
                // Max HP changes also move current HP by the same amount, and HP is clamped to
                // MaxHP after each change.
                case EAttID.EAID_MaxHP:
                    if (buffConfig.Attribute[i] != 0)
                    {
                        unit.AddMaxHP += (int)((buffConfig.Attribute[i]) * plusMinus * attributeScale);
                        unit.HP += (int)((buffConfig.Attribute[i]) * plusMinus * attributeScale);
                        if (unit.HP > unit.MaxHP)
                        {
                            unit.HP = unit.MaxHP;
                        }
                    }
                    if (buffConfig.Attribute_pct[i] != 0)
                    {
                        unit.AddMaxHP += (int)((unit.BaseMaxHP) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                        unit.HP += (int)((unit.BaseMaxHP) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                        if (unit.HP > unit.MaxHP)
                        {
                            unit.HP = unit.MaxHP;
                        }
                    }
                    break;
                case EAttID.EAID_Attack:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddAttack += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddAttack += (int)((unit.BaseAttack) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_Defense:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddDefense += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddDefense += (int)((unit.BaseDefense) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_Hit:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddHit += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddHit += (int)((unit.BaseHit) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_Dodge:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddMiss += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddMiss += (int)((unit.BaseMiss) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_Crit:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddCrit += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddCrit += (int)((unit.BaseCrit) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_CritResis:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddCritResis += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddCritResis += (int)((unit.BaseCritResis) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_DamagePlus:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddDamagePlus += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddDamagePlus += (int)((unit.BaseDamagePlus) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_DamageMinus:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddDamageMinus += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddDamageMinus += (int)((unit.BaseDamageMinus) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_MoveSpeed:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddMoveSpeed += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddMoveSpeed += (int)((unit.BaseMoveSpeed) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_CritRate:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddCritRate += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddCritRate += (int)((unit.BaseCritRate) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
                case EAttID.EAID_StealHp:
                    if (buffConfig.Attribute[i] != 0)
                        unit.AddStealHp += (int)(buffConfig.Attribute[i] * plusMinus * attributeScale);
                    if (buffConfig.Attribute_pct[i] != 0)
                        unit.AddStealHp += (int)((unit.BaseStealHp) * plusMinus * attributeScale * ((buffConfig.Attribute_pct[i]) * pctNum));
                    break;
            }
        }
    }

    /// <summary>
    /// A map buff loads Effect_res asynchronously and instantiates one copy at Effect_point_type1.
    /// It makes a second copy only when Effect_point_type2 is set and differs from the first. A
    /// carrier buff instead registers the effect with its buffManager at the same point types.
    /// </summary>
    void addEffect()
    {
        if (carrier == null)
        {
            Singleton<ResourceManager>.Instance.CreateResource(buffConfig.Effect_res, (int id, System.Object param) =>
            {
                if (!bactive)
                {
                    return;
                }
                effectObj = Singleton<ResourceManager>.Instance.GetResource(buffConfig.Effect_res) as GameObject;
                if (null != effectObj)
                {
                    effectObj = MonoBehaviour.Instantiate(effectObj) as GameObject;
                    setEffectParent(effectObj, (EBufferPointType)buffConfig.Effect_point_type1);
                }
            }, null);
            if (buffConfig.Effect_point_type2 > 0 && buffConfig.Effect_point_type1 != buffConfig.Effect_point_type2)
            {
                Singleton<ResourceManager>.Instance.CreateResource(buffConfig.Effect_res, (int id, System.Object param) =>
                {
                    if (!bactive)
                    {
                        return;
                    }
                    effectObj1 = Singleton<ResourceManager>.Instance.GetResource(buffConfig.Effect_res) as GameObject;
                    if (null != effectObj1)
                    {
                        effectObj1 = MonoBehaviour.Instantiate(effectObj1) as GameObject;
                        setEffectParent(effectObj1, (EBufferPointType)buffConfig.Effect_point_type2);
                    }
                }, null);
            }

        }
        else
        {
            carrier.buffManager.AddBuffEffect(buffConfig.Effect_res, (EBufferPointType)buffConfig.Effect_point_type1);
            if (buffConfig.Effect_point_type2 > 0 && buffConfig.Effect_point_type1 != buffConfig.Effect_point_type2)
            {
                carrier.buffManager.AddBuffEffect(buffConfig.Effect_res, (EBufferPointType)buffConfig.Effect_point_type2);
            }
        }
        // The extra effect is loaded for both kinds of buff, placed with the head point type, and
        // moved to the SpecialEffect layer.
        if (!string.IsNullOrEmpty(buffConfig.Effect_res_add))
        {
            Singleton<ResourceManager>.Instance.CreateResource(buffConfig.Effect_res_add, (int id, System.Object param) =>
            {
                if (!bactive)
                {
                    return;
                }
                GameObject resource = Singleton<ResourceManager>.Instance.GetResource(buffConfig.Effect_res_add) as GameObject;
                if (null != resource)
                {
                    this.addEffectObj = MonoBehaviour.Instantiate(resource) as GameObject;
                    setEffectParent(addEffectObj, EBufferPointType.EBPT_Head);
                    BattleFuncion.InitializeTransform(addEffectObj.transform);
                    GlobalFunction.SetLayerRecurrence(addEffectObj, UnityEngine.LayerMask.NameToLayer("SpecialEffect"));
                }
            }, null);
        }
    }
    /// <summary>
    /// Parents the effect to the carrier's attach point for the given type. An unhandled type
    /// leaves the parent unchanged, and EBPT_null logs a config error. A map buff instead places
    /// the object at mapPosition and parents it under the bullet manager object when that object
    /// exists.
    /// </summary>
    void setEffectParent(GameObject obj, EBufferPointType type)
    {
        if (carrier != null)
        {
            switch (type)
            {
                case EBufferPointType.EBPT_Body:
                    obj.transform.parent = carrier.VBodyPoint;
                    break;
                case EBufferPointType.EBPT_Foot:
                    obj.transform.parent = carrier.VFootPoint;
                    break;
                case EBufferPointType.EBPT_Head:
                    obj.transform.parent = carrier.VHeadPoint;
                    break;
                case EBufferPointType.EBPT_RightHand:
                    obj.transform.parent = carrier.RightWeaponPoint;
                    break;
                case EBufferPointType.EBRT_LeftHand:
                    obj.transform.parent = carrier.LeftWeaponPoint;
                    break;
                case EBufferPointType.EBPT_null:
                    Debug.LogError("buffid=" + BuffID + "  特效挂载位置没填 @@@");
                    break;
            }
        }
        if (carrier == null)
        {
            obj.transform.position = mapPosition;
            if (Singleton<BulletManager>.Instance.bulletManagerObj)
            {
                obj.transform.parent = Singleton<BulletManager>.Instance.bulletManagerObj.transform;
            }
        }
    }
}
