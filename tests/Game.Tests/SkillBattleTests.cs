/*
 * Drives skill casts through a started battle and checks what they do frame by frame. Each test
 * gets a battle from BattleTests.StartBattle, turns AI off so units stay where they are put,
 * places the hero a few metres from an enemy, then pumps EngineLoop.Step until the PlaySkill
 * finish callback fires or a frame cap runs out. Several tests edit shared table rows
 * (animation-editor frames, buff and skill configs) to reach a branch, and put them back in
 * finally blocks because the DataManager singleton's rows are read again by later tests.
 * CastAtTheEnemy holds the common setup and lets a test watch the enemy on every frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// Tests in the same xUnit collection never run in parallel, so the engine loop and the singletons
/// are used by one test at a time.
/// </summary>
[Collection("engine")]
public class SkillBattleTests : LeaveBattle
{
    [Fact]
    public void HerosSkillHitsItsTargetInBattle()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        // Takes the first enemy-faction unit in the list; the test needs StartBattle to have put
        // at least one there.
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        // With AI off neither unit moves or casts by itself, so the positions and facing set below
        // hold until the skill acts.
        hero.SetAiState(false);
        enemy.SetAiState(false);
        // Puts the hero 3 m back from the enemy on z, and LookAt turns its root towards the enemy
        // so a forward-aimed skill points at it.
        hero.Position = enemy.Position - new Vector3(0, 0, 3);
        hero.RootTrans.LookAt(enemy.Position);
        hero.AttackTarget = enemy;
        // HP is read before the cast so that damage shows up as a drop.
        long hp = enemy.HP;
        bool finished = false;

        // The callback only flips finished; the loop pumps at most 200 frames and stops early once
        // it has fired.
        int instance = hero.skillBagManger.PlaySkill(10002, id => finished = true, true);
        for (int i = 0; i < 200 && !finished; i++)
        {
            EngineLoop.Step();
        }

        Console.WriteLine("[battle] skill 10002 instance " + instance + ", enemy hp " + hp + " -> " + enemy.HP + ", finished " + finished);
        // A started cast returns a non-zero instance id; the unknown-skill test shows 0 when
        // nothing is cast.
        Assert.NotEqual(0, instance);
        Assert.True(finished);
        Assert.True(enemy.HP < hp);
        // Once the cast has finished, the skill is cooling down and cannot be played again.
        Assert.True(hero.skillBagManger.GetSkillByID(10002).IsCD());
        Assert.False(hero.skillBagManger.GetSkillByID(10002).IsCanUse());
    }

    // The archer casts skill 10002 at the first enemy 3 m ahead, AI off; watch runs every frame,
    // setup once the battle's tables are loaded.
    private static Unit CastAtTheEnemy(Action<Unit> watch, Action setup = null)
    {
        BattleLogic battle = BattleTests.StartBattle();
        // Setup runs after StartBattle has loaded the tables but before the cast, so row edits
        // made there are what the skill reads.
        if (setup != null)
        {
            setup();
        }
        Unit hero = battle.m_currentControlHero;
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        hero.SetAiState(false);
        enemy.SetAiState(false);
        hero.Position = enemy.Position - new Vector3(0, 0, 3);
        hero.RootTrans.LookAt(enemy.Position);
        hero.AttackTarget = enemy;
        bool finished = false;
        hero.skillBagManger.PlaySkill(10002, id => finished = true, true);
        for (int i = 0; i < 200 && !finished; i++)
        {
            EngineLoop.Step();
            // The watcher runs after every step, including the frame on which finished flips.
            watch(enemy);
        }
        // Finishing is asserted here, so callers only check their own observations.
        Assert.True(finished);
        // The enemy is returned so the caller can assert on its state after the cast.
        return enemy;
    }

    // Skill 10002's trace-attack frame: the projectile, preloaded with the skill's assets, flies to
    // the enemy and shows its hit effect there.
    [Fact]
    public void TraceAttackProjectileFliesToTheEnemyAndHits()
    {
        AttackPath trace = null;
        GameObject hit = null;
        Unit enemy = CastAtTheEnemy(target =>
        {
            // The projectile clone is looked up by name on each frame because it exists only while
            // in flight.
            GameObject flying = GameObject.Find("trace01_effectpkg(Clone)");
            // The ?? keeps the first AttackPath seen, so later frames, once the clone is gone, do
            // not clear it.
            trace = trace ?? (flying != null ? flying.GetComponent<AttackPath>() : null);
            hit = hit ?? GameObject.Find("hit01_effectpkg(Clone)");
        });

        Assert.NotNull(trace);
        Assert.Same(enemy, trace.TargetUnit);
        // After the cast no active object with the projectile's name is left.
        Assert.Null(GameObject.Find("trace01_effectpkg(Clone)"));
        Assert.NotNull(hit);
    }

    // Unlocked, the trace frame fans Counter projectiles out, each at a virtual unit of its own.
    [Fact]
    public void UnlockedTraceAttackFansItsProjectilesOut()
    {
        AnimationEditor.TraceAttactFrameConfig trace = null;
        AnimationEditor.Trace_NonLock nonLock = null;
        // A set, so a projectile found on many frames counts once.
        HashSet<AttackPath> shots = new HashSet<AttackPath>();
        try
        {
            CastAtTheEnemy(target =>
            {
                // Every child of the effect root is scanned on each frame, so projectiles spawned
                // at intervals are all caught.
                Transform effects = GlobalScripts.Instance.mEffectRoot;
                for (int i = 0; i < effects.childCount; i++)
                {
                    AttackPath shot = effects.GetChild(i).GetComponent<AttackPath>();
                    if (shot != null)
                    {
                        shots.Add(shot);
                    }
                }
            }, () =>
            {
                // Finds the first frame of skill 10002 that carries a trace-attack config and
                // switches it to Non_Lock with 3 projectiles over 90 degrees, 0.1 apart.
                trace = Singleton<DataManager>.Instance.GetAniEditorData(10002).FrameDatalist.Find(f => f.TraceAttackFrame != null).TraceAttackFrame;
                // The original non-lock data is kept so the finally block can put it back.
                nonLock = trace.NonLockData;
                trace.TraceType = (int)TraceAttackSkillFrame.ETraceType.Non_Lock;
                trace.NonLockData = new AnimationEditor.Trace_NonLock { Angle = 90, Counter = 3, IntervalTime = 0.1 };
            });
        }
        finally
        {
            // Puts the row back to Lock with its saved non-lock data, even if the cast failed.
            trace.TraceType = (int)TraceAttackSkillFrame.ETraceType.Lock;
            trace.NonLockData = nonLock;
        }

        // Counter 3 gives exactly three distinct projectiles.
        Assert.Equal(3, shots.Count);
        // Each projectile flies at a Virtual unit, not at the enemy.
        Assert.All(shots, shot => Assert.Equal(EUnitType.Virtual, shot.TargetUnit.UnitType));
    }

    // Skill 10001's particle, left where it first appeared on a point_ bone (DontFollowMount) and
    // NearCamera, comes one metre towards the game camera, which follows behind the hero.
    [Fact]
    public void NearCameraParticleLeftBehindComesTowardsTheCamera()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        hero.SetAiState(false);
        hero.Position = new Vector3(0, 0, -5);
        // Sixty frames let the game camera settle behind the hero before the cast.
        for (int i = 0; i < 60; i++)
        {
            EngineLoop.Step();
        }
        // A child named point_body on the hero's root gives ParentName a bone to resolve.
        new GameObject("point_body").transform.SetParent(hero.RootTrans, false);
        // The first frame of skill 10001 is its particle frame; its parent, follow type and
        // NearCamera flag are changed and restored in finally.
        AnimationEditor.PlayParticleFrameConfig particle = Singleton<DataManager>.Instance.GetAniEditorData(10001).FrameDatalist[0].PlayParticleFrame;
        string parent = particle.ParentName;
        int follow = particle.FollowType;
        particle.ParentName = "point_body";
        particle.FollowType = (int)PlayParticleSkillFrame.EMountType.DontFollowMount;
        particle.NearCamera = true;
        Transform effect = null;
        try
        {
            // The skill is added to the hero's active skills before it can be played.
            hero.skillBagManger.AddAcitveSkill(10001);
            hero.skillBagManger.PlaySkill(10001, id => { }, true);
            // Polls up to 30 frames for the effect to appear under the effect root.
            for (int i = 0; i < 30 && effect == null; i++)
            {
                EngineLoop.Step();
                effect = GlobalScripts.Instance.mEffectRoot.Find("attack01_effectpkg");
            }
        }
        finally
        {
            particle.ParentName = parent;
            particle.FollowType = follow;
            particle.NearCamera = false;
        }

        Assert.True(GlobalScripts.Instance.mGameCamera.transform.position.z < -6f);
        // With the hero at z -5 and the camera behind it below z -6, moving the particle one metre
        // towards the camera gives z -6.
        Assert.Equal(new Vector3(0, 1, -6), effect.position);
    }

    // Skill 10002's attack point repels along its curves: lifted about 1 m half way, set down 2 m
    // further back.
    [Fact]
    public void CurveRepelLiftsTheEnemyAndSetsItDownTwoMetresBack()
    {
        Vector3? start = null;
        float top = 0f;
        Unit enemy = CastAtTheEnemy(target =>
        {
            // The enemy's position on the first watched frame is the start.
            start = start ?? target.Position;
            // Keeps the highest rise above the starting height over all frames.
            top = Mathf.Max(top, target.Position.y - start.Value.y);
        });

        // The peak must lie between 0.9 and 1.01 m.
        Assert.InRange(top, 0.9f, 1.01f);
        Assert.Equal(start.Value.y, enemy.Position.y);
        // Compared to 2 decimal places, so a landing 2 m from the start within rounding passes.
        Assert.Equal(2f, Vector3.Distance(start.Value, enemy.Position), 2);
    }

    [Fact]
    public void CoolDownRunsOutWithTheBagsTicksAndUnknownSkillsFinishAtOnce()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        hero.SetAiState(false);
        Skill skill = hero.skillBagManger.GetSkillByID(10002);
        // RefreshCD starts the cooldown, which lasts CDMaxTime, 1.5 s for this skill.
        skill.RefreshCD();
        Assert.Equal(1.5f, skill.CDMaxTime);
        Assert.True(skill.IsCD());

        // After the bag's Update ticks 1 of the 1.5 seconds, the skill is still cooling and the
        // label reads "1".
        hero.skillBagManger.Update(1f);
        Assert.False(skill.IsCanUse());
        Assert.Equal("1", skill.GetCDLabel());
        // Another 0.6 s makes 1.6 s in total, past 1.5, and the remaining time is 0 rather than
        // negative.
        hero.skillBagManger.Update(0.6f);
        Assert.Equal(0f, skill.currentCDTime);
        Assert.True(skill.IsCanUse());
        List<int> finished = new List<int>();
        // PlaySkill with 99999 returns 0 and calls the finish callback with 0 within the same
        // call, before any frame.
        Assert.Equal(0, hero.skillBagManger.PlaySkill(99999, id => finished.Add(id), true));
        Assert.Equal(new List<int> { 0 }, finished);
    }

    [Fact]
    public void EachEffectTypeOfAnAttackPointReachesItsOwnTargets()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        hero.SetAiState(false);
        enemy.SetAiState(false);
        hero.Position = enemy.Position - new Vector3(0, 0, 2);
        hero.AttackTarget = enemy;
        hero.skillBagManger.AddAcitveSkill(10004);
        // HP at a quarter leaves room for a half-max heal: with MaxHP 1000, HP 250 becomes 750,
        // below the cap.
        hero.HP = hero.MaxHP / 4;
        long heroHp = hero.HP;
        long enemyHp = enemy.HP;
        bool finished = false;

        // 治疗自己最大血量的一半, 伤害攻击目标
        hero.skillBagManger.PlaySkill(10004, id => finished = true, true);
        for (int i = 0; i < 100 && !finished; i++)
        {
            EngineLoop.Step();
        }

        Assert.True(finished);
        Assert.Equal(heroHp + hero.MaxHP / 2, hero.HP);
        Assert.True(enemy.HP < enemyHp);
    }

    // A normal attack with the cleaning buff strips both of the target's two gains; a death-event
    // skill with value1 1 charges on enemy deaths only; a cast swapped to another skill ends by
    // undoing what its own row set (the revive state).
    [Fact]
    public void CleaningAttacksEventChargesAndSwappedCastsKeepToTheSkillsOwnRow()
    {
        BattleLogic battle = BattleTests.StartBattle("BattleMuscleHero = true");
        // Turns AI off for every unit in the battle at once.
        battle.SetUnitListAi(false);
        Unit hero = battle.m_currentControlHero;
        // The other hero-faction unit, brought in by the script line passed to StartBattle, serves
        // as an ally that can die.
        Unit muscle = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_hero && u != hero);
        List<Unit> enemies = battle.battleUnitList.FindAll(u => u.GetFactionType() == EFactionType.Faction_enemy);
        hero.Position = enemies[0].Position - new Vector3(0, 0, 2);
        hero.AttackTarget = enemies[0];

        BuffConfig clean = Singleton<DataManager>.Instance.GetBuffData(5);
        int cleanType = clean.Buff_type;
        // Buff 5 counts as the cleaning type only while AddBuff runs; the row is restored straight
        // after.
        clean.Buff_type = (int)EBuffType.EBuffType_NormalAttackCleanIncBuff;
        try
        {
            hero.buffManager.AddBuff(5);
        }
        finally
        {
            clean.Buff_type = cleanType;
        }
        // Two buffs put on the target, both of which the cleaning attack must remove.
        enemies[0].buffManager.AddBuff(1);
        enemies[0].buffManager.AddBuff(45002001);
        hero.skillBagManger.AddAcitveSkill(10001);
        bool finished = false;
        hero.skillBagManger.PlaySkill(10001, id => finished = true, true);
        // Checked straight after PlaySkill, before any frame, so the buffs go when the attack is
        // cast.
        Assert.Empty(enemies[0].buffManager.buffList);
        for (int i = 0; i < 100 && !finished; i++)
        {
            EngineLoop.Step();
        }

        SkillConfig config = Singleton<DataManager>.Instance.GetSkillData(10004);
        List<int> types = config.Skill_type_list;
        List<int> values = config.Skill_value1;
        // The row reads DieEvent with value1 1 only while AddAcitveSkill builds the Skill from it.
        config.Skill_type_list = new List<int> { (int)ESkillType.ESkillType_DieEvent };
        config.Skill_value1 = new List<int> { 1 };
        Skill charged;
        try
        {
            charged = hero.skillBagManger.AddAcitveSkill(10004);
        }
        finally
        {
            config.Skill_type_list = types;
            config.Skill_value1 = values;
        }
        // With no cooldown left, only the charge decides IsCanUse.
        charged.currentCDTime = 0f;
        // An ally's death leaves the skill uncharged.
        muscle.DecHP(100000, false);
        Assert.True(muscle.isDeath());
        Assert.False(charged.IsCanUse());
        // An enemy's death charges it.
        enemies[1].DecHP(100000, false);
        Assert.True(charged.IsCanUse());

        // This time the row stays edited for the whole cast, revive plus a swap to 10001, and is
        // restored in finally.
        config.Skill_type_list = new List<int> { (int)ESkillType.ESkillType_ReviveSelf, (int)ESkillType.ESkillType_ChangeSKill };
        config.Skill_value1 = new List<int> { 0, 10001 };
        finished = false;
        try
        {
            hero.skillBagManger.PlaySkill(10004, id => finished = true, true);
            // PlaySkill sets the revive state at once, before any frame.
            Assert.True(hero.BRevival);
            for (int i = 0; i < 100 && !finished; i++)
            {
                EngineLoop.Step();
            }
        }
        finally
        {
            config.Skill_type_list = types;
            config.Skill_value1 = values;
        }
        Assert.True(finished);
        // When the swapped cast ends, the revive state its own row set is cleared.
        Assert.False(hero.BRevival);
    }

    [Fact]
    public void EveryFrameTypeRunsInBattle()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        hero.SetAiState(false);
        enemy.SetAiState(false);
        hero.Position = enemy.Position - new Vector3(0, 0, 3);
        hero.RootTrans.LookAt(enemy.Position);
        hero.AttackTarget = enemy;
        hero.skillBagManger.AddAcitveSkill(10003);
        long hp = enemy.HP;
        bool finished = false;

        int instance = hero.skillBagManger.PlaySkill(10003, id => finished = true, true);
        // This cast gets up to 300 frames, more than the other casts.
        for (int i = 0; i < 300 && !finished; i++)
        {
            EngineLoop.Step();
        }
        // Resets the global time scale so later tests run at normal speed whatever the skill left
        // it at.
        Time.timeScale = 1f;

        Console.WriteLine("[battle] skill 10003 instance " + instance + ", enemy hp " + hp + " -> " + enemy.HP + ", finished " + finished);
        Assert.True(finished);
        Assert.True(enemy.HP < hp);
    }
}
