/*
 * Battle tests that start a battle with BattleTests.StartBattle and run it by stepping EngineLoop
 * one frame at a time. They check that an escort NPC reaches its end point and stays there, that a
 * patrol killed mid-walk dies without moving, and that the reach info built from the first A*
 * graph matches the grid's nodes.
 */
using System;
using System.Collections.Generic;
using Pathfinding;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class PathTests : LeaveBattle
{
    [Fact]
    public void EscortNpcWalksItsPathToTheEnd()
    {
        BattleLogic battle = BattleTests.StartBattle();
        battle.CreateTriggerMonster(2, true);
        for (int i = 0; i < 5; i++)
        {
            EngineLoop.Step();
        }
        Unit npc = battle.GetBattleUnit(3);
        Assert.IsType<NpcPath>(npc);
        Assert.Equal(EFactionType.Faction_hero, npc.GetFactionType());
        // Runs for at most 400 frames and stops early once the NPC is within 0.5 of (2, 0, 2); the
        // assertion after the loop tells arrival apart from running out of frames.
        for (int i = 0; i < 400 && Vector3.Distance(npc.Position, new Vector3(2, 0, 2)) > 0.5f; i++)
        {
            EngineLoop.Step();
        }
        Console.WriteLine("[battle] escort npc " + npc.UID + " at " + npc.Position);
        Assert.True(Vector3.Distance(npc.Position, new Vector3(2, 0, 2)) <= 0.5f);
        for (int i = 0; i < 100; i++)
        {
            EngineLoop.Step();
        }
        // 走到终点后停下
        Vector3 end = npc.Position;
        // Exact equality over 20 frames means no drift at all is allowed once the NPC has stopped.
        for (int i = 0; i < 20; i++)
        {
            EngineLoop.Step();
        }
        Assert.Equal(end, npc.Position);
    }

    // A patrol killed while it walks its path (NpcPath's own move) dies where it fell and goes.
    [Fact]
    public void PatrolKilledOnItsPathDiesWhereItFell()
    {
        BattleLogic battle = BattleTests.StartBattle();
        battle.m_currentControlHero.SetAiState(false);
        Unit patrol = battle.battleUnitList.Find(u => u is NpcPath);
        Vector3 born = patrol.Position;
        // Waits up to 300 frames for the patrol's first step off its spawn point, so the kill
        // lands while it is walking.
        for (int i = 0; i < 300 && patrol.Position == born; i++)
        {
            EngineLoop.Step();
        }
        patrol.DecHP((int)patrol.HP, false);
        Vector3 fell = patrol.Position;
        for (int i = 0; i < 200 && battle.battleUnitList.Contains(patrol); i++)
        {
            EngineLoop.Step();
            // Compares only x and z, within 0.05, on every frame until the unit leaves the battle
            // list.
            Assert.True(Vector2.Distance(new Vector2(fell.x, fell.z), new Vector2(patrol.Position.x, patrol.Position.z)) < 0.05f);
        }
        Assert.DoesNotContain(patrol, battle.battleUnitList);
    }

    [Fact]
    public void ReachInfoListsTheGridsWalkableNodes()
    {
        BattleLogic battle = BattleTests.StartBattle();
        MapNodeReachInfo info = new MapNodeReachInfo(AstarPath.active.graphs[0]);
        GridGraph grid = (GridGraph)AstarPath.active.graphs[0];

        Assert.Equal(grid.Width, info.MapWidth);
        Assert.Equal(grid.nodes.Length, info.NodeList.Count);
        // Node positions are stored as integers scaled by 1000, so 0.001 turns them back into
        // world units: 2500 becomes 2.5.
        Assert.Equal(grid.nodes[0].position.x * 0.001f, info.FirstNodePos.x, 3);
        for (int i = 0; i < grid.nodes.Length; i++)
        {
            // NodeList has one entry per grid node, in the same order: 1 for walkable, 0 for
            // blocked.
            Assert.Equal(grid.nodes[i].Walkable ? 1 : 0, info.NodeList[i]);
        }
        Assert.Contains(1, info.NodeList);
    }
}
