/*
 * These tests drive bullets through the battle engine one frame at a time. Each test starts a
 * battle, switches off unit AI and spawns bullets from BulletManager at points set relative to an
 * enemy. It then steps EngineLoop for at most 120 frames, until a hit lands or the bullets go
 * inactive, and checks enemy HP and the final bullet state. LeaveBattle's Dispose ends the battle
 * and restores global settings after every test.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class BulletTests : LeaveBattle
{
    [Fact]
    public void BulletFliesToItsTargetAndHits()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        // With AI off, a drop in the enemy's HP should come only from the bullet.
        hero.SetAiState(false);
        enemy.SetAiState(false);
        hero.Position = enemy.Position - new Vector3(0, 0, 6);
        long hp = enemy.HP;

        Bullet bullet = Singleton<BulletManager>.Instance.CreateBulletID(hero, enemy, 1, hero.Position + Vector3.up);
        // The loop stops on the first frame the HP drops, or after 120 frames; the assertion below
        // then fails if no hit landed.
        for (int i = 0; i < 120 && enemy.HP == hp; i++)
        {
            EngineLoop.Step();
        }

        Console.WriteLine("[battle] bullet 1 hit, enemy hp " + hp + " -> " + enemy.HP);
        Assert.True(enemy.HP < hp);
    }

    [Fact]
    public void ArcingBulletRisesOnItsPathAndHitsWhereItLands()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        Unit enemy = battle.battleUnitList.Find(u => u.GetFactionType() == EFactionType.Faction_enemy);
        hero.SetAiState(false);
        enemy.SetAiState(false);
        hero.Position = enemy.Position - new Vector3(0, 0, 6);
        long hp = enemy.HP;

        Bullet bullet = Singleton<BulletManager>.Instance.CreateBulletID(hero, enemy, 2, hero.Position + Vector3.up);
        float highest = 0f;
        for (int i = 0; i < 120 && enemy.HP == hp; i++)
        {
            EngineLoop.Step();
            // The bullet's transform may not exist on early frames, so those frames add nothing to
            // the peak.
            if (bullet.bulletTransform != null)
            {
                highest = Mathf.Max(highest, bullet.bulletTransform.position.y);
            }
        }

        Assert.True(highest > 1.5f);
        Assert.True(enemy.HP < hp);
        // The bullet's object must be inactive once it has landed.
        Assert.False(bullet.bulletTransform.gameObject.activeSelf);
    }

    [Fact]
    public void BulletWithoutATargetFliesStraightAndHitsOnlyWhatIsInItsWay()
    {
        BattleLogic battle = BattleTests.StartBattle();
        Unit hero = battle.m_currentControlHero;
        List<Unit> enemies = battle.battleUnitList.FindAll(u => u.GetFactionType() == EFactionType.Faction_enemy);
        hero.SetAiState(false);
        enemies.ForEach(u => u.SetAiState(false));
        Unit inTheWay = enemies[0];

        // 正前方的敌人被打中（穿透的子弹穿过它，只打一次）, 偏出 5 米的子弹飞过最大距离后收回池中
        Bullet hit = Singleton<BulletManager>.Instance.CreateBulletID(hero, null, 1, inTheWay.Position - new Vector3(0, 0, 6) + Vector3.up);
        hit.IsPass = true;
        hit.IsHitMust = true;
        // This one starts 8 units to the left, so its straight path runs beside the enemy rather
        // than into it.
        Bullet miss = Singleton<BulletManager>.Instance.CreateBulletID(hero, null, 1, inTheWay.Position + new Vector3(-8, 0, -6) + Vector3.up);
        int hits = 0;
        // The loop keeps stepping while the hit bullet has no transform yet, or while either
        // bullet is still active.
        for (int i = 0; i < 120 && (hit.bulletTransform == null || hit.bulletTransform.gameObject.activeSelf || miss.bulletTransform.gameObject.activeSelf); i++)
        {
            long before = inTheWay.HP;
            EngineLoop.Step();
            // Frames where the HP drops are counted, so a passing bullet that damaged twice would
            // give 2.
            hits += inTheWay.HP < before ? 1 : 0;
        }

        Assert.Equal(1, hits);
        Assert.False(miss.bulletTransform.gameObject.activeSelf);
        Assert.True(miss.bulletTransform.position.z > inTheWay.Position.z);

        // 配置不锁定目标的子弹即使给了目标也直线飞行, 不拐向 6 米外侧面的敌人
        BulletConfig config = Singleton<DataManager>.Instance.GetBulletData(1);
        config.Block_target = 0;
        Bullet straight;
        try
        {
            straight = Singleton<BulletManager>.Instance.CreateBulletID(hero, inTheWay, 1, inTheWay.Position - new Vector3(6, 0, 0) + Vector3.up);
        }
        finally
        {
            // The finally block puts the shared config back to 1 even if creation throws, so later
            // bullets use the usual setting.
            config.Block_target = 1;
        }
        straight.IsHitMust = true;
        long hp = inTheWay.HP;
        for (int i = 0; i < 120 && straight.bulletTransform.gameObject.activeSelf; i++)
        {
            EngineLoop.Step();
        }
        Assert.False(straight.bulletTransform.gameObject.activeSelf);
        // The x position must stay within 3 decimals of its start, proving the bullet never turned
        // toward the target 6 units to the side.
        Assert.Equal(inTheWay.Position.x - 6, straight.bulletTransform.position.x, 3);
        Assert.Equal(hp, inTheWay.HP);
    }
}
