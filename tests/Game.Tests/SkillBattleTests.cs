using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class SkillBattleTests : LeaveBattle
{
    [Fact]
    public void HerosSkillHitsItsTargetInBattle()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        // With both AIs off, only the skill acts on either unit.
        hero.SetAiState(false);
        enemy.SetAiState(false);
        hero.Position = enemy.Position - new Vector3(0, 0, 3);
        hero.RootTrans.LookAt(enemy.Position);
        hero.AttackTarget = enemy;
        long hp = enemy.HP;
        bool finished = false;

        // PlaySkill returns the instance id, with 0 when nothing plays. The callback marks the
        // end, and the wait is capped at 200 frames.
        int instance = hero.skillBagManger.PlaySkill(10002, id => finished = true, true);
        for (int i = 0; i < 200 && !finished; i++)
        {
            EngineLoop.Step();
        }

        Console.WriteLine("[battle] skill 10002 instance " + instance + ", enemy hp " + hp + " -> " + enemy.HP + ", finished " + finished);
        Assert.NotEqual(0, instance);
        Assert.True(finished);
        Assert.True(enemy.HP < hp);
        // A finished cast leaves the skill in cooldown and unusable.
        Assert.True(hero.skillBagManger.GetSkillByID(10002).IsCD());
        Assert.False(hero.skillBagManger.GetSkillByID(10002).IsCanUse());
    }

    // The archer casts skill 10002 at the first enemy 3 m ahead, AI off; watch runs every frame.
    private static Unit CastAtTheEnemy(Action<Unit> watch)
    {
        BattleLogic battle = BattleTests.StartBattle();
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
            watch(enemy);
        }
        Assert.True(finished);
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
            GameObject flying = GameObject.Find("trace01_effectpkg(Clone)");
            // Only the first sighting is kept. The projectile object exists only while it flies,
            // which the assertions below check.
            trace = trace ?? (flying != null ? flying.GetComponent<AttackPath>() : null);
            hit = hit ?? GameObject.Find("hit01_effectpkg(Clone)");
        });

        Assert.NotNull(trace);
        Assert.Same(enemy, trace.TargetUnit);
        Assert.Null(GameObject.Find("trace01_effectpkg(Clone)"));
        Assert.NotNull(hit);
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
            // The start is taken after the first frame of the cast.
            start = start ?? target.Position;
            top = Mathf.Max(top, target.Position.y - start.Value.y);
        });

        Assert.InRange(top, 0.9f, 1.01f);
        Assert.Equal(start.Value.y, enemy.Position.y);
        // The enemy ends at its starting height, 2 m away to two decimals.
        Assert.Equal(2f, Vector3.Distance(start.Value, enemy.Position), 2);
    }

    [Fact]
    public void CoolDownRunsOutWithTheBagsTicksAndUnknownSkillsFinishAtOnce()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        hero.SetAiState(false);
        Skill skill = hero.skillBagManger.GetSkillByID(10002);
        // RefreshCD starts the full 1.5 s cooldown.
        skill.RefreshCD();
        Assert.Equal(1.5f, skill.CDMaxTime);
        Assert.True(skill.IsCD());

        hero.skillBagManger.Update(1f);
        Assert.False(skill.IsCanUse());
        // With 0.5 s left, the label reads "1".
        Assert.Equal("1", skill.GetCDLabel());
        hero.skillBagManger.Update(0.6f);
        // The 0.6 s step exceeds the 0.5 s left, and the cooldown stops at 0.
        Assert.Equal(0f, skill.currentCDTime);
        Assert.True(skill.IsCanUse());
        List<int> finished = new List<int>();
        // An unknown skill returns 0 and runs the callback at once with id 0.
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
        // A quarter of max HP keeps the heal below the cap. For example, with MaxHP 1000: 250 +
        // 500 = 750, with integer division on both.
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
        for (int i = 0; i < 300 && !finished; i++)
        {
            EngineLoop.Step();
        }
        // A frame of this skill may leave Time.timeScale changed. It is global, so it is set back
        // for the tests that follow.
        Time.timeScale = 1f;

        Console.WriteLine("[battle] skill 10003 instance " + instance + ", enemy hp " + hp + " -> " + enemy.HP + ", finished " + finished);
        Assert.True(finished);
        Assert.True(enemy.HP < hp);
    }
}
