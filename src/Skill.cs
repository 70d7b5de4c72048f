/*
 * Runs one configured skill for one battle unit. The constructor counts attack points into
 * MaxLogicNum, subscribes handlers that build charges for event-driven skills, and preloads
 * effects. IsCanUse gates a cast, and Update can cast automatically through it. PlaySkill resets
 * per-cast state, runs PrePlayLogic, may swap skillConfig for a replacement skill, and passes the
 * frame data to ModelAnimEffManager.UseSkill with SkillLogicPointFinishCallback for attack points
 * and SkillFinish for the end. Shared state across these steps is skillConfig, logicIndex,
 * PlayTimes against eventTimes, RefreshCDCount and a temporary player.AddAttack bonus.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using AnimationEditor;

/// <summary>
/// Adds the owning unit, frame data and per-cast counters to the cooldown and config handling it
/// inherits. skillConfig can be replaced for the length of one cast, so every method that reads it
/// sees whichever config is active at that moment.
/// </summary>
public class Skill : SkillBase
{
    private bool isAddnewSkill = false;
    /// <summary>
    /// True from the moment PlaySkill swaps in a replacement config until SkillFinish reloads the
    /// skill's own config by SkillID.
    /// </summary>
    private bool bPlayChangeSkill = false;

    /// <summary>
    /// 技能释放过程中的逻辑序列号
    /// </summary>
    public int logicIndex;
    /// <summary>
    /// 普攻攻击间隔整数次(技能帧里有Type=10(逻辑类型))
    /// </summary>
    public int MaxLogicNum;
    /// <summary>
    /// 玩家技能操作类型
    /// </summary>
    public ESkillControlType ControlType;
    /// <summary>
    /// 技能已经释放完的次数
    /// </summary>
    public int PlayTimes;

    /// <summary>
    /// Loaded once in the constructor for the skill's own base id, and it may be null. When it is
    /// null, PlaySkill takes the path for skills without frame data and MaxLogicNum stays 0. A
    /// swapped cast loads its own frame data into a local and leaves this field unchanged.
    /// </summary>
    private AnimationEditor.SkillFrameData skillFrame;//技能动作和特效编辑数据
    /// <summary>
    /// Stored on each PlaySkill call and invoked first by SkillFinish. The path without frame data
    /// calls the passed callback directly instead.
    /// </summary>
    private SkillNormalFinishCallback FinishCallback;//技能释放完成的回调

    /// <summary>
    /// 有带事件的技能
    /// </summary>
    private bool isNeedEvnet;
    /// <summary>
    /// Shared by every event handler kind. The constructor loop overwrites it for each event entry,
    /// so when a config lists several, the last one wins. handleBuffAddEvent reads it as a buff
    /// type, and the die and miss handlers read it as a faction mode.
    /// </summary>
    private int eventValue1;
    /// <summary>
    /// Read only by handleBuffAddEvent, which takes it as the faction selector for where the buff
    /// must land.
    /// </summary>
    private int eventValue2;
    /// <summary>
    /// Captured at the start of each PlaySkill. RandomBlink keeps its height, ChangePosition
    /// searches around it, and SkillFinish moves the unit back to it after blinks.
    /// </summary>
    private Vector3 startPosition;
    private Quaternion startRotation;
    /// <summary>
    /// Set by a RandomBlink trigger point and cleared at PlaySkill start and in SkillFinish. While
    /// it is true, SkillFinish tries to undo the blink.
    /// </summary>
    private bool isRandomBlink;

	/// <summary>
	/// 是否是天赋技能
	/// </summary>
	public bool isTalent = false;

    /// <summary>
    /// Copied from value1 of an AimState entry in the constructor. It stays 0 when the config has
    /// no such entry.
    /// </summary>
    public int AimState;

    /// <summary>
    /// Set to 4 by the CritEventCleanCD refill and to 2 by EndCleanCD, and each cast that has frame
    /// data spends one. Crit clears need it above zero, while EndCleanCD clears only at zero or
    /// below, so the two effects read the same counter in opposite directions.
    /// </summary>
    private int RefreshCDCount = 0;//刷新现有CD，次数
    /// <summary>
    /// Starts at 0, so the first refill happens on the first cast once Time.time exceeds CDMaxTime
    /// - 1.
    /// </summary>
    private float lastRefreshChargeTime = 0f; //Time.time 时间
    /// <summary>
    /// Set by the constructor or by a swapped config that lists Xiru, and nothing in this class
    /// sets it back to false. While it is true, Damage trigger points skip knockback.
    /// </summary>
    private bool bxiru = false;

	/// <summary>
	/// 是否能获取（怒气技能获取概率技能）
	/// </summary>
	public bool isCanGet = true;

    /// <summary>
    /// When true, Update asks the unit to cast this skill on every update in which IsCanUse passes.
    /// </summary>
    public bool bAutoPlay = false;

    private bool canCritClearCD = true;

    /// <summary>
    /// Number of matching events seen by the constructor-registered handlers. It only ever grows
    /// here and is compared with PlayTimes in IsCanUse and GetCDFillAmount.
    /// </summary>
    private int eventTimes;

    /// <summary>
    /// Crits from friendly normal attacks during the current cast, counted by HandleSkillEvent.
    /// PlaySkill resets it to 0, and the ADDCriEvent trigger point reads it.
    /// </summary>
    private int critNum;

	/// <summary>
	/// Holds the crit event id once PrePlayLogic has registered HandleSkillEvent. SkillFinish
	/// unregisters that handler whenever this is non-empty.
	/// </summary>
	private string eventid = string.Empty;

    //-----------------------

    public Skill(Unit unit, int id)
        : base(id)
    {
		// IsCanUse refuses to cast while this is false, so every new Skill starts out obtainable.
		isCanGet = true;
        // player is assigned before anything below reads it. The frame lookup, the faction checks
        // and every handler depend on it.
        player = unit;
        PlayTimes = 0;

        // Skillbaseid of the base-class config selects the editor frame data. A null result
        // changes how PlaySkill and the preload below behave.
        skillFrame = player.GetSkillEditorData(skillConfig.Skillbaseid);

        // Outside climb-tower battles the block below is skipped, and currentCDTime keeps whatever
        // value the base constructor left.
        MaxLogicNum = 0;

        // In climb-tower battles, heroes start ready. Other units start ready only for Cast_type 0
        // skills and start on full cooldown otherwise.
        if (Singleton<BattleLogic>.Instance.BattleMode == EBattleModel.BattleModel_ClimbTower)
        {
            if (player.GetFactionType() == EFactionType.Faction_hero)
            {
                currentCDTime = 0f;
            }
            else
            {
                if (skillConfig.Cast_type == 0)
                {
                    currentCDTime = 0f;
                }
                else
                {
                    // Starting at CDMaxTime makes GetCDFillAmount report 1, as if the whole
                    // cooldown were still to run.
                    currentCDTime = CDMaxTime;
                }
            }
        }

        // The count is taken once from this skill's own frames. A swapped cast never recomputes
        // it, so per-hit splits in a swapped cast still divide by this number. For example, frame
        // data with three attack points gives MaxLogicNum 3.
        if (skillFrame != null)
        {
            for (int i = 0; i < skillFrame.FrameDatalist.Count; i++)
            {
                if (skillFrame.FrameDatalist[i].Type == (int)ESkillFrameType.AttackPoint)
                {
                    // MaxLogicNum counts the trigger points in the frame data. Per-hit damage and
                    // heal values are divided by it.
                    MaxLogicNum++;
                }
            }
        }

        // Skill_type_list lines up by index with Skill_value1, Skill_value2, Skill_rate_list and
        // the other per-entry lists, so entry i reads index i of each list.
        for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
        {
            if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_ADDBurningEvent)
            {
                // isNeedEvnet switches on the charge rule in IsCanUse and the full-fill display in
                // GetCDFillAmount.
                isNeedEvnet = true;
                eventValue1 = skillConfig.Skill_value1[i];
                eventValue2 = skillConfig.Skill_value2[i];
                // Each registration lasts for this Skill's lifetime. The handlers below only
                // increase eventTimes.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_buff_add, handleBurningEvent);
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_DieEvent)
            {
                isNeedEvnet = true;
                eventValue1 = skillConfig.Skill_value1[i];
                eventValue2 = skillConfig.Skill_value2[i];
                // Death events count toward charges through handleDieEvent, whose faction rule
                // depends on eventValue1.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, handleDieEvent);
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_DieBehead)
            {
                isNeedEvnet = true;
                // This kind sets no event values. Its handler counts only kills credited to the
                // caster.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, handleDieBeheadEvent);
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_MissEvent)
            {
                isNeedEvnet = true;
                eventValue1 = skillConfig.Skill_value1[i];
                // Only eventValue1 is taken for miss events. It selects the faction of the unit
                // passed with the event.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_miss, handleMissEvent);
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_AimState)
            {
                AimState = skillConfig.Skill_value1[i];
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_IfLeaderCDhalf)
            {
                if (player.BTeamLader)
                {
                    // The leader halves both the maximum and the remaining cooldown, so the fill
                    // percentage stays the same.
                    CDMaxTime = CDMaxTime / 2f;
                    // Example: in a climb-tower battle a non-hero's 20 s cooldown starts full.
                    // Halving gives 10 of 10, still a fill of 1. This runs after the climb-tower
                    // block, so it halves the value that block set.
                    currentCDTime = currentCDTime / 2f;
                }
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_Xiru)
            {
                bxiru = true;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_NeedBuffEvent)
            {
                isNeedEvnet = true;
                eventValue1 = skillConfig.Skill_value1[i];
                eventValue2 = skillConfig.Skill_value2[i];
                // Uses the same buff-add event as the burning kind, with a separate handler that
                // compares the buff type and target faction from the config.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_buff_add, handleBuffAddEvent);
            }
        }

        // In battle-test mode nothing is preloaded or instantiated.
        if (skillFrame != null)
        {
            if (BattleLogic.BBattleTestData)
            {

            }
            else
            {
                // GetAssetName may return null, and both branches below check for that before
                // looping.
                List<string> names = skillFrame.GetAssetName();

                // Heroes instantiate every frame asset plus the hit effect. ReleaseParticle
                // destroys exactly this set, by the same names, when the hero's effects are
                // released.
                if (player.UnitType == EUnitType.Hero)
                {
                    if (names != null)
                    {
                        for (int i = 0; i < names.Count; i++)
                        {
                            string AssetPath = names[i];
                            // Each effect is created at the origin with zero rotation. The asset
                            // name serves as both the effect key and its path.
                            BattleFuncion.CreateEffectObj(names[i], Vector3.zero, Quaternion.Euler(Vector3.zero), AssetPath);
                        }
                    }
                    // The hit effect is preloaded for heroes only. Non-hero units get no
                    // hit-effect preload here.
                    BattleFuncion.CreateEffectObj(skillConfig.Skill_hit_effect, Vector3.zero, Quaternion.Euler(Vector3.zero), skillConfig.Skill_hit_effect);
                }
                else
                {
                    if (names != null)
                    {
                        for (int i = 0; i < names.Count; i++)
                        {
                            // Only the first two assets are instantiated as effect objects. The
                            // rest are just loaded as resources.
                            if (i < 2)
                            {
                                BattleFuncion.CreateEffectObj(names[i], Vector3.zero, Quaternion.Euler(Vector3.zero), names[i]);
                            }
                            else
                            {
                                // The resource is loaded with no callbacks, so nothing is
                                // instantiated for these assets.
                                Singleton<ResourceManager>.Instance.CreateResource(names[i], null, null);
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// 获得冷却时间百分比
    /// </summary>
    public float GetCDFillAmount()
    {
        // Ratio of remaining to maximum cooldown. For example, 3 s left of 12 gives 0.25, and 0
        // means ready.
        float CD = currentCDTime / CDMaxTime;
        if (isNeedEvnet)
        {
			// For event-charged skills with no charge left, the fill is reported as full even
			// though the cooldown is over, so the icon looks unavailable.
			if (CD == 0f && PlayTimes >= eventTimes)
            {
                return 1;
            }
        }
        // Skills without events, and event skills that still have a charge, return the plain
        // ratio.
        return CD;
    }

    /// <summary>
    /// 释放掉特效
    /// </summary>
    public void ReleaseParticle()
    {

        // Release mirrors the full preload done only for Hero units. Other units' effects are
        // not destroyed here.
        if (skillFrame != null && player.UnitType == EUnitType.Hero)
        {
            // The name list is fetched again rather than cached, so it matches what the
            // constructor preloaded only if GetAssetName returns the same names.
            List<string> names = skillFrame.GetAssetName();
            if (names != null)
            {
                for (int i = 0; i < names.Count; i++)
                {
                    string AssetPath = names[i];
                    // Effects are destroyed by name, the same key the constructor passed when
                    // creating them.
                    BattleFuncion.DestroyEffect(names[i]);
                }
            }
            // The hit effect is destroyed too, matching the hero-only preload in the constructor.
            BattleFuncion.DestroyEffect(skillConfig.Skill_hit_effect);
        }
    }

    private void handleBuffAddEvent(object obj)
    {
        // The buff-add event passes the Buff that was added. The cast assumes that type.
        Buff buff = (Buff)obj;
        // eventValue1 is compared with the buff type's number, and a buff with no carrier never
        // counts. Example: eventValue1 set to a poison type and eventValue2 1 count each poison
        // landing on an enemy.
        if ((int)buff.BuffType == eventValue1 && buff.carrier != null)
        {
            // eventValue2 1 counts the buff landing on the other faction and 0 counts it landing
            // on the caster's own faction.
            if (eventValue2 == 1 && buff.carrier.GetFactionType() != player.GetFactionType())
            {
                eventTimes += 1;
            }
            else if (eventValue2 == 0 && buff.carrier.GetFactionType() == player.GetFactionType())
            {
                eventTimes += 1;
            }
        }
    }

    private void handleBurningEvent(object obj)
    {
        // Unlike handleBuffAddEvent, this handler reads no config values. It counts only burning
        // buffs that land on the other faction.
        Buff buff = (Buff)obj;
        if (buff.BuffType == EBuffType.EBuffType_Burning 
            && buff.carrier != null
            && buff.carrier.GetFactionType() != player.GetFactionType())
        {
            eventTimes += 1;
        }
    }

    private void handleMissEvent(object obj)
    {
        // The miss event passes a Unit. eventValue1 0 counts units of the caster's faction and 1
        // counts the other faction. Any other value never counts, unlike handleDieEvent, which
        // counts every death in that case.
        Unit unit = (Unit)obj;
        if (eventValue1 == 0)
        {
            if (unit.GetFactionType() == player.GetFactionType())
            {
                eventTimes += 1;
            }
        }
        else if (eventValue1 == 1)
        {
            if (unit.GetFactionType() != player.GetFactionType())
            {
                eventTimes += 1;
            }
        }
    }

    private void handleDieBeheadEvent(object obj)
    {
        // The dying unit is passed in, and its killUnit is compared by reference with the caster.
        Unit unit = (Unit)obj;
        // Counts only kills credited to this unit.
        if (unit.killUnit == player)
        {
            eventTimes += 1;
        }
    }


    private void handleDieEvent(object obj)
    {
        // The death event passes the Unit that died.
        Unit unit = (Unit)obj;
        // Deaths of summoned units never add a charge.
        if (unit.isSummonUnit)
            return;
        if (eventValue1 == 0)
        {
            if (unit.GetFactionType() == player.GetFactionType())
            {
                eventTimes += 1;
            }
        }
        else if (eventValue1 == 1)
        {
            if (unit.GetFactionType() != player.GetFactionType())
            {
                eventTimes += 1;
            }
        }
        else
        {
            // An eventValue1 other than 0 or 1 counts every non-summon death on either side.
            eventTimes += 1;
        }
    }

    private void reInit()
    {
        // Runs only when PlaySkill is called with bReInit and simply delegates to the base
        // RefreshCD before the cast starts.
        RefreshCD();
    }

    public bool IsCanUse()
    {
        // The checks run from cheapest to most costly. The cooldown and isCanGet come first, then
        // the configured limit, then event charges, and the talent roll comes last, so the roll is
        // taken only when every other check passes.
        if (IsCD() || !isCanGet)
        {
            return false;
        }

        if (skillConfig.Limit_id != 0)
        {//技能判定限制
            // A fresh context per call carries this Skill under the Skill key for the limit
            // methods.
            LimitFuncContext context = LimitFuncContext.Create();
            context.Put(LimitFuncContext.ContextKey.Skill, this);
            List<Unit> targetList = new List<Unit>();
            // The limit check judges the current attack target, which may be null.
            targetList.Add(player.AttackTarget);
            HandleTarget limitTarget = new HandleTarget(player, targetList);

            // A false result from the configured limit blocks the cast. The later checks are not
            // reached.
            bool result = LimitMethods.HandleLimitExec(limitTarget, skillConfig.Limit_id, context);
            if (result == false)
            {
                return false;
            }
        }

        if (isNeedEvnet)
        {
            // Event-charged skills keep a running count. PlayTimes grows by one per cast and
            // eventTimes by one per matching event, so a cast is allowed only while there are more
            // events than casts so far.
            if (PlayTimes >= eventTimes)
            {
                return false;
            }
        }

        if (isTalent)
        {
			//天赋概率技能
			if (BattleFuncion.GetRandomPCT() > player.ProfessionSkillPCT * GlobalVariable.PCT_CHANGE_100)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 是否死亡释放技能
    /// </summary>
    /// <returns></returns>
    public bool ISDieCanUse()
    {
        // Casting on death needs a Limit_id whose config contains limit id 1, and the full limit
        // must also pass. The cooldown is not checked here, and a Limit_id of 0 always returns
        // false.
        if (skillConfig.Limit_id != 0)
        {
            LimitConfig lc = Singleton<DataManager>.Instance.GetLimitConfig(skillConfig.Limit_id);
            bool result = false;
            // Only the presence of id 1 in the limit's list is checked here. The other ids are
            // evaluated by HandleLimitExec below.
            for (int i = 0; i < lc.Limit_id.Count; i++)
            {
                // Limit id 1 marks a death-cast skill. Without it, the skill never casts on death.
                if (lc.Limit_id[i] == 1)
                {
                    //死亡判定
                    result = true;
                    break;
                }
            }
            if (!result)
            {
                return false;
            }

            LimitFuncContext context = LimitFuncContext.Create();
            context.Put(LimitFuncContext.ContextKey.Skill, this);

            // Unlike IsCanUse, no target list is attached. The limit sees only the caster.
            HandleTarget limitTarget = new HandleTarget(player);
            return LimitMethods.HandleLimitExec(limitTarget, skillConfig.Limit_id, context);
        }
        return false;
    }

    public bool IsHaveEffectType(ESkillType type)
    {
        // A plain linear scan of the active config. During a swapped cast it answers for the
        // replacement skill's entries.
        for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
        {
            if (skillConfig.Skill_type_list[i] == (int)type)
            {
                return true;
            }
        }
        return false;
    }

    private void handleCritEnvent(object obj)
    {
        // The crit event passes the attacking Unit, and only crits by this skill's own unit count
        // here.
        Unit attack = (Unit)obj;
        if (attack != null && attack == player)
        {
            // canCritClearCD lets only the first crit of a cast clear the cooldown, and only while
            // refresh charges remain. PlaySkill sets it back to true.
            if (RefreshCDCount > 0 && canCritClearCD)
            {
                canCritClearCD = false;
                // Worked through: a refill in PrePlayLogic sets 4, and the same PlaySkill then
                // spends one, leaving 3. Casts with 3, 2 and 1 left can clear on a crit. The
                // fourth cast without a refill spends the last charge, so its crits no longer
                // clear.
                currentCDTime = 0f;
                // SkillWaitTime is set to the same 2 s used by the RefreshCDPoJia clear in
                // SkillFinish.
                SkillWaitTime = 2f; //设置等待时间
            }
        }
    }

    private void handleDieEventCleanCD(object obj)
    {
        Unit target = (Unit)obj;
        // Registered in PrePlayLogic for DieUnitCleanCD skills. It clears the cooldown only when
        // an enemy dies and the kill is credited to the caster.
        if (target != null && target.GetFactionType() != player.GetFactionType() && target.killUnit == player)
        {
            ClearCD();
        }
    }

    //-----------------------

    public override void Update(float time)
    {
        // The base update runs first, so IsCanUse below sees this update's cooldown state.
        base.Update(time);

        if (bAutoPlay)
        {
            if (IsCanUse())
            {
                // The cast goes through the unit by SkillID rather than calling PlaySkill
                // directly.
                player.AutoSkillPlay(SkillID);
            }
        }
    }

    /// <summary>
    /// Returns the result of ModelAnimEffManager.UseSkill, the follow-up skill's PlaySkill result,
    /// or 0 when there is no frame data. bReInit runs reInit before anything else.
    /// </summary>
    public int PlaySkill(SkillNormalFinishCallback finishCallback, bool bReInit)
    {
        // Stored first, because SkillFinish and the frameless fallback both depend on it.
        FinishCallback = finishCallback;
        if (bReInit)
        {
            reInit();
        }
        // PrePlayLogic runs before the per-cast reset, before PlayTimes is raised and before any
        // config swap. It therefore reads the skill's own config and the previous PlayTimes.
        PrePlayLogic();
        // Per-cast counters are reset here, after PrePlayLogic has already read them.
        critNum = 0;
        canCritClearCD = true;
        logicIndex = 0;
        // The counter is raised before the cast actually runs. It feeds the event-charge check and
        // the heal-friend buff counter.
        PlayTimes++;
        isRandomBlink = false;
        // The start pose is taken after PrePlayLogic, which only records move destinations and
        // does not move the unit.
        startPosition = player.Position;
        // Saved so a random blink can return the unit here when the cast ends.
        startRotation = player.Rotation;
        // A non-zero id means the cast plays a different skill's config and animation for this one
        // time.
        int chanageSkill = PrePlayLogicChangeSkill();
        if (chanageSkill != 0)
        {


            //重新播放自己 做一下技能转换
            SkillConfig changeSkillConfig = Singleton<DataManager>.Instance.GetSkillData(chanageSkill);
            // Animation data for the swapped skill is loaded only once per Skill object.
            // isAddnewSkill stays true afterwards, so later casts reuse it.
            if (!isAddnewSkill)
            {
                player.InitAnimData(changeSkillConfig.Skillbaseid);
                isAddnewSkill = true;
            }

            bPlayChangeSkill = true;
            // The cast runs with the swapped config. Every later read of skillConfig during this
            // cast, including the trigger-point callbacks, uses the changed skill's entries until
            // SkillFinish restores it by SkillID.
            this.skillConfig = changeSkillConfig;
            // The swapped skill's frames are held only in this local, so skillFrame and
            // MaxLogicNum keep this skill's values.
            SkillFrameData changeSkillFrame = player.GetSkillEditorData(changeSkillConfig.Skillbaseid);

            // The swapped path returns before the refresh-charge spend, the terrorist handling,
            // the boss warning and the normal-skill buff effects further down. Only the play event
            // fires.
            Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_playSkill, this.player);
            //处理 修儿技能

            for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
            {
                // skillConfig already holds the swapped config, so this scan reads the replacement
                // skill's entries.
                if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_Xiru)
                {
                    bxiru = true;
                }

            }


            // Targets come from the swapped skill's cast range, scaled by METRE_CHANGE, and are
            // always taken from the enemy faction.
            List<Unit> targetlist = this.getTargetList(changeSkillConfig.Cast_parameter1 * GlobalVariable.METRE_CHANGE, changeSkillConfig.Cast_parameter2 * GlobalVariable.METRE_CHANGE, (ESkillRangeType)changeSkillConfig.Cast_range_type, null, ESkillTargetType.ESkillTargetType_enemy);

            // The animation manager receives the callbacks. SkillLogicPointFinishCallback handles
            // attack points and SkillFinish ends the cast.
            return ModelAnimEffManager.Instance.UseSkill(player, changeSkillConfig.Skillbaseid, changeSkillFrame, SkillLogicPointFinishCallback, SkillFinish, targetlist);
        }

        // Without frame data, only a triggered follow-up skill can run. Otherwise the finish
        // callback is called with 0 straight away.
        if (skillFrame == null)//普通攻击
        {

            // Each entry is rolled against its own rate. Only TriggerSkill acts here, and the
            // first one that passes both its roll and its limit hands the cast off.
            for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
            {
                ESkillType iEffType_Type = (ESkillType)skillConfig.Skill_type_list[i];
                int randomPct = skillConfig.Skill_rate_list[i];

                // Skill_rate_list is scaled by PCT_CHANGE_100 and compared with a fresh roll. The
                // entry passes when the roll does not exceed it.
                if (BattleFuncion.GetRandomPCT() <= randomPct * GlobalVariable.PCT_CHANGE_100)
                {
                    switch (iEffType_Type)
                    {
                        //释放下一个技能
                        case ESkillType.ESkillType_TriggerSkill:
                            {
                                int nextSkillId = skillConfig.Skill_value1[i];
                                int limit_id = skillConfig.Skill_type_limit_id[i];

                                // A failed entry limit moves on to the next entry without ending
                                // the search.
                                if (!limitCheck(limit_id, null))
                                {
                                    continue;
                                }
                                // The target is chosen for the follow-up skill before it plays, so
                                // its own range rules apply.
                                player.AttackTarget = player.GetSkillTarget(player.skillBagManger.GetSkillByID(nextSkillId));
                                // The follow-up gets the caller's callback and its own PlaySkill
                                // run. PlayTimes of this skill has already been raised.
                                return player.skillBagManger.PlaySkill(nextSkillId, finishCallback, false);
                            }
                    }
                }
            }
            Debug.LogError("@@张三 主动技能数据空  skillid=" + skillConfig.Id + " Skillbaseid=" + skillConfig.Skillbaseid);
            // The callback fires synchronously with 0 before PlaySkill returns 0, so the caller
            // sees the cast end immediately.
            finishCallback(0);
            return 0;
        }

        if (RefreshCDCount > 0)
        {
            // Each real cast uses one of the refresh charges granted by the crit or end-clean
            // effects.
            RefreshCDCount--;
        }

        // A terrorist unit hides its blood bar and drops to 0 HP as the cast starts.
        if (player.UnitType == EUnitType.Terrorists)
        {
            player.VisibelBloodBar(false);//设置血条不可见
            player.HP = 0;
        }

        // The boss warning is handled only for bosses in boss battle mode.
        if (player.isBoss && Singleton<BattleLogic>.Instance.BattleMode == EBattleModel.BattleModel_Boss)
        {
            // Any earlier boss warning is cleared first. It is set again only for an active damage
            // skill with a non-single area.
            Singleton<BattleLogic>.Instance.BossWarningData = null;

            // CastType comes from the base class and selects the warning only for active skills.
            if (CastType == ECastType.ECast_Active)
            {
                bool bShow = false;
                for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
                {

                    if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_Damage)
                    {
                        bShow = true;
                        break;
                    }

                }

                if (bShow)
                {
                    // Only the first attack point with a non-single search shape sets the warning.
                    // Later points are ignored.
                    for (int i = 0; i < skillFrame.FrameDatalist.Count; i++)
                    {

                        AniFrameData frameData = skillFrame.FrameDatalist[i];
                        if (frameData.Type == (int)ESkillFrameType.AttackPoint && frameData.AttackPointFrame.SeekType != (int)ESkillRangeType.EBRT_Single)
                        {
                            WarningData data = new WarningData();
                            // The warning shape and its two sizes come straight from that point's
                            // search settings.
                            data.type = (ESkillRangeType)frameData.AttackPointFrame.SeekType;
                            data.value1 = (float)frameData.AttackPointFrame.SeekAgu1;
                            data.value2 = (float)frameData.AttackPointFrame.SeekAgu2;
                            // The warning is centred the damage-point distance ahead of the boss,
                            // along its facing.
                            data.pos = player.RootTrans.TransformPoint(Vector3.forward * frameData.AttackPointFrame.DamagePos.GetVector3().z);
                            // The warning faces along the boss's current forward direction.
                            data.rotation = player.RootTrans.forward;
                            Singleton<BattleLogic>.Instance.BossWarningData = data;
                            break;
                        }
                    }
                }
            }
        }

        List<Buff> buffList = player.buffManager.GetBuffbyType(EBuffType.EBuffType_NormalSkillChangeCD);
        // These buff effects run only for normal attacks. Each buff in the list gets its own rate
        // roll.
        if (buffList.Count > 0 && CastType == ECastType.ECast_Normal)
        {
            for (int i = 0; i < buffList.Count; i++)
            {
                // Target_rate is out of 10000. At 10000 or more the effect always applies,
                // otherwise it applies when the roll does not exceed the rate.
                if (buffList[i].buffConfig.Target_rate >= 10000 || buffList[i].buffConfig.Target_rate >= BattleFuncion.GetRandom(0, 10000))
                {
                    // Value2 0 shortens the caster's own controlled skill cooldown, and a non-zero
                    // Value2 acts on the attack target instead.
                    if (buffList[i].buffConfig.Value2 == 0)
                    {
                        if (player.playerControlSkill != null)
                        {
                            // Value1 is in tenths of a second: 20 shortens the controlled skill's
                            // cooldown by 2 s. The result is clamped at zero.
                            player.playerControlSkill.currentCDTime = Mathf.Max(0.0f, player.playerControlSkill.currentCDTime - (float)buffList[i].buffConfig.Value1 * GlobalVariable.TIME_CHANGE);
                        }
                    }
                    else
                    {
                        if (player.AttackTarget.playerControlSkill != null)
                        {
                            // When Value2 is set, the attack target's controlled skill cooldown is
                            // lengthened instead of the caster's being shortened.
                            player.AttackTarget.playerControlSkill.currentCDTime = Mathf.Max(0.0f, player.AttackTarget.playerControlSkill.currentCDTime + (float)buffList[i].buffConfig.Value1 * GlobalVariable.TIME_CHANGE);
                        }
                    }
                }
            }
        }

        buffList = player.buffManager.GetBuffbyType(EBuffType.EBuffType_NormalSkillAddAttack);
        if (buffList.Count > 0 && CastType == ECastType.ECast_Normal)
        {
            Buff b = buffList[0];
            // The stored bonus grows by Value1 per normal attack until it reaches Value2. One step
            // may overshoot the cap.
            if (b.buffTempInt2 < b.buffConfig.Value2)
            {
                // Example: Value1 5 and Value2 12 give 0, 5, 10, 15 across four normal attacks,
                // after which the bonus stops growing. Only the first buff of this type is used.
                b.buffTempInt2 += b.buffConfig.Value1;
            }
        }

        // The normal path fires the same play event the swapped path does, after the buff effects.
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_playSkill, this.player);

        // Targets use the active config's cast range scaled by METRE_CHANGE, always from the enemy
        // faction.
        List<Unit> targetlist1 = this.getTargetList(skillConfig.Cast_parameter1 * GlobalVariable.METRE_CHANGE, skillConfig.Cast_parameter2 * GlobalVariable.METRE_CHANGE, (ESkillRangeType)skillConfig.Cast_range_type, null, ESkillTargetType.ESkillTargetType_enemy);

        // The result of UseSkill is passed back to the caller as PlaySkill's result.
        return ModelAnimEffManager.Instance.UseSkill(player, skillConfig.Skillbaseid, skillFrame, SkillLogicPointFinishCallback, SkillFinish, targetlist1);
    }

    private void SkillFinish(int skillid)
    {
        // The caller is notified before the per-skill cleanup below.
        FinishCallback(skillid);

        if (player.isBoss)
        {
            // Any boss clears the warning on finish, whatever the battle mode.
            Singleton<BattleLogic>.Instance.BossWarningData = null;
        }

        if (!string.IsNullOrEmpty(eventid))
        {
            // Undoes the crit registration made in PrePlayLogic, so crits from later casts are not
            // counted twice.
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(eventid, HandleSkillEvent);
        }

        if (bPlayChangeSkill)
        {
            // The flag is cleared before the config reload, so a later finish does not reload
            // again.
            bPlayChangeSkill = false;
            // Restores the skill's own config after a swapped cast, before the loop below undoes
            // what PrePlayLogic registered from it.
            this.skillConfig = Singleton<DataManager>.Instance.GetSkillData(this.SkillID);
        }

        // This loop mirrors PrePlayLogic, which also stops at its first DieUnitCleanCD or
        // CritEventCleanCD entry. It therefore unregisters what that method registered.
        for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
        {
            if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_DieUnitCleanCD)
            {
                Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, handleDieEventCleanCD);
                break;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_ReviveSelf)
            {
                // Ends the revival state that PrePlayLogic set for ReviveSelf skills.
                player.BRevival = false;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_CritEventCleanCD)
            {
                Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_skill_Crit, handleCritEnvent);
                break;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_RefreshCDPoJia)
            {
                // If the attack target is alive and carries a defence-break buff, the cooldown is
                // cleared and a 2 s wait is set, and the loop stops.
                if (player.AttackTarget != null && !player.AttackTarget.isDeath())
                {
                    List<Buff> bufflist = player.AttackTarget.buffManager.GetBuffbyType(EBuffType.EBuffType_Defence_Break);
                    if (bufflist.Count > 0)
                    {
                        ClearCD();
                        SkillWaitTime = 2f; //设置等待时间
                        break;
                    }
                }
            }
        }

        if (isRandomBlink)
        {
            // The return to the start position after random blinks happens only when the position
            // is still reachable. Otherwise the unit stays where it last blinked.
            if (AstarPath.active.IsPosCanReach(startPosition))
            {
                player.Position = startPosition;
                player.Rotation = startRotation;
            }
            isRandomBlink = false;
            // The blink state is cleared whether or not the unit could return to its start.
            player.State_Blink = false;
        }

        if (CastType == ECastType.ECast_Normal)
        {
            // The debuff needs at least three trigger points reached in this normal attack.
            if (logicIndex >= 3)
            {
                List<Buff> bufflist = player.buffManager.GetBuffbyType(EBuffType.EBuffType_ThreeTimesNormalAttackDebuff);
                if (bufflist.Count > 0 && player.AttackTarget != null)
                {
                    // The debuff id comes from Value1 of the first matching buff on the caster,
                    // and it is applied to the current attack target.
                    player.AttackTarget.buffManager.AddBuff(bufflist[0].buffConfig.Value1);
                }
            }
        }
    }

    /// <summary>
    /// 技能状态转换
    /// </summary>
    /// <returns></returns>
    private int PrePlayLogicChangeSkill()
    {
        // Stage-triggered changes take precedence over change-skill buffs. The first entry whose
        // limit passes wins, and its rate is not rolled.
        for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
        {
            // randomPct is read but the limit alone decides a stage-triggered change.
            if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_ChangeSKill)
            {
                int randomPct = skillConfig.Skill_rate_list[i];
                int changeSkillID = skillConfig.Skill_value1[i];
                int limit_id = skillConfig.Skill_type_limit_id[i];
                if (limitCheck(limit_id, null))
                {
                    // The first entry whose limit passes supplies its value1 as the replacement
                    // skill id.
                    return changeSkillID;
                }
            }
        }

        List<Buff> bufflist = player.buffManager.GetBuffbyType(EBuffType.EBuffType_ChangeSkillBuff);
        if (bufflist.Count > 0)
        {
            for (int j = 0; j < bufflist.Count; j++)
            {
                Buff bb = bufflist[j];
                // SkillID is this skill's own id, so a buff aimed at another skill is ignored. The
                // buffs are checked in list order, and the first one that matches and passes its
                // roll wins.
                if (SkillID == bb.buffConfig.Value1)
                {
                    // The change-skill buff only affects the skill whose id is in Value1. It
                    // returns Value2 as the replacement id when the roll out of 10000 passes.
                    if (BattleFuncion.GetRandom(0, 10000) <= bb.buffConfig.Target_rate)
                    {
                        return bb.buffConfig.Value2;
                    }
                }


            }

        }
        // 0 means no swap, and PlaySkill then plays the skill's own config.
        return 0;
    }

    /// <summary>
    /// 释放前的逻辑
    /// </summary>
    private void PrePlayLogic()
    {
        // Entries are handled in list order. The first MoveSkill, Forward, DieUnitCleanCD or
        // CritEventCleanCD entry ends the loop, while Damage, ADDCriEvent and ReviveSelf entries
        // let it continue.
        for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
        {
            if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_MoveSkill)
            {
				if (player.AttackTarget == null)
				{
					// Without a target, the rest of the pre-cast steps, including the
					// normal-attack buff handling below, are skipped for this cast.
					return;
				}
                // The direction is flattened onto the ground plane. Example: with radii 0.5 and
                // 0.4, the stop point is 0.5 + 0.4 + 0.6 = 1.5 short of the target along the line
                // from the caster.
                Vector3 v = Vector3.Normalize(new Vector3(player.AttackTarget.Position.x, 0f, player.AttackTarget.Position.z)
                        - new Vector3(player.Position.x, 0f, player.Position.z));

                // Stops in front of the target, leaving both model radii plus a 0.6 gap, so the
                // models do not overlap. If that point is unreachable, the unit does not move.
                Vector3 nextPos = player.AttackTarget.Position - v * (player.AttackTarget.m_modelRadius + player.m_modelRadius + 0.6f);
                if (!AstarPath.active.IsPosCanReach(nextPos))
                {
                    nextPos = player.Position;
                }
                // Only the destination and the current position are stored on the unit here. The
                // move itself is not made in this method.
                player.m_ModelAniMoveDes = nextPos;
                player.m_UnitSkillPos = player.Position;
                break;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_ADDCriEvent)
            {
                eventid = GlobalVariable.Event_skill_Crit;
                // eventid records the registration so SkillFinish can remove HandleSkillEvent
                // again.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_Crit, HandleSkillEvent);
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_Forward)
            {
                float range = skillConfig.Skill_value1[i] * GlobalVariable.METRE_CHANGE;
                // The direction keeps the height difference, unlike the ground-plane direction
                // MoveSkill uses, and the attack target must be set for this entry.
                Vector3 v = Vector3.Normalize(player.AttackTarget.Position - player.Position);

                Vector3 nextPoint = player.Position + v * range;

                // Tries the full rush distance, then 70%, then 50%. Each try must be reachable and
                // in the same nav area as the start. If all fail, the target's own position is
                // used.
                if (!AstarPath.active.IsPosCanReach(nextPoint) || AstarPath.active.GetPosArea(player.Position) != AstarPath.active.GetPosArea(nextPoint))
                {
                    // Example: a value1 scaled to 10 tries 10 units, then 7, then 5 along the line
                    // toward the target.
                    nextPoint = player.Position + v * range * 0.7f;
                    if (!AstarPath.active.IsPosCanReach(nextPoint) || AstarPath.active.GetPosArea(player.Position) != AstarPath.active.GetPosArea(nextPoint))
                    {
                        nextPoint = player.Position + v * range * 0.5f;

                        if (!AstarPath.active.IsPosCanReach(nextPoint) || AstarPath.active.GetPosArea(player.Position) != AstarPath.active.GetPosArea(nextPoint))
                        {
                            nextPoint = player.AttackTarget.Position;
                        }
                    }
                }

                // A last check falls back to the target's own position if the chosen point is
                // still unreachable.
                if(!AstarPath.active.IsPosCanReach(nextPoint))
                {
                    nextPoint = player.AttackTarget.Position;
                } 

                // Example: a point at height 2.0 over ground at 2.4 snaps to 2.4, while ground at
                // 4.0 leaves it at 2.0.
                float yValue = AstarPath.active.GetYValueByPosXZ(nextPoint);
                // The end point snaps to ground height only when the difference is under 1 unit,
                // so a large height gap keeps the computed height.
                if (yValue != nextPoint.y && Mathf.Abs(yValue - nextPoint.y) < 1f)
                {
                    nextPoint.y = yValue;
                }

                player.m_ModelAniMoveDes = nextPoint;
                player.m_UnitSkillPos = player.Position;
                // 野蛮人 全体技能
                if(skillConfig.Skill_value2[i] == 7010119)
                {
                    // Every unit in the caster's faction whose ResID equals this id is stopped,
                    // switched to attack behaviour, given the fixed follow-up skill, and made to
                    // cast it once at the caster's target.
                    for(int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++ )
                    {                       
                        if(Singleton<BattleLogic>.Instance.battleUnitList[j].ResID == 7010119 && Singleton<BattleLogic>.Instance.battleUnitList[j].GetFactionType() == player.GetFactionType())
                        {
                            Singleton<BattleLogic>.Instance.battleUnitList[j].StopMove();

                            Singleton<BattleLogic>.Instance.battleUnitList[j].StopUseSkill();
                            Singleton<BattleLogic>.Instance.battleUnitList[j].setLifeState(ELifeState.Attack);
                            Singleton<BattleLogic>.Instance.battleUnitList[j].ChangeAIBehavior(EAIBehavior.Attack);
                            SkillConfig changeSkillConfig = Singleton<DataManager>.Instance.GetSkillData(541151);

                            Singleton<BattleLogic>.Instance.battleUnitList[j].InitAnimData(changeSkillConfig.Skillbaseid);
                            Singleton<BattleLogic>.Instance.battleUnitList[j].skillBagManger.AddAcitveSkill(541151, false);

                            Singleton<BattleLogic>.Instance.battleUnitList[j].AttackTarget = player.AttackTarget;
                            Singleton<BattleLogic>.Instance.battleUnitList[j].MaxAttackTimes = 1;
                            
                            // Each matching unit plays the follow-up with reinit and its own
                            // finish callback.
                            Singleton<BattleLogic>.Instance.battleUnitList[j].skillBagManger.PlaySkill(541151, Singleton<BattleLogic>.Instance.battleUnitList[j].skillFinishCallback, true);

                        }
                    }

                }
                break;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_Damage)
            {
				// The Damage entry moves the caster like MoveSkill but does not break the loop, so
				// later entries still run.
				if (player.AttackTarget == null)
				{
					return;
				}
                Vector3 v = Vector3.Normalize(new Vector3(player.AttackTarget.Position.x, 0f, player.AttackTarget.Position.z)
                        - new Vector3(player.Position.x, 0f, player.Position.z));

                Vector3 nextPos = player.AttackTarget.Position - v * (player.AttackTarget.m_modelRadius + player.m_modelRadius + 0.6f);
                // This also requires the same nav area as the caster, so the move never crosses to
                // a disconnected region.
                if (!AstarPath.active.IsPosCanReach(nextPos) || AstarPath.active.GetPosArea(player.Position) != AstarPath.active.GetPosArea(nextPos))
                {
                    // If the point is unreachable or lies in another nav area, the destination
                    // stays at the caster's current position.
                    nextPos = player.Position;
                }
                player.m_ModelAniMoveDes = nextPos;
                player.m_UnitSkillPos = player.Position;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_DieUnitCleanCD)
            {
                // The handler clears the cooldown on each enemy kill credited to the caster until
                // SkillFinish removes it.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, handleDieEventCleanCD);
                break;
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_ReviveSelf)
            {
                player.BRevival = true; //处于复活状态
            }
            else if (skillConfig.Skill_type_list[i] == (int)ESkillType.ESkillType_CritEventCleanCD)
            {
                // The four refresh charges are refilled only when more than CDMaxTime - 1 seconds
                // have passed since the last refill. With a 10 s cooldown, that is at least 9 s.
                if (Time.time - lastRefreshChargeTime > CDMaxTime - 1)
                {
                    lastRefreshChargeTime = Time.time;
                    // Example: with a 10 s cooldown, casts 9.5 s apart refill and casts 8 s apart
                    // keep the old count.
                    RefreshCDCount = 4;//次数
                }
                // The crit handler stays registered until SkillFinish removes it at the end of
                // this cast.
                Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_skill_Crit, handleCritEnvent);
                break;
            }
        }

        if (CastType == ECastType.ECast_Normal)
        {
            //清空攻击目标的buff
            List<Buff> bufflist = player.buffManager.GetBuffbyType(EBuffType.EBuffType_NormalAttackCleanIncBuff);
            // Buffs are stripped only when the caster has the cleaning buff and the target is a
            // living enemy.
            if (bufflist.Count > 0 && player.AttackTarget != null && !player.AttackTarget.isDeath() &&
                player.AttackTarget.GetFactionType() != player.GetFactionType())
            {
                for (int i = 0; i < player.AttackTarget.buffManager.buffList.Count; i++)
                {
                    Buff buff = player.AttackTarget.buffManager.buffList[i];
                    // Only buffs with a positive remaining time are considered. Buffs with zero or
                    // negative time stay in place.
                    if (0 < buff.BuffTime)
                    {
                        int typeBuff = (int)buff.BuffType;
                        bool bHASAttr = false;

                        if (typeBuff == (int)EBuffType.EBuffType_Attribute)
                        {
                            for (int j = 0; j < buff.buffConfig.Attribute_pct.Count; j++)
                            {
                                if (buff.buffConfig.Attribute_pct[j] > 0)
                                {
                                    bHASAttr = true;
                                }
                                if (buff.buffConfig.Attribute[j] > 0)
                                {
                                    bHASAttr = true;
                                }
                            }
                        }

                        // Any buff type from EBuffType_ADDHP upward is removed, as is an Attribute
                        // buff with any positive value. The index steps back after each removal so
                        // the next buff is not skipped.
                        if (typeBuff >= (int)EBuffType.EBuffType_ADDHP || bHASAttr)
                        {
                            player.AttackTarget.buffManager.RemoveBuff(buff.BuffID);
                            i--;
                        }
                    }
                }
            }

            bufflist = player.buffManager.GetBuffbyType(EBuffType.EBuffType_NormalAttackAddFriendHp);
            if (bufflist.Count > 0)
            {
                Buff bb = bufflist[0];
                // Traced with Value1 3: PrePlayLogic sees PlayTimes 0, 1 and 2 on the first three
                // casts. On the fourth it sees 3, drops it to 0 and heals, and the cast then
                // raises it to 1. Heals therefore land on casts 4, 7, 10 and so on.
                if (bb.buffConfig.Value1 <= PlayTimes)
                {
                    // Consumes Value1 normal attacks from PlayTimes. PlayTimes is the same counter
                    // the event charges are compared against in IsCanUse, so lowering it here also
                    // frees charges.
                    PlayTimes -= bb.buffConfig.Value1;
                    Unit lowestHpAlly = null;
                    float minHpPct = 1f;
                    for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; i++)
                    {
                        Unit uu = Singleton<BattleLogic>.Instance.battleUnitList[i];
                        // The caster, dead units, units with target seeking off and summons are
                        // never picked.
                        if (uu.GetFactionType() == player.GetFactionType() && uu != player &&
                            !uu.isDeath() && !uu.State_SeekTargetOff && !uu.isSummonUnit)
                        {
                            float f = uu.HP * 1.0f / uu.MaxHP;
                            // minHpPct starts at 1, so an ally at full HP is never chosen.
                            // Example: allies at 30 of 100 and 80 of 100 give the first one.
                            if (f < minHpPct)
                            {
                                minHpPct = f;
                                lowestHpAlly = uu;
                            }
                        }
                    }

                    if (lowestHpAlly != null)
                    {
                        // The heal is the ally's MaxHP scaled by Value2 and PCT_CHANGE_1, with the
                        // caster passed as its source.
                        lowestHpAlly.IncHP((int)(lowestHpAlly.MaxHP * bb.buffConfig.Value2 * GlobalVariable.PCT_CHANGE_1), false, player);
                    }
                }
            }
        }
    }

    private void HandleSkillEvent(object obj)
    {
        Unit attack = (Unit)obj;
        // Crits by any friendly unit count, the caster included, as long as that unit is
        // performing a normal attack.
        if (attack.GetFactionType() == player.GetFactionType() && attack.currentSkill != null)
        {
            if (attack.currentSkill.CastType == ECastType.ECast_Normal)
            {
                critNum += 1;
            }
        }
    }

    /// <summary>
    /// 技能攻击点反馈
    /// </summary>
    /// <param name="iskillId"></param>
    /// <param name="param"></param>
    public void SkillLogicPointFinishCallback(int iskillId, object param)
    {
        // The counter rises before the effects run, so the first attack point sees 1 and the last
        // sees MaxLogicNum.
        logicIndex++;

        // Every entry of the active config is processed in list order. Its limit is checked before
        // its rate roll, and an entry that returns ends the whole callback.
        for (int i = 0; i < skillConfig.Skill_type_list.Count; i++)
        {
            ESkillType iEffType_Type = (ESkillType)skillConfig.Skill_type_list[i];
            if (iEffType_Type == ESkillType.ESkillType_Null)
            {
                continue;
            }

            // All of these per-entry values are read up front by index, whatever the entry type.
            int randomPct = skillConfig.Skill_rate_list[i];
            int targetFaction = skillConfig.Skill_faction[i];
            int value1 = skillConfig.Skill_value1[i];
            int value2 = skillConfig.Skill_value2[i];
            int value3 = skillConfig.Skill_value3[i];
            int target_limit_id = skillConfig.Target_limit_id[i];
            int func_id = skillConfig.Target_func_id[i];
            int limit_id = skillConfig.Skill_type_limit_id[i];

            // A failing limit skips the entry without taking a roll.
            if (!limitCheck(limit_id, null))
            {
                continue;
            }

            // The rate is scaled by PCT_CHANGE_100 against a fresh roll each time, so the same
            // entry can pass at some attack points and fail at others.
            if (BattleFuncion.GetRandomPCT() <= randomPct * GlobalVariable.PCT_CHANGE_100)
            {
                switch (iEffType_Type)
                {
                    case ESkillType.ESkillType_TriggerSkill:
                        {
                            // The follow-up skill starts only on the last trigger point, so
                            // earlier points of this cast finish first. The current cast is
                            // stopped before the next one is played.
                            if (logicIndex == MaxLogicNum)
                            {
                                player.StopUseSkill();
                                // The follow-up uses the unit's own finish callback rather than
                                // this cast's FinishCallback.
                                player.skillBagManger.PlaySkill(value1, player.skillFinishCallback, false);
                            }
                        }
                        break;
                    case ESkillType.ESkillType_Damage:
                        {
                            // The area and both sizes come from the attack point's frame config,
                            // and the faction comes from this entry.
                            List<Unit> targetList = GetTargetList(param, targetFaction);
                            if (player.UnitType == EUnitType.Terrorists)
                            {
                                // A terrorist unit targets itself, and BoomDamage fires at most
                                // once for each trigger point that hits any hero.
                                player.AttackTarget = player;
                                for (int a = 0; a < targetList.Count; a++)
                                {
                                    if (targetList[a].UnitType == EUnitType.Hero)
                                    {
                                        Singleton<BattleSSSLogic>.Instance.BoomDamage();
                                        break;
                                    }
                                }
                                // A terrorist unit's hit also reaches its own faction within the
                                // same area. Its HP was set to 0 when the cast started.
                                List<Unit> targetlistss = GetTargetList(param, (int)ESkillTargetType.ESkillTargetType_friend);
                                for (int aa = 0; aa < targetlistss.Count; aa++)
                                {
                                    targetList.Add(targetlistss[aa]);
                                }
                            }

                            // The attack point data is also needed for the knockback settings
                            // inside the loop.
                            AttackPointCallBackInfo point = (AttackPointCallBackInfo)param;

                            int tempInt = 0;
                            if (value1 != 0)
                            {
                                // Temporary attack bonus for this hit. The integer value1 is split
                                // evenly across the trigger points before scaling, so the whole
                                // cast applies value1 once. The split is integer division and
                                // truncates: value1 7 over MaxLogicNum 2 gives 3. Subtracting 1
                                // turns the multiplier into an addition on top of the base Attack.
                                tempInt = (int)(player.Attack * ((value1 / MaxLogicNum) * GlobalVariable.PCT_CHANGE_1 - 1));
                                // AddAttack is raised only around the damage loop so
                                // CalculationDamageAndShow sees the boosted attack. It must stay
                                // paired with the subtraction below.
                                player.AddAttack += tempInt;
                            }

                            try
                            {
                                for (int ii = 0; ii < targetList.Count; ii++)
                                {
                                    // The per-target limit is checked before any hit roll or
                                    // knockback.
                                    if (!limitCheck(target_limit_id, targetList[ii]))
                                    {
                                        continue;
                                    }

                                    // Knockback is skipped for skills marked with the Xiru type.
                                    if (point.AttackPointFrameConfig.Repel && !bxiru)
                                    {
                                        // Knockback is applied before the hit roll, so a target
                                        // that dodges can still be pushed back.
                                        targetList[ii].HitBack(player, point.AttackPointFrameConfig);
                                    }

                                    DamageResult result = new DamageResult();
                                    // The result starts as Miss and is replaced only when damage
                                    // is actually dealt.
                                    result.Type = EDamageType.Miss;
                                    if (value2 != 0)
                                    {
                                        // IsHitMust comes from the base class and skips the hit
                                        // roll when set.
                                        if (!IsHitMust && !BattleFuncion.CalculationHit(player, targetList[ii]))
                                        {
                                            targetList[ii].ShowMiss(player);
                                            result.Type = EDamageType.Miss;
                                            // A miss skips on-hit buffs and the func call for this
                                            // target, just as the Miss check below does for
                                            // computed damage.
                                            continue;
                                        }
                                        result.Type = EDamageType.Normal;
                                        // A non-zero value2 deals fixed damage but still needs a
                                        // hit roll unless IsHitMust is set.
                                        targetList[ii].DecHP(value2, false, skillConfig.Skill_hit_effect, skillConfig.Skill_hit_pos_type, player, true, EHeroHeadTextLevel.HP);
                                    }
                                    else
                                    {
                                        // The calculation also shows the number and the hit
                                        // effect, and its result type decides whether the on-hit
                                        // steps below run.
                                        result = BattleFuncion.CalculationDamageAndShow(player, targetList[ii], IsHitMust, IsCritMust, skillConfig.Skill_hit_effect, skillConfig.Skill_hit_pos_type);
                                    }

                                    if (result.Type == EDamageType.Miss)
                                    {
                                        continue;
                                    }
                                    // This check uses the config's integer Cast_type, while other
                                    // checks in the class use the CastType property.
                                    if (skillConfig.Cast_type == (int)ECastType.ECast_Normal)
                                    {
                                        // On-hit buffs run only for normal attacks and only on
                                        // targets that were actually hit.
                                        List<Buff> bufflist = player.buffManager.GetBuffbyType(EBuffType.EBuffType_AttackEffect);
                                        for (int k = 0; k < bufflist.Count; k++)
                                        {
                                            Buff buff = bufflist[k];
                                            buff.AttackEffectLogic(targetList[ii]);
                                        }
                                    }

                                    if (func_id != 0)
                                    {
                                        // The func runs once per target that was hit.
                                        FuncCheck(func_id, targetList[ii]);
                                    }
                                }


                                // The double-self summon triggers at most once per trigger point,
                                // from the first buff whose effect check passes.
                                if (skillConfig.Cast_type == (int)ECastType.ECast_Normal)
                                {
                                    List<Buff> bufflist = player.buffManager.GetBuffbyType(EBuffType.EBuffType_DoubleSelf);
                                    for (int k = 0; k < bufflist.Count; k++)
                                    {
                                        Buff buff = bufflist[k];
                                        if (buff.GetEffectOK())
                                        {
                                            Singleton<BattleLogic>.Instance.AddSummonDoubleSelf(player, buff.buffConfig.Value2);
                                            break;
                                        }
                                    }
                                }
                            }
                            catch (System.Exception ex)
                            {
                                // A throw from any target is logged, and the targets after it at
                                // this attack point are not processed.
                                Debug.LogError(ex);
                            }


                            // Undoes the bonus from above. It sits after the try/catch so the
                            // bonus is taken back even if a target throws, and AddAttack never
                            // keeps a stale amount between hits.
                            if (value1 != 0)
                            {
                                player.AddAttack -= tempInt;
                            }
                        }
                        break;
                    case ESkillType.ESkillType_Bullet:
                        {
                            AttackPointCallBackInfo point = (AttackPointCallBackInfo)param;
                            Vector3 pos = Vector3.zero; ;
                            // Without a bone name, or when the bone is not found, the bullet
                            // starts from the world origin.
                            if (!string.IsNullOrEmpty(point.AttackPointFrameConfig.BulletBoneName))
                            {
                                Transform tr = player.getBindPoint(point.AttackPointFrameConfig.BulletBoneName);
                                if (tr != null)
                                {
                                    pos = tr.position;
                                    Vector3 offset = point.AttackPointFrameConfig.DamagePos.GetVector3();
                                    if (offset != Vector3.zero)
                                    {
                                        Vector3 tempV = Vector3.zero;
                                        // The offset is read in reverse along each axis. Example:
                                        // DamagePos (1, 0, 2) puts the bullet 2 units behind the
                                        // bone and 1 to its left.
                                        tempV += -offset.z * tr.forward;
                                        tempV += offset.y * tr.up;
                                        tempV += -offset.x * tr.right;
                                        pos += tempV;
                                    }
                                }
                            }
                            // value1 is the bullet id, and the bullet is aimed at the current
                            // attack target.
                            Bullet b = Singleton<BulletManager>.Instance.CreateBulletID(player, player.AttackTarget, value1, pos);
                            b.IsHitMust = IsHitMust;
                            b.IsCritMust = IsCritMust;
                            // Bullet bonus damage is split across trigger points using integer
                            // division, so value2 5 with 2 points gives 2 per bullet.
                            b.damageAdd = value2 / MaxLogicNum;
                            b.skillType = CastType;
                        }
                        break;
                    case ESkillType.ESkillType_Heal:
                        {
                            List<Unit> targetList = GetTargetList(param, targetFaction);
                            for (int ii = 0; ii < targetList.Count; ii++)
                            {
                                // Targets that fail the per-target limit are skipped and healed
                                // neither way.
                                if (!limitCheck(target_limit_id, targetList[ii]))
                                {
                                    continue;
                                }
                                if (value1 != 0)
                                {
                                    // The heal is value1 as a fraction of max HP, split across
                                    // trigger points. A fixed value2 heal is used only when value1
                                    // is zero.
                                    targetList[ii].IncHP((int)(targetList[ii].MaxHP * value1 / MaxLogicNum * GlobalVariable.PCT_CHANGE_1));
                                }
                                else if (value2 != 0)
                                {
                                    // The fixed heal is applied as is to each target, once per
                                    // trigger point, without a split.
                                    targetList[ii].IncHP(value2);
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_TriggerBuff:
                        {
                            if (param == null)
                            {
                                // A nested object initializer without "new" assigns into the
                                // AttackPointFrameConfig that the AttackPointCallBackInfo
                                // constructor already created. The cast-range values from the
                                // config stand in for frame data when the callback came without a
                                // point.
                                param = new AttackPointCallBackInfo() { AttackPointFrameConfig = { SeekAgu1 = skillConfig.Cast_parameter1 * GlobalVariable.METRE_CHANGE, SeekAgu2 = skillConfig.Cast_parameter2 * GlobalVariable.METRE_CHANGE, SeekType = skillConfig.Cast_range_type } };
                            }
                            if (skillConfig.Skill_faction[i] == (int)ESkillTargetType.ESkillTargetType_self)
                            {
                                // Self buffs name the caster as their own source.
                                player.buffManager.AddBuff(value1, player);
                            }
                            else if (skillConfig.Skill_faction[i] == (int)ESkillTargetType.ESkillTargetType_friend)
                            {
                                // The friend mode buffs every living ally on the battlefield,
                                // whatever the range. The limit is checked for each unit before
                                // its faction.
                                for (int ii = 0; ii < Singleton<BattleLogic>.Instance.battleUnitList.Count; ii++)
                                {
                                    if (Singleton<BattleLogic>.Instance.battleUnitList[ii].isDeath())
                                    {
                                        continue;
                                    }
                                    if (!limitCheck(target_limit_id, Singleton<BattleLogic>.Instance.battleUnitList[ii]))
                                    {
                                        continue;
                                    }
                                    if (Singleton<BattleLogic>.Instance.battleUnitList[ii].GetFactionType() == player.GetFactionType())
                                    {
                                        Singleton<BattleLogic>.Instance.battleUnitList[ii].buffManager.AddBuff(value1, player);
                                    }
                                }
                            }
                            else
                            {
                                // Any other faction uses the point's area search, filtered by the
                                // per-target limit.
                                List<Unit> targetList = GetTargetList(param, targetFaction);
                                for (int ii = 0; ii < targetList.Count; ii++)
                                {
                                    if (!limitCheck(target_limit_id, targetList[ii]))
                                    {
                                        continue;
                                    }
                                    targetList[ii].buffManager.AddBuff(value1, player);
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_CaptainBuff:
                        // A captain buff entry placed in an active skill is only logged, and
                        // nothing is applied.
                        Debug.LogError("skill id=" + SkillID + "  队长被动配置在主动里面 ？");
                        break;
                    case ESkillType.ESkillType_SummonBuffer:
                        // The map buff is placed at the current attack target's position.
                        Singleton<BattleLogic>.Instance.mapBuffManager.AddBuff(value1, player.AttackTarget.Position);
                        break;
                    case ESkillType.ESkillType_SummonMonster:
                        // The summon call takes value1, value2 and value3 from the entry, with no
                        // position offset.
                        Singleton<BattleLogic>.Instance.AddSummonUnit(player, value1, value2, Vector3.zero, true, value3);
                        break;
                    case ESkillType.ESkillType_SummonMonsterObj:
                        // value3 is scaled by PCT_CHANGE_1 before it is passed to the bomb summon.
                        Singleton<BattleLogic>.Instance.AddSummonBomb(player, value1, value2, Vector3.zero, value3 * GlobalVariable.PCT_CHANGE_1);
                        break;
                    case ESkillType.ESkillType_NewSelf:
                        {
                            // The clone uses a fresh unique id and the caster's ResID.
                            Monster doubleUnit = new Monster(Singleton<BattleLogic>.Instance.GetUniqueID(), player.ResID);
                            // The spawn point 2 units ahead is taken now. The clone appears later,
                            // once loading finishes.
                            Vector3 pos = player.RootTrans.TransformPoint(Vector3.forward * 2f);
                            // The clone is configured inside the load callback, so it exists only
                            // after its resources finish loading.
                            doubleUnit.LoadInstanceResrouces(delegate(object LoadBack)
                            {
                                doubleUnit.Instance();
                                doubleUnit.Position = pos;
                                doubleUnit.AttackTarget = player;
                                // AttackTarget is set to the caster only so that
                                // CheckAttackPosition places the clone next to it, and it is
                                // cleared right after.
                                doubleUnit.Position = Singleton<BattleLogic>.Instance.CheckAttackPosition(doubleUnit);
                                doubleUnit.AttackTarget = null;
                                doubleUnit.SetFactionType(player.GetFactionType());
                                doubleUnit.SetAiState(true);
                                doubleUnit.ChangeAIBehavior(EAIBehavior.Idle);
                                doubleUnit.followTarget = player;
                                doubleUnit.Rotation = player.Rotation;
                                // value1 sets the clone's MaxAttackTimes, and the clone is
                                // silenced with its blood bar hidden.
                                doubleUnit.MaxAttackTimes = value1;
                                doubleUnit.State_Silent = true;
                                doubleUnit.BdoubleSelf = true;
                                doubleUnit.VisibelBloodBar(false);
                                Singleton<BattleLogic>.Instance.AddBattleUnit(doubleUnit);
                            }, null);
                        }
                        break;
                    case ESkillType.ESkillType_Shapeshift:
                        {
                            if (player == null)
                            {
                                break;
                            }
                            // value1, value2 and value3 are passed straight to the unit's
                            // shapeshift.
                            player.Shapeshift(value1, value2, value3);
                        }
                        break;
                    case ESkillType.ESkillType_ShapeshiftBack:
                        {
                            if (player == null)
                            {
                                break;
                            }
                            // Reverting uses only value2.
                            player.ShapeshiftReturn(value2);
                        }
                        break;

                    //如果crit >= 步骤为6时  近战  类型是  target_dodge 或substitute_attack
                    case ESkillType.ESkillType_ADDCriEvent:
                        {
                            // Every crit from a friendly normal attack, counted in critNum, lets
                            // the cast run one more trigger point. With 2 crits the cast is ended
                            // at logicIndex 8.
                            if (critNum + 6 <= logicIndex)
                            {
                                player.StopUseSkill();
                                SkillFinish(SkillID);
                            }
                        }
                        break;
                    case ESkillType.ESkillType_RandomBlink:
                        {
                            // Candidates are units of the attack target's faction within twice the
                            // scaled attack range of the caster, so an attack target must be set.
                            List<Unit> targetlist = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(player.Position, skillConfig.Atk_range * GlobalVariable.METRE_CHANGE * 2, player.AttackTarget.GetFactionType());

                            // The blink flags are set even when no candidate is found, so
                            // SkillFinish still tries to return the unit.
                            isRandomBlink = true;
                            player.State_Blink = true;
                            if (targetlist.Count > 0)
                            {
                                // A random candidate becomes the new attack target.
                                int targetIndex = BattleFuncion.GetRandom(0, targetlist.Count - 1);
                                player.AttackTarget = targetlist[targetIndex];
                                // v points from the target toward the caster. A dist of 1.5 lands
                                // on the caster's side of the target and -1.5 lands on the far
                                // side.
                                Vector3 v = Vector3.Normalize(player.Position - player.AttackTarget.Position);

                                float dist = 1.5f;
                                if (value1 == 0)
                                {
                                    if (logicIndex % 1 == 0)
                                    {
                                        dist = -1.5f;
                                    }
                                }

                                Vector3 targetPos = player.AttackTarget.Position + v * dist;
                                // An unreachable spot leaves the caster where it is, but it still
                                // turns to face the new target.
                                if (!AstarPath.active.IsPosCanReach(targetPos))
                                {
                                    targetPos = player.Position;
                                }
                                // The blink keeps the height the cast started at, so the new
                                // position does not take the target's or the nav position's
                                // height.
                                targetPos.y = startPosition.y;
                                player.Position = targetPos;
                                player.Rotation = Quaternion.LookRotation(new Vector3(player.AttackTarget.Position.x, 0f, player.AttackTarget.Position.z)
                                    - new Vector3(player.Position.x, 0f, player.Position.z));
                            }
                        }
                        break;

                    case ESkillType.ESkillType_RandomPositionMapBuff:
                        {
                            // The count is clamped to 1 through 5. The first buff goes straight
                            // ahead and the others use the four angles below, so iEuler[j - 1]
                            // never goes past index 3.
                            int count = BattleFuncion.GetRandom(value2, value3);
                            if (count == 0)
                            {
                                // A roll of 0 becomes 1 and anything above 5 becomes 5. For
                                // example, a roll of 7 gives 5 buffs.
                                count = 1;
                            }
                            if (count > 5)
                            {
                                count = 5;
                            }
                            // Angles in degrees, used in order for the second through fifth buffs.
                            int[] iEuler = new int[4] { 30, -30, 60, -60 };
                            for (int j = 0; j < count; j++)
                            {
                                Vector3 targetPos = player.Position;

                                if (j == 0)
                                {
                                    // The first map buff always lands 4 units straight ahead of
                                    // the caster.
                                    targetPos = player.RootTrans.TransformPoint(Vector3.forward * 4f);
                                }
                                else
                                {
                                    Quaternion q = Quaternion.Euler(new Vector3(0f, iEuler[j - 1], 0f));
                                    Vector3 posreverse = q * player.RootTrans.forward;

                                    Vector3 pos = posreverse.normalized;
                                    // Side buffs land about 3 to 5 units from the caster, at 30
                                    // and 60 degrees either side of facing.
                                    targetPos = player.Position + pos * BattleFuncion.GetRandom(30, 50) * 0.1f;
                                }
                                // Each map buff is placed with value1 as its id and the caster as
                                // its owner.
                                Singleton<BattleLogic>.Instance.mapBuffManager.AddBuff(value1, targetPos, player);
                            }
                        }
                        break;
                    case ESkillType.ESkillType_ChangePosition:
                        {
                            Unit targetUnit = null;

                            // The search circle is centred on the cast's start position with
                            // radius Atk_range times 0.2, and it uses the attack target's faction.
                            List<Unit> targetlist = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(startPosition, skillConfig.Atk_range * 0.2f , player.AttackTarget.GetFactionType());

                            if (targetlist.Count > 0)
                            {
                                float maxDis = 0;
                                for (int j = 0; j < targetlist.Count; j++)
                                {
                                    // Only heroes and monsters are candidates. Other unit types
                                    // are never swapped.
                                    if (targetlist[j].UnitType == EUnitType.Hero || targetlist[j].UnitType == EUnitType.Monster)
                                    {
                                        float dis1 = Vector3.Distance(targetlist[j].Position, player.Position);
                                        // Swaps places with the farthest hero or monster in range
                                        // that is not in a duel and shares the caster's nav area.
                                        if (dis1 > maxDis && !targetlist[j].State_JueDou && AstarPath.active.GetPosArea(targetlist[j].Position) == AstarPath.active.GetPosArea(player.Position))
                                        {
                                            maxDis = dis1;
                                            targetUnit = targetlist[j];
                                        }
                                    }
                                }
                            }

                            if (targetUnit != null)
                            {
                                // The two units swap positions directly, with no reachability
                                // check beyond the matching nav area.
                                Vector3 v = targetUnit.Position;
                                targetUnit.Position = player.Position;
                                player.Position = v;
                            }

                        }
                        break;

                    case ESkillType.ESkillType_JueDou:
                        {
                            if (player.AttackTarget == null ||
                                (player.AttackTarget != null && player.AttackTarget.isDeath()))
                            {
                                // A missing or dead target is replaced by the unit's choice for
                                // its current skill, and it is dropped again if it lies beyond
                                // attackDistance.
                                player.AttackTarget = player.GetSkillTarget(player.currentSkill);

                                if (player.AttackTarget != null && Vector3.Distance(player.Position, player.AttackTarget.Position) > player.attackDistance)
                                {
                                    player.AttackTarget = null;
                                }
                            }

                            if (player.AttackTarget == null || player.AttackTarget.isBoss)
                            {
                                // Returning skips the remaining effect entries of this trigger
                                // point, so nothing after a failed or boss-target duel is applied.
                                return;
                            }

                            // Both sides get the same buff id, each with the other as its source,
                            // which ties the pair together.
                            player.buffManager.AddBuff(value1, player.AttackTarget);
                            player.AttackTarget.buffManager.AddBuff(value1, player);

                            // The opponent stops its own skill, targets the caster and goes back
                            // to thinking, which locks it onto the duel.
                            player.AttackTarget.StopUseSkill();
                            player.AttackTarget.AttackTarget = player;
                            player.AttackTarget.ChangeAIBehavior(EAIBehavior.Think);
                            // Any pending control move of the caster is cleared.
                            player.controlMoveToPosition = Vector3.zero;

                            // Moving by control is turned off only when the duelist is the hero
                            // under player control.
                            if (player == Singleton<BattleLogic>.Instance.m_currentControlHero)
                            {
                                Singleton<BattleLogic>.Instance.isCanControlMove = false;
                            }

                        }
                        break;

                    case ESkillType.ESkillType_ProfessionAddBuff:
                        {
                            // A value1 other than 0 or 1 applies the buff to matching units of
                            // both factions.
                            for (int jj = 0; jj < Singleton<BattleLogic>.Instance.battleUnitList.Count; jj++)
                            {
                                Unit uu = Singleton<BattleLogic>.Instance.battleUnitList[jj];
                                if (!uu.isDeath())
                                {
                                    // value1 0 limits the buff to allies and 1 to enemies. value2
                                    // is the profession to match.
                                    if (value1 == 0 && uu.GetFactionType() != player.GetFactionType())
                                    {
                                        continue;
                                    }
                                    else if (value1 == 1 && uu.GetFactionType() == player.GetFactionType())
                                    {
                                        continue;
                                    }
                                    if (uu.Profession == (EProfession)value2)
                                    {
                                        // The value3 buff is added with no source unit.
                                        uu.buffManager.AddBuff(value3); ;
                                    }
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_ChangeSkillCD:
                        {
                            List<Unit> targetList = GetTargetList(param, targetFaction);
                            for (int ii = 0; ii < targetList.Count; ii++)
                            {
                                // value1 is scaled by TIME_CHANGE and added to each target's
                                // controlled skill cooldown, so a negative value1 shortens it.
                                if (targetList[ii].playerControlSkill != null)
                                {
                                    //策划说只需要增加减少CD
                                    targetList[ii].playerControlSkill.currentCDTime += value1 * GlobalVariable.TIME_CHANGE;
                                }

                            }
                        }
                        break;
                    case ESkillType.ESkillType_TheMonkeyKing:
                        {
                            // The spawn point is taken once, and both clones start there.
                            Vector3 pos = player.RootTrans.TransformPoint(Vector3.forward * 2f);
                            // Both clones start from the same spot and are spread apart by
                            // CheckAttackPosition. They load asynchronously, so they appear later,
                            // not during this call.
                            for (int aa = 0; aa < 2; aa++)
                            {
                                Monster doubleUnit = new Monster(Singleton<BattleLogic>.Instance.GetUniqueID(), player.ResID);
                                doubleUnit.LoadInstanceResrouces(delegate(object LoadBack)
                                {
                                    doubleUnit.Instance();
                                    doubleUnit.isSummonUnit = true;
                                    doubleUnit.Position = pos;
                                    doubleUnit.AttackTarget = player;
                                    doubleUnit.Position = Singleton<BattleLogic>.Instance.CheckAttackPosition(doubleUnit);
                                    doubleUnit.AttackTarget = null;
                                    doubleUnit.SetFactionType(player.GetFactionType());
                                    doubleUnit.SetAiState(true);
                                    doubleUnit.Level = player.Level;
                                    // Each clone takes the caster's level and rebuilds its
                                    // attributes before receiving the value1 buff.
                                    doubleUnit.initAttribute(null);
                                    doubleUnit.ChangeAIBehavior(EAIBehavior.Idle);
                                    doubleUnit.followTarget = player;
                                    doubleUnit.Rotation = player.Rotation;
                                    doubleUnit.State_Silent = true;
                                    doubleUnit.VisibelBloodBar(false);
                                    doubleUnit.buffManager.AddBuff(value1);
                                    // Target seeking is turned off, so the clones are also left
                                    // out of searches that skip such units.
                                    doubleUnit.State_SeekTargetOff = true;

                                    Singleton<BattleLogic>.Instance.AddBattleUnit(doubleUnit);
                                }, null);
                            }
                        }
                        break;

                    case ESkillType.ESkillType_BigFrozen:
                        {
                            List<Unit> targetList = GetTargetList(param, targetFaction);

                            for (int j = 0; j < targetList.Count; j++)
                            {
                                Unit target = targetList[j];
                                // Only targets that currently carry a Frozen buff are affected.
                                if (target.buffManager.GetBuffbyType(EBuffType.EBuffType_Frozen).Count > 0)
                                {
                                    // The damage here always hits and shows no hit effect. Targets
                                    // without a Frozen buff are left alone.
                                    BattleFuncion.CalculationDamageAndShow(player, target, true, IsCritMust, string.Empty, 0);
                                    BattleFuncion.ShowEffect("rz004_2a2_effectpkg", target.VFootPoint.position, false, 3f);
                                }
                            }
                        }
                        break;

                    case ESkillType.ESkillType_BigFrozenAOE:
                        {
                            List<Unit> targetList = GetTargetList(param, targetFaction);

                            for (int j = 0; j < targetList.Count; j++)
                            {
                                Unit target = targetList[j];
                                if (target.buffManager.GetBuffbyType(EBuffType.EBuffType_Frozen).Count > 0)
                                {
                                    BattleFuncion.ShowEffect("rz004_2a2_effectpkg", target.VFootPoint.position, false, 3f);
                                    // value2 is the splash radius in tenths: 30 gives 3 units
                                    // around each frozen target. Damage is always a hit.
                                    List<Unit> targetlist1 = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(target.Position, value2 * GlobalVariable.METRE_CHANGE, target.GetFactionType());
                                    for (int k = 0; k < targetlist1.Count; k++)
                                    {
                                        BattleFuncion.CalculationDamageAndShow(player, targetlist1[k], true, IsCritMust, string.Empty, 0);
                                    }
                                }
                            }
                        }
                        break;

                    case ESkillType.ESkillType_CleanFriendDeBuff:
                        {
                            for (int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++)
                            {
                                Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[j];

                                // Dead units and units with target seeking off are skipped.
                                if (unit.isDeath() || unit.State_SeekTargetOff) 
                                    continue;

                                if (unit.GetFactionType() != player.GetFactionType()) 
                                    continue;

                                // Unlike the enemy buff cleanup, this one does not check BuffTime,
                                // so untimed debuffs are removed as well.
                                for (int k = 0; k < unit.buffManager.buffList.Count; k++)
                                {
                                    Buff buff = unit.buffManager.buffList[k];
                                    // Buff types below 10 are treated as removable here. The
                                    // exception is Attribute buffs: those are kept when any
                                    // attribute or percentage value is positive.
                                    if((int)buff.BuffType < 10)
                                    {
                                        if (buff.BuffType == EBuffType.EBuffType_Attribute)
                                        {
                                            bool bHaveAdd = false;
                                            for (int ss = 0; ss < buff.buffConfig.Attribute_pct.Count; ss++)
                                            {
                                                if (buff.buffConfig.Attribute_pct[ss] > 0)
                                                {
                                                    bHaveAdd = true;
                                                    break;
                                                }
                                                else if(buff.buffConfig.Attribute[ss] > 0)
                                                {
                                                    bHaveAdd = true;
                                                    break;
                                                }
                                            }
                                            if (bHaveAdd)
                                            {
                                                continue;
                                            }

                                        }
                                        unit.buffManager.RemoveBuff(buff.BuffID);
                                        // Assumes RemoveBuff takes the entry out of buffList.
                                        // Stepping k back keeps the next buff from being skipped.
                                        k--;
                                    }
                                }
                            }

                        }
                        break;
                    case ESkillType.ESkillType_RefreshLeaderSkill:
                        {
                            // The refresh applies only when the caster is not a leader itself.
                            if (!player.BTeamLader)
                            {
                                for (int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++)
                                {
                                    Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[j];

                                    if (unit.isDeath() || unit.State_SeekTargetOff)
                                        continue;

                                    if (unit.GetFactionType() != player.GetFactionType())
                                        continue;

                                    // Only the first living allied leader found is refreshed. The
                                    // loop stops there.
                                    if (unit.BTeamLader)
                                    {
                                        if (unit.playerControlSkill != null)
                                        {
                                            // The leader's controlled skill becomes ready at once.
                                            unit.playerControlSkill.currentCDTime = 0f;
                                        }
                                        break;
                                    }

                                }
                            }

                        }
                        break;
                    case ESkillType.ESkillType_EndCleanCD:
                        {
                            // The cooldown is cleared only when no refresh charges remain. Setting
                            // the count to 2 blocks another clear for the next two casts.
                            if (RefreshCDCount <= 0)
                            {
                                // Traced with one trigger point per cast: a clearing cast sets 2.
                                // The next PlaySkill spends one and leaves 1, so that cast does
                                // not clear. The cast after spends the last one, finds 0 and
                                // clears again. Because of this the clear lands on every second
                                // cast.
                                RefreshCDCount = 2;
                                currentCDTime = 0f;
                            }
                        }
                        break;
                    case ESkillType.ESkillType_NiuDunXiru:
                        {
                            List<Unit> targetList = GetTargetList(param, targetFaction);
                            AttackPointCallBackInfo point = (AttackPointCallBackInfo)param; 
                            for (int j = 0; j < targetList.Count; j++)
                            {
                                // Only attack points marked to repel pull or push here, and Xiru
                                // is not checked.
                                if (point.AttackPointFrameConfig.Repel)
                                {
                                    if(value1 == 1)//牧York怪
                                    { 
                                        // value1 1 knocks the targets back from the caster.
                                        // Otherwise the reference is the caster's target, with a
                                        // smaller factor.
                                        targetList[j].HitBack(player, point.AttackPointFrameConfig, true, 0.8f);
                                    }
                                    else
                                    { 
                                        // The push uses the caster's attack target as its
                                        // reference, so that target must be set.
                                        targetList[j].HitBack(player.AttackTarget, point.AttackPointFrameConfig, true, 0.5f);
                                    }
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_HealMinHPFriend:
                        {
                            // Damage to the target is the caster's Attack scaled by value1 and
                            // PCT_CHANGE_1, with no hit or crit roll.
                            if (player.AttackTarget != null)
                                player.AttackTarget.DecHP((int)(player.Attack * (value1 * GlobalVariable.PCT_CHANGE_1)), false, null, 1, player, false, EHeroHeadTextLevel.HP);

                            Unit lowestHpAlly = null;    
                            float minHpPct = 1f;
                            for (int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++)
                            {
                                Unit uu = Singleton<BattleLogic>.Instance.battleUnitList[j];
                                // Unlike the normal-attack heal, the caster itself can be chosen
                                // here.
                                if (uu.GetFactionType() == player.GetFactionType() && !uu.isDeath() 
                                    && !uu.isDeath() && !uu.State_SeekTargetOff && !uu.isSummonUnit)
                                {
                                    float f = uu.HP * 1.0f / uu.MaxHP;
                                    if (f < minHpPct)
                                    {
                                        minHpPct = f;
                                        lowestHpAlly = uu;
                                    }
                                }
                            }

                            if (lowestHpAlly != null)
                            {
                                // The heal uses the same amount as the damage dealt above.
                                lowestHpAlly.IncHP((int)(player.Attack * (value1 * GlobalVariable.PCT_CHANGE_1)), false, player);
                                BattleFuncion.ShowEffect("qs008_2a4_effectpkg", lowestHpAlly.VBodyPoint, false, 2f);
                            }

                        }
                        break;
                    case ESkillType.ESkillType_EnemytoFace:
                        {
                            // 野蛮人 把怪物吸到面前
                            if (player.AttackTarget.isBoss) break;
                            // Example: a target 4 units away is pulled a distance of 3 and ends 1
                            // unit from the caster.
                            float huadist = Vector3.Distance(player.Position, player.AttackTarget.Position);
                            if (huadist < 1f) break;

                            AttackPointFrameConfig pullConfig = new AnimationEditor.AttackPointFrameConfig();
                            // Pulls the target to stop 1 unit in front of the caster over 0.5 s.
                            // Targets already within 1 unit and bosses are left alone.
                            pullConfig.Distance = huadist - 1f;
                            pullConfig.Time = 0.5f;
                            pullConfig.MoveCurveStyle = false;
                            pullConfig.Repel = true;

                            // A hand-built config drives the pull through the same HitBack used
                            // for knockback, with a factor of 1.
                            player.AttackTarget.HitBack(player, pullConfig, true, 1f);
                        }
                        break;

                    case ESkillType.ESkillType_CleanEnemyIncBuff:
                        {
                            for (int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++)
                            {
                                // Dead units, units with target seeking off and units of the
                                // caster's faction are skipped.
                                Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[j];

                                if (unit.isDeath() || unit.State_SeekTargetOff)
                                    continue;

                                if (unit.GetFactionType() == player.GetFactionType())
                                    continue;

                                for (int k = 0; k < unit.buffManager.buffList.Count; k++)
                                {
                                    Buff buff = unit.buffManager.buffList[k];

                                    if (0 < buff.BuffTime)
                                    {
                                        bool bHASAttr = false;

                                        if (buff.BuffType == EBuffType.EBuffType_Attribute)
                                        {
                                            for (int ss = 0; ss < buff.buffConfig.Attribute_pct.Count; ss++)
                                            {
                                                if (buff.buffConfig.Attribute_pct[ss] > 0)
                                                {
                                                    bHASAttr = true;
                                                    break;
                                                }
                                                if (buff.buffConfig.Attribute[ss] > 0)
                                                {
                                                    bHASAttr = true;
                                                    break;
                                                }
                                            }
                                        }

                                        // Every buff type from EBuffType_ADDHP upward counts as a
                                        // beneficial buff to strip, as does an Attribute buff with
                                        // any positive value. Only timed buffs are checked,
                                        // because BuffTime must be above zero.
                                        if ((int)buff.BuffType >= (int)EBuffType.EBuffType_ADDHP)
                                        {
                                            bHASAttr = true;
                                        }

                                        if (bHASAttr)
                                        {
                                            unit.buffManager.RemoveBuff(buff.BuffID);
                                            // Same index step-back as in the friend debuff
                                            // cleanup. Without it, the buff after each removed one
                                            // would go unchecked.
                                            k--;
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case ESkillType.ESkillType_CleanSummonEnemy:
                        {
                            for (int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++)
                            {
                                Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[j];

                                if (unit.isDeath())
                                    continue;

                                if (unit.GetFactionType() == player.GetFactionType())
                                    continue;

                                if (unit.isSummonUnit)
                                {
                                    // Enemy summons are set to 0 HP directly, with no damage
                                    // display or killer recorded.
                                    unit.HP = 0;
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_Behead:
                        {
                            // 斩杀
                            if (player.AttackTarget != null && !player.AttackTarget.isDeath() &&
                                1f * player.AttackTarget.HP / player.AttackTarget.MaxHP < value1 * GlobalVariable.PCT_CHANGE_1)
                            {
                                // The threshold is value1 scaled by PCT_CHANGE_1, compared with
                                // the target's HP fraction.
                                ClearCD();
                            }

                        }
                        break;
                    case ESkillType.ESkillType_RandomATargetBuff:
                        {
                            // A fixed 10 by 10 round area is searched with no attack point data.
                            // Its centre is therefore the caster or its target, depending on
                            // Cast_range_target_type.
                            List<Unit> targetList = getTargetList(10f, 10f, ESkillRangeType.EBRT_Round, null, (ESkillTargetType)targetFaction);
                            if (targetList.Count > 0)
                            {
                                Unit target = targetList[0];
                                for (int ii = 1; ii < targetList.Count; ii++)
                                {
                                    if (!targetList[ii].isDeath())
                                    {
                                        // Picks the living unit with the lowest HP fraction within
                                        // a fixed radius of 10. The first entry is the starting
                                        // pick even if it is dead.
                                        if (target.HP * 1f / target.MaxHP > targetList[ii].HP * 1.0f / targetList[ii].MaxHP)
                                        {
                                            target = targetList[ii];
                                        }
                                    }
                                }
                                // The chosen unit receives the value1 buff with the caster as its
                                // source.
                                target.buffManager.AddBuff(value1, player);
                            }
                        }
                        break;
                    case ESkillType.ESkillType_SagaNewSelf:
                        {
                            // value3 is the fraction of current HP given up, out of 10000. The bar
                            // is refreshed by hand, guarding against a zero MaxHP.
                            player.HP = (int)(player.HP * GlobalVariable.PCT_CHANGE_1 * (10000 - value3));
                            player.SetBloodBar(player.MaxHP > 0 ? ((float)player.HP / (float)player.MaxHP) : 0);
                            // value1 and value2 are passed on to the new-self summon after the HP
                            // cost is paid.
                            Singleton<BattleLogic>.Instance.AddSageNewSelf(player, value1, value2);
                        }
                        break;
                    case ESkillType.ESkillType_SummonMonsterSeekOff:
                        {
                            // Same as SummonMonster, but with the final flag set and the fifth
                            // argument false.
                            Singleton<BattleLogic>.Instance.AddSummonUnit(player, value1, value2, Vector3.zero, false, value3,true);
                        }
                        break;
                    case ESkillType.ESkillType_SummonMonsterSeekOffTowBuff:
                        {
                            // value1 is the monster id here, not the caster's ResID.
                            Monster doubleUnit = new Monster(Singleton<BattleLogic>.Instance.GetUniqueID(), value1);
                            doubleUnit.LoadInstanceResrouces(delegate(object LoadBack)
                            {
                                doubleUnit.Instance();
                                // The position is taken inside the load callback, so it follows
                                // the caster's position when loading finishes.
                                Vector3 pos = player.RootTrans.TransformPoint(Vector3.forward * 2f);
                                doubleUnit.Position = pos;
                                doubleUnit.AttackTarget = null;
                                doubleUnit.SetFactionType(player.GetFactionType());
                                if (doubleUnit.GetFactionType() == EFactionType.Faction_hero)
                                {
                                    doubleUnit.SetBloodBarColor(EBloodBarType.Friend);
                                }
                                else
                                {
                                    doubleUnit.SetBloodBarColor(EBloodBarType.Enemy);
                                }
                                doubleUnit.Level = player.Level;
                                doubleUnit.initAttribute(null);
                                doubleUnit.SetAiState(player.GetAiState());
                                doubleUnit.ChangeAIBehavior(EAIBehavior.Think);
                                doubleUnit.followTarget = player;
                                doubleUnit.Rotation = player.Rotation;
                                doubleUnit.FormationIndex = 1;
                                doubleUnit.isSummonUnit = true;
                                doubleUnit.SummonParent = player;

                                BattleFuncion.ShowEffect("st_001_zhaohuan_effectpkg", doubleUnit.VFootPoint, false, 2f);
                                Singleton<BattleLogic>.Instance.AddBattleUnit(doubleUnit);

                                // The value2 and value3 buffs are added after the unit joins the
                                // battle.
                                doubleUnit.buffManager.AddBuff(value2);
                                doubleUnit.buffManager.AddBuff(value3);

                                // The summon is recorded in the caster's SummonMonsterList and
                                // linked back through SummonParent.
                                player.SummonMonsterList.Add(doubleUnit);

                                doubleUnit.State_SeekTargetOff = true;

                                doubleUnit.VisibelBloodBar(false);
                            }, null);
                        }
                        break;
                    case ESkillType.ESkillType_KillLessHp:
                        {
                            List<Unit> targetList = GetTargetList(param, targetFaction);
                            for (int j = 0; j < targetList.Count; j++)
                            {
                                // Executes non-boss targets whose HP fraction is below the value1
                                // threshold. HP is forced to 0 after the damage display.
                                if (!targetList[j].isBoss && targetList[j].HP * 1f / targetList[j].MaxHP < value1 * GlobalVariable.PCT_CHANGE_1)
                                {
                                    // The damage display uses the full current HP. HP is then
                                    // forced to 0 in case DecHP left any.
                                    targetList[j].DecHP((int)targetList[j].HP, true, null, 0, player, false, EHeroHeadTextLevel.HP);
                                    targetList[j].HP = 0;
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_DecTeamSkillCD:
                        {
                            for (int j = 0; j < Singleton<BattleLogic>.Instance.battleUnitList.Count; j++)
                            {
                                Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[j];

                                // Only living allied heroes other than the caster have their
                                // controlled skill shortened.
                                if (unit.isDeath() || unit.UnitType != EUnitType.Hero)
                                    continue;

                                if (unit.GetFactionType() != player.GetFactionType() || unit == player)
                                    continue;

                                if (unit.playerControlSkill != null)
                                {
                                    // Shortens allied heroes' controlled skill cooldowns by value1
                                    // tenths of a second. The caster itself is excluded.
                                    unit.playerControlSkill.currentCDTime -= value1 * GlobalVariable.TIME_CHANGE;
                                }
                            }
                        }
                        break;
                    case ESkillType.ESkillType_LastLogicDamage:
                        {
                            // logicIndex has already been increased at the top of the callback and
                            // counts from 1. Comparing it with MaxLogicNum - 1 therefore matches
                            // the second-to-last trigger point.
                            if (logicIndex == MaxLogicNum - 1)
                            {
                                List<Unit> targetList = GetTargetList(param, targetFaction);

                                int tempInt = 0;
                                if (value1 != 0)
                                {
                                    // Unlike the Damage entry, value1 is not split by MaxLogicNum
                                    // here, so the full bonus applies to this one attack point.
                                    tempInt = (int)(player.Attack * (value1 * GlobalVariable.PCT_CHANGE_1 - 1));
                                    player.AddAttack += tempInt;
                                }

                                try
                                {
                                    // Hit and damage follow the Damage entry, without knockback,
                                    // on-hit buffs, the func call or the double-self summon.
                                    for (int ii = 0; ii < targetList.Count; ii++)
                                    {
                                        if (!limitCheck(target_limit_id, targetList[ii]))
                                        {
                                            continue;
                                        }

                                        if (value2 != 0)
                                        {
                                            if (!IsHitMust && !BattleFuncion.CalculationHit(player, targetList[ii]))
                                            {
                                                targetList[ii].ShowMiss(player);
                                                continue;
                                            }
                                            targetList[ii].DecHP(value2, false, skillConfig.Skill_hit_effect, skillConfig.Skill_hit_pos_type, player, true, EHeroHeadTextLevel.HP);
                                        }
                                        else
                                        {
                                            BattleFuncion.CalculationDamageAndShow(player, targetList[ii], IsHitMust, IsCritMust, skillConfig.Skill_hit_effect, skillConfig.Skill_hit_pos_type);
                                        }
                                    }
                                }
                                catch (System.Exception ex)
                                {
                                    // A throw is logged, and the bonus is still removed below.
                                    Debug.LogError(ex);
                                }

                                if (value1 != 0)
                                {
                                    player.AddAttack -= tempInt;
                                }
                                // Returning here skips every effect entry listed after this one
                                // for this trigger point.
                                return;
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
    }

    private bool limitCheck(int limitID, Unit unit)
    {
        // A limit id of 0 always passes.
        if (limitID == 0)
        {
            // Any other id is evaluated with a fresh context that holds this Skill.
            return true;
        }

        LimitFuncContext context = LimitFuncContext.Create();
        context.Put(LimitFuncContext.ContextKey.Skill, this);
        HandleTarget limitTarget;
        // With a unit, the limit judges that unit as the single target. Without one, it judges
        // only the caster.
        if (unit != null)
        {
            List<Unit> targetList = new List<Unit>();
            targetList.Add(unit);
            limitTarget = new HandleTarget(player, targetList);
        }
        else
        {
            limitTarget = new HandleTarget(player);
        }
        // The limit's boolean result is returned unchanged.
        return LimitMethods.HandleLimitExec(limitTarget, limitID, context);
    }

    private void FuncCheck(int funcID, Unit unit)
    {
        // A func id of 0 does nothing.
        if (funcID == 0)
        {
            return;
        }

        // Built the same way as in limitCheck, but the func's result is not used.
        LimitFuncContext context = LimitFuncContext.Create();
        context.Put(LimitFuncContext.ContextKey.Skill, this);
        HandleTarget limitTarget;
        if (unit != null)
        {
            List<Unit> targetList = new List<Unit>();
            targetList.Add(unit);
            limitTarget = new HandleTarget(player, targetList);
        }
        else
        {
            limitTarget = new HandleTarget(player);
        }
        // The func executes with the caster and, when given, the single target.
        FuncMethods.HandleFuncExec(limitTarget, funcID, context);
    }

    private List<Unit> getTargetList(float agu1, float agu2, ESkillRangeType type, AttackPointCallBackInfo pointInfo = null, ESkillTargetType targetType = ESkillTargetType.ESkillTargetType_enemy)
    {
        // Every path returns a list, which is empty for an unhandled range type.
        List<Unit> targetList = new List<Unit>();

        // Self targeting ignores the area shape entirely.
        if (targetType == ESkillTargetType.ESkillTargetType_self)
        {
            targetList.Add(player);
            return targetList;
        }

        switch (type)
        {
            case ESkillRangeType.EBRT_Single://单体
                {
                    if (targetType != ESkillTargetType.ESkillTargetType_self)
                    {
                        // The current attack target is added as is, even when it is null.
                        targetList.Add(player.AttackTarget);
                    }
                    else
                    {
                        targetList.Add(player);
                    }
                }
                break;
            case ESkillRangeType.EBRT_Round://圆形
                {
                    Vector3 centerPos;
                    // Cast_range_target_type 0 centres the circle on the caster, and any other
                    // value centres it on the attack target, or on the caster when there is none.
                    if (skillConfig.Cast_range_target_type == 0)
                    {
                        centerPos = player.Position;
                        if (pointInfo != null)
                        {
                            // The circle centre moves forward by the damage point's z offset along
                            // the caster's facing.
                            centerPos = player.RootTrans.TransformPoint(Vector3.forward * pointInfo.AttackPointFrameConfig.DamagePos.GetVector3().z);
                        }
                    }
                    else
                    {
                        if (player.AttackTarget != null)
                        {
                            centerPos = player.AttackTarget.Position;
                        }
                        else
                        {
                            centerPos = player.Position;
                        }
                    }

                    // Enemy targets are the opposite of the hero and enemy factions. Any other
                    // target type uses the caster's own faction.
                    if (targetType == ESkillTargetType.ESkillTargetType_enemy)
                    {
                        if (player.GetFactionType() == EFactionType.Faction_hero)
                        {
                            // For round areas only agu2 is used, as the radius.
                            targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(centerPos, agu2, EFactionType.Faction_enemy);
                        }
                        else
                        {
                            targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(centerPos, agu2, EFactionType.Faction_hero);
                        }
                    }
                    else
                    {
                        // Friend and any non-enemy type search the caster's own faction.
                        targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInRound(centerPos, agu2, player.GetFactionType());
                    }
                }
                break;
            case ESkillRangeType.EBRT_Rect://矩形
                {
                    Vector3 centerPos;
                    Vector3 Ro;
                    if (skillConfig.Cast_range_target_type == 0)
                    {
                        centerPos = player.Position;
                        Ro = player.RootTrans.forward;
                    }
                    else
                    {
                        // With a non-zero Cast_range_target_type the rectangle uses the attack
                        // target, which must be set. A target without RootTrans gives a zero
                        // direction.
                        centerPos = player.AttackTarget.Position;
                        if (player.AttackTarget.RootTrans != null)
                        {
                            Ro = player.AttackTarget.RootTrans.forward;
                        }
                        else
                        {
                            Ro = Vector3.zero;
                        }
                    }
                    // Faction selection follows the same rule as the round case.
                    EFactionType faction = EFactionType.Faction_enemy;

                    if (targetType == ESkillTargetType.ESkillTargetType_enemy)
                    {
                        if (player.GetFactionType() == EFactionType.Faction_hero)
                        {
                            faction = EFactionType.Faction_enemy;
                        }
                        else
                        {
                            faction = EFactionType.Faction_hero;
                        }
                    }
                    else
                    {
                        faction = player.GetFactionType();
                    }

                    if (skillConfig.Cast_range_target_type == 0)
                    {
                        // Rectangle searches take agu1 and agu2 and run from the caster along its
                        // facing.
                        targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInRectange(faction, centerPos, Ro, agu1, agu2);
                    }
                    else
                    {
                        // agu1  只是作为偏移值
                        targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInRectange_Center(faction, centerPos, Ro, agu1, agu2);
                    }
                }
                break;
            case ESkillRangeType.EBRT_Sector://扇形
                {
                    Vector3 centerPos;
                    // Sectors always start from the caster along its facing, whatever
                    // Cast_range_target_type is.
                    Vector3 Ro = player.RootTrans.forward;
                    centerPos = player.Position;

                    if (targetType == ESkillTargetType.ESkillTargetType_enemy)
                    {
                        if (player.GetFactionType() == EFactionType.Faction_hero)
                        {
                            targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInInSector(EFactionType.Faction_enemy, player.Position, Ro, agu1, agu2);
                        }
                        else
                        {
                            targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInInSector(EFactionType.Faction_hero, player.Position, Ro, agu1, agu2);
                        }
                    }
                    else
                    {
                        targetList = Singleton<BattleLogic>.Instance.GetFactionUnitInInSector(player.GetFactionType(), player.Position, Ro, agu1, agu2);
                    }
                }
                break;
        }

        return targetList;
    }

    private List<Unit> GetTargetList(object param, int targetType)
    {
        // param must be an AttackPointCallBackInfo. The area shape and both sizes come from its
        // frame config.
        AttackPointCallBackInfo point = (AttackPointCallBackInfo)param;
        float value1 = (float)point.AttackPointFrameConfig.SeekAgu1;
        float value2 = (float)point.AttackPointFrameConfig.SeekAgu2;
        ESkillRangeType type = (ESkillRangeType)point.AttackPointFrameConfig.SeekType;

        // The int target type is cast to ESkillTargetType, so a self entry returns the caster
        // whatever the frame's search shape.
        return getTargetList(value1, value2, type, point, (ESkillTargetType)targetType);
    }
}
