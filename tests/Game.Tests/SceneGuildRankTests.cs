using System;
using System.IO;
using LuaFramework;
using UnityEngine;
using Xunit;

/// <summary>
/// The guild-war scene (map 7030501) and the rank map (7030301), switched by Lua from the
/// game start as SceneTests does the city; the map objects the scenes look up are made here,
/// because the map art is not shipped.
/// </summary>
[Collection("engine")]
public class SceneGuildRankTests
{
    private static bool tablesLoaded;

    private static LuaManager Lua()
    {
        SceneTestGame.Start();
        string tables = FilePath.GetDataFilePath("ResTxt/");
        Directory.CreateDirectory(tables);
        foreach (string file in Directory.GetFiles(Application.dataPath + "/Resources/ResTxt"))
        {
            File.Copy(file, tables + Path.GetFileName(file), true);
        }
        if (!tablesLoaded)
        {
            Singleton<DataManager>.Instance.LoadAllData(param => tablesLoaded = true);
            for (int i = 0; i < 100 && !tablesLoaded; i++)
            {
                EngineLoop.Step();
            }
        }
        LuaManager lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        lua.DoString(File.ReadAllText("Lua/scene_switch.lua"));
        lua.DoString(File.ReadAllText("Lua/scene_guild_rank.lua"));
        // The pathfinding grid the maps would carry.
        GameObject grid = MapObject("A*");
        if (grid.GetComponent<AstarPath>() == null)
        {
            grid.AddComponent<AstarPath>();
        }
        return lua;
    }

    private static GameObject MapObject(string name)
    {
        GameObject go = GameObject.Find(name);
        if (go == null)
        {
            go = new GameObject(name);
            UnityEngine.Object.DontDestroyOnLoad(go);
        }
        return go;
    }

    private static string Calls(LuaManager lua)
    {
        return (string)lua.CallFunction("SceneTest.Calls")[0];
    }

    private static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            EngineLoop.Step();
        }
    }

    private static LogicSceneBase Switch(LuaManager lua, eLogicStep step, int frames)
    {
        lua.CallFunction("SceneTest.Change", (int)step);
        EngineLoop.Step();
        GameManager manager = Singleton<GameManager>.Instance;
        for (int i = 0; i < 60 && (manager.CurScene != manager.GetLogicScene(step) || !manager.CurScene.isInit); i++)
        {
            EngineLoop.Step();
        }
        Frames(frames);
        return manager.CurScene;
    }

    [Fact]
    public void GuildSceneMirrorsItsTeamAndEnemiesAndReportsTheBattery()
    {
        LuaManager lua = Lua();
        lua.CallFunction("SceneTest.SetGuild", 100, "guild");
        LogicGuildScene guild = (LogicGuildScene)Switch(lua, eLogicStep.Logic_Guild, 10);
        Assert.True(LogicGuildScene.bGuldScene);
        Assert.EndsWith("ShowLoading2,CloseLoading2", Calls(lua));
        // Team 1 starts at its safe spawn, path group 0 point 0.
        Assert.Equal(new Vector3(-15f, 0f, 0f), guild.MyMoveHero.Position);

        // A team mate and an enemy in a duel come in from the server.
        lua.CallFunction("SceneTest.AddOther", 2, -100, 0, 20);
        lua.CallFunction("SceneTest.AddOther", 3, 100, 0, 20);
        Frames(5);
        lua.CallFunction("SceneTest.GuildUpdate", 2, (int)EGuildCombatStatus.EGuildCombat_Normal, "guild", 100);
        lua.CallFunction("SceneTest.GuildUpdate", 3, (int)EGuildCombatStatus.EGuildCombat_PK, "other", 200);
        Assert.Contains(2L, guild.SelfUIDList);
        Assert.Contains(3L, guild.EnemyUIDList);
        Frames(1);
        // The duel mark over the enemy's head, loaded on the next frame.
        Assert.NotNull(guild.GetUnit(3).VHeadPoint.Find("st060_juedou_effectpkg"));
        Unit mate = guild.GetUnit(2);
        lua.CallFunction("SceneTest.MoveOther", 2, -100, 0, 50);
        Frames(30);
        Assert.True(Vector3.Distance(new Vector3(-10f, 0f, 5f), mate.Position) < 0.1f);

        // The battery stands on a rise the flat grid lacks: the hero is put on it directly.
        guild.MyMoveHero.Position = new Vector3(0f, 9f, -10f);
        Frames(1);
        guild.MyMoveHero.Position = new Vector3(-15f, 0f, 0f);
        Frames(1);
        Assert.EndsWith("GuildEnterBattery,GuildLeaveBattery", Calls(lua));
        Console.WriteLine("[scene] guild: " + Calls(lua) + ", team mate moved to " + mate.Position);

        lua.CallFunction("SceneTest.OtherLeave", 3);
        Assert.Null(guild.GetUnit(3));
        Switch(lua, eLogicStep.Logic_Login, 1);
        Assert.False(LogicGuildScene.bGuldScene);
    }

    [Fact]
    public void RankMapMirrorsPlayersAndWalksBackToTheSafeZone()
    {
        LuaManager lua = Lua();
        LogicRankBattleScene.lastPosition = Vector3.zero;
        LogicRankBattleScene rank = (LogicRankBattleScene)Switch(lua, eLogicStep.Logic_RankBattle, 20);
        Assert.True(LogicRankBattleScene.bRankBattle);
        Assert.Contains("OpenRankBattleMainUI", Calls(lua));
        Assert.EndsWith("RankEnterMap 0 0 0", Calls(lua));

        // The server places the hero; the map's frame work starts with it.
        lua.CallFunction("SceneTest.ForceMyPosition", 0, 0, 0);
        Frames(1);
        lua.CallFunction("SceneTest.ForceMyPosition", 200, 0, 0);
        Frames(1);
        Assert.EndsWith("InSafe,LeaveSafe", Calls(lua));

        lua.CallFunction("SceneTest.AddOther", 7, 100, 0, 100);
        Frames(5);
        Unit other = rank.GetUnit(7);
        Assert.True(other.isInstanceOk);
        lua.CallFunction("SceneTest.MoveOther", 7, 130, 0, 100);
        // A duel: 7 challenges the hero (UID 1), whose movement locks until it is free again.
        lua.CallFunction("SceneTest.RankUpdate", 7, 1, 1);
        Frames(1);
        Assert.False(rank.MyMoveHero.BOpenSceneCanMove);
        Assert.NotNull(rank.MyMoveHero.VHeadPoint.Find("st060_dunpai_effectpkg"));
        lua.CallFunction("SceneTest.RankUpdate", 1, 0, 0);
        Assert.True(rank.MyMoveHero.BOpenSceneCanMove);

        lua.CallFunction("SceneTest.GotoSafe");
        Frames(80);
        Assert.True(Math.Abs(other.Position.x - 13f) < 0.1f);
        Assert.True(rank.BInSafe());
        Assert.EndsWith("LeaveSafe,InSafe,GotoSafeBack", Calls(lua));
        Console.WriteLine("[scene] rank: " + Calls(lua) + ", other player moved to " + other.Position + ", hero back at " + rank.MyMoveHero.Position);

        lua.CallFunction("SceneTest.OtherLeave", 7);
        Assert.Null(rank.GetUnit(7));
        Switch(lua, eLogicStep.Logic_Login, 1);
        Assert.False(LogicRankBattleScene.bRankBattle);
    }
}
