/*
 * Plays real battles with no window or device. StartBattle starts the game once, loads battle.lua
 * and optional Lua overrides, loads the tables, asks Lua to start a stage, and steps the engine
 * until the battle scene has finished loading. Each test then advances frames, feeds touches and
 * clicks through Input.Give, and checks both the units and the BattleLog and BattleSSS tables in
 * Lua. The battle logic, managers and Lua state are shared singletons, so xUnit's Dispose after
 * every test ends the battle and resets the mode and the test flag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LuaFramework;
using LuaInterface;
using TerrainEditor;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class BattleTests : IDisposable
{
    /// <summary>
    /// Set by StartBattle each time; Lua and the tests run chunks through it.
    /// </summary>
    private static LuaManager lua;

    /// <summary>
    /// 离开战斗时场景做的事（LogicBattleScene.Deactive）：释放战斗，时间缩放复原
    /// </summary>
    public void Dispose()
    {
        Singleton<BattleLogic>.Instance.BattleEnd();
        Singleton<BattleLogic>.Instance.SetBattleModel(EBattleModel.BattleModel_Pve);
        BattleLogic.BBattleTestData = false;
        // Two frames let the end-of-battle work run before the next test starts a battle.
        Run(2);
    }

    /// <summary>
    /// 游戏启动后由 Lua 进入关卡 1 的战斗（battle.lua 的 Game.StartBattle：设模式、关卡，请求切到战斗逻辑），
    /// 之后帧循环经 GameManager 驱动 LogicBattleScene；读条结束、战斗开始后返回
    /// </summary>
    internal static BattleLogic StartBattle(string luaSetup = null, EBattleModel mode = EBattleModel.BattleModel_Pve, int stage = 1)
    {
        // When the Lua manager is not yet registered, the game is started once through its entry
        // point with console output discarded. The finally restores the console even if startup
        // throws. Later tests find the manager and skip this.
        TextWriter console = Console.Out;
        if (AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr") == null)
        {
            Console.SetOut(TextWriter.Null);
            try
            {
                Program.Main(new[] { "game", "30" });
            }
            finally
            {
                Console.SetOut(console);
            }
        }
        lua = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // battle.lua is rerun for every battle so the Lua log and counters start fresh. The
        // optional setup chunk runs after it so it can replace Game functions; the unknown-hero
        // test wraps Game.GetMyTeamData this way.
        lua.DoString(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Lua", "battle.lua")));
        if (luaSetup != null)
        {
            lua.DoString(luaSetup);
        }
        // Forces the non-bundle path whatever an earlier test left, since AssetManagerTests
        // toggles this static.
        ResourceManager.isUseBundle = false;
        bool loaded = false;
        Singleton<DataManager>.Instance.LoadAllData(param => loaded = true);
        for (int i = 0; i < 20 && !loaded; i++)
        {
            EngineLoop.Step();
        }
        // Builds a call such as "Game.StartBattle(3, n)" for stage 3, where n is the battle mode's
        // integer value.
        lua.DoString("Game.StartBattle(" + stage + ", " + (int)mode + ")");
        LogicBattleScene scene = (LogicBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Battle);
        // At least one frame runs before isInit is read, so the requested switch to the battle
        // scene can take effect.
        EngineLoop.Step();
        for (int i = 0; i < 20 && !scene.isInit; i++)
        {
            EngineLoop.Step();
        }
        // 战斗地图场景里的寻路网格对象
        if (AstarPath.active == null)
        {
            new GameObject("AStar").AddComponent<AstarPath>();
        }
        // Loading gets up to 200 frames. The assertion below fails the test if it has still not
        // finished.
        for (int i = 0; i < 200 && scene.isLoading; i++)
        {
            EngineLoop.Step();
        }
        Assert.False(scene.isLoading);
        return Singleton<BattleLogic>.Instance;
    }

    private static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            EngineLoop.Step();
        }
    }

    private static object Lua(string expression)
    {
        // Wraps the expression in a return. For example, Lua("BattleSSS[1]") runs "return
        // BattleSSS[1]" and takes the first value.
        return lua.DoString("return " + expression)[0];
    }

    private static Unit Enemy(BattleLogic battle, int index)
    {
        // index counts only enemy-faction units, in battleUnitList order. Too high an index throws
        // from the list.
        return battle.battleUnitList.FindAll(u => u.GetFactionType() == EFactionType.Faction_enemy)[index];
    }

    [Fact]
    public void HeroFightsTheStageMonstersUntilTheyDieAndObjectivesReachLua()
    {
        BattleLogic battle = StartBattle();
        Unit hero = battle.m_currentControlHero;
        Assert.IsType<Hero>(hero);
        Assert.Equal(3, battle.battleUnitList.Count);
        Assert.Equal(500, Enemy(battle, 0).MaxHP);
        // 精英怪从怪物表按等级、品质、职业成长算属性，索敌范围内找英雄打
        Monster elite = new Monster(battle.GetUniqueID(), 2002);
        elite.monsterType = EMonsterType.EMonster_Elite;
        Place(battle, elite, new Vector3(0, 0, 3), EFactionType.Faction_enemy);
        Assert.Equal(500, elite.MaxHP);
        Assert.Equal(40, elite.Attack);

        // Steps until no enemy is alive, up to 2000 frames. The extra 5 frames let death handling
        // and the Lua report finish.
        for (int i = 0; i < 2000 && battle.battleUnitList.Exists(u => u.GetFactionType() == EFactionType.Faction_enemy && !u.isDeath()); i++)
        {
            EngineLoop.Step();
        }
        Run(5);

        Console.WriteLine("[battle] hero hp " + hero.HP + "/" + hero.MaxHP + ", damage dealt " + hero.Damage_Output + ", frames " + Time.frameCount);
        Assert.False(hero.isDeath());
        Assert.Equal(ELifeState.Win, hero.getLifeState());
        Assert.True(hero.Damage_Output >= 1000);
        Assert.True(hero.HP < hero.MaxHP);
        Assert.Equal(hero, elite.killUnit);
        // battle.lua writes entries into BattleLog; the battle result entry must come last.
        Assert.EndsWith("result 1", Lua("table.concat(BattleLog, ',')").ToString());
        Assert.Equal(3.0, Convert.ToDouble(Lua("BattleSSS[1]")));
        Assert.Equal(2.0, Convert.ToDouble(Lua("BattleSSS[2]")));
    }

    // Stage 2 as the game starts it: its door triggers place door 9 and open it again, the gold
    // monster, the elite and the box drop what Lua is credited with, the skeleton archer's arrows
    // hit the hero, and skill 10002's limit row (profession 1) lets the thief cast it, never the
    // muscle man.
    [Fact]
    public void StageTwoDoorDropsArrowsAndSkillLimitFromTheTables()
    {
        // The setup flag adds the muscle hero (ResID 1005) to the team beside hero 1001.
        BattleLogic battle = StartBattle("BattleMuscleHero = true", EBattleModel.BattleModel_Pve, 2);
        Unit hero = battle.battleUnitList.Find(u => u.ResID == 1001);
        Unit muscle = battle.battleUnitList.Find(u => u.ResID == 1005);
        bool doorPlaced = false;
        for (int i = 0; i < 2500 && battle.battleUnitList.Exists(u => u.GetFactionType() == EFactionType.Faction_enemy && !u.isDeath()); i++)
        {
            EngineLoop.Step();
            doorPlaced |= GameObject.Find("Barrier_9_door01_modelpkg") != null;
        }
        Run(60);

        Assert.True(doorPlaced);
        Assert.Null(GameObject.Find("Barrier_9_door01_modelpkg"));
        // Trigger 3 brought in the escorted villager.
        Assert.Contains(battle.battleUnitList, u => u is NpcPath && u.GetFactionType() == EFactionType.Faction_hero);
        string log = Lua("table.concat(BattleLog, ',')").ToString();
        Assert.Contains("gold 120", log);
        Assert.Contains("box", log);
        Assert.Matches("profession [15]", log);
        Assert.True(hero.HP < hero.MaxHP);
        Assert.True(hero.skillBagManger.GetSkillByID(10002).PlayTimes > 0);
        Assert.Equal(0, muscle.skillBagManger.GetSkillByID(10002).PlayTimes);
        Assert.EndsWith("result 2", log);
    }

    // Stage 3 builds its special monsters by their table type: the land mine on the hero's way
    // goes off, the thief and the car drop gold and items that Lua is credited with.
    [Fact]
    public void StageThreeBuildsTheSpecialMonstersByTheirTableType()
    {
        // Each ResID must produce its own Unit subclass, chosen from the monster table's type.
        BattleLogic battle = StartBattle(null, EBattleModel.BattleModel_Pve, 3);
        Assert.IsType<ThiefMonster>(battle.battleUnitList.Find(u => u.ResID == 2104));
        Assert.IsType<LandMine>(battle.battleUnitList.Find(u => u.ResID == 2103));
        Assert.IsType<Car>(battle.battleUnitList.Find(u => u.ResID == 2106));
        Assert.IsType<Machine>(battle.battleUnitList.Find(u => u.ResID == 2107));
        Unit hero = battle.m_currentControlHero;
        // The loop waits for the car to die; the stage's other results are read after 30 more
        // frames.
        for (int i = 0; i < 2500 && battle.battleUnitList.Exists(u => u is Car && !u.isDeath()); i++)
        {
            EngineLoop.Step();
        }
        Run(30);

        Assert.Null(battle.battleUnitList.Find(u => u.ResID == 2103));
        Assert.True(hero.HP < hero.MaxHP);
        string log = Lua("table.concat(BattleLog, ',')").ToString();
        Assert.Contains("gold 2000", log);
        Assert.Contains("item 931101", log);
    }

    // A team hero whose id has no row in the hero table is logged and skipped; the rest fight.
    [Fact]
    public void UnknownTeamHeroIsSkippedAndTheRestOfTheTeamFights()
    {
        // The override keeps the original function in a local. It returns a ghost hero with an id
        // absent from the table, followed by the real team's first hero.
        BattleLogic battle = StartBattle("local team = Game.GetMyTeamData\n"
            + "function Game.GetMyTeamData() local ghost = HeroAttribute.New() ghost.UID = 7 ghost.HeroID = 9999 return { ghost, team()[1] } end");
        Assert.DoesNotContain(battle.battleUnitList, u => u.ResID == 9999);
        Assert.Equal(1001, battle.m_currentControlHero.ResID);
        // After 300 frames the first enemy must have taken damage, showing the remaining hero
        // still fought.
        Run(300);
        Assert.True(Enemy(battle, 0).HP < Enemy(battle, 0).MaxHP);
    }

    [Fact]
    public void DamageRandomAndAreasFollowTheStatsBuffsAndShapes()
    {
        BattleLogic battle = StartBattle();
        Unit hero = battle.m_currentControlHero;
        Unit monster = Enemy(battle, 0);

        // Reseeding with the same value must replay the same sequence of rolls.
        BattleFuncion.SetRandomSeed(7);
        int[] first = { BattleFuncion.GetRandom(0, 100), BattleFuncion.GetRandom(0, 100), BattleFuncion.GetRandomPCT() };
        BattleFuncion.SetRandomSeed(7);
        Assert.Equal(first, new[] { BattleFuncion.GetRandom(0, 100), BattleFuncion.GetRandom(0, 100), BattleFuncion.GetRandomPCT() });

        // 命中 0 对闪避 1000：必然闪避；必中、必暴 buff 改变结果
        hero.BaseHit = 0;
        // The first roll has no hit chance and must miss. Buff 5 then forces a hit, and buff 6
        // forces a critical.
        monster.BaseMiss = 20000;
        Assert.Equal(EDamageType.Miss, BattleFuncion.GetDamageResult(hero, monster, false, false).Type);
        hero.buffManager.AddBuff(5);
        DamageResult hit = BattleFuncion.GetDamageResult(hero, monster, false, false);
        Assert.NotEqual(EDamageType.Miss, hit.Type);
        Assert.True(hit.Damage > 0);
        hero.buffManager.AddBuff(6);
        DamageResult crit = BattleFuncion.GetDamageResult(hero, monster, false, false);
        Assert.Equal(EDamageType.Crit, crit.Type);
        Assert.True(crit.Damage > 0);

        // 形状判定：圆只看水平距离（边界算在内），矩形从起点沿方向，中心矩形按欧拉角转
        Assert.True(BattleFuncion.CheckInRange(Vector3.zero, new Vector3(3, 5, 4), 5f));
        Assert.False(BattleFuncion.CheckInRange(Vector3.zero, new Vector3(3, 0, 4.1f), 5f));
        // Rectangle checks: (2,0,3) fails on the side and (0,0,-1) lies behind the start point.
        Assert.True(BattleFuncion.checkInRectange(new Vector3(0.5f, 0, 3), Vector3.zero, Vector3.forward, 4f, 2f));
        Assert.False(BattleFuncion.checkInRectange(new Vector3(2, 0, 3), Vector3.zero, Vector3.forward, 4f, 2f));
        Assert.False(BattleFuncion.checkInRectange(new Vector3(0, 0, -1), Vector3.zero, Vector3.forward, 4f, 2f));
        // With no rotation, (1.5,0,0.5) inside and (0.2,0,1.5) outside fit only the 4 spanning x
        // and the 2 spanning z. A 90-degree yaw swaps them, so (0.2,0,1.5) falls inside.
        Assert.True(BattleFuncion.checkInRectange_Center(new Vector3(1.5f, 0, 0.5f), Vector3.zero, Vector3.zero, 4f, 2f));
        Assert.False(BattleFuncion.checkInRectange_Center(new Vector3(0.2f, 0, 1.5f), Vector3.zero, Vector3.zero, 4f, 2f));
        Assert.True(BattleFuncion.checkInRectange_Center(new Vector3(0.2f, 0, 1.5f), Vector3.zero, new Vector3(0, 90, 0), 4f, 2f));

        // 特效池：到时间隐藏回池，再显示时复用同一个实例
        BattleFuncion.ShowEffect("test_hit_effectpkg", hero.VBodyPoint, false, 0.5f);
        Run(3);
        GameObject effect = BattleFuncion.EffectObjList.Find(o => o != null && o.name == "test_hit_effectpkg");
        Assert.True(effect.activeSelf);
        Assert.Equal(hero.VBodyPoint, effect.transform.parent);
        Run(40);
        Assert.False(effect.activeSelf);
        BattleFuncion.ShowEffect("test_hit_effectpkg", monster.VBodyPoint, false, 0.5f);
        Assert.True(effect.activeSelf);
        Assert.Equal(monster.VBodyPoint, effect.transform.parent);
        // Showing it again reuses the pooled object under the new parent rather than making a
        // second one.
        Assert.Single(BattleFuncion.EffectObjList.FindAll(o => o != null && o.name == "test_hit_effectpkg"));

        // 区域：怪物在 (0,0,12) 和 (3,0,12)
        Assert.Equal(2, battle.GetFactionUnitInRound(new Vector3(1.5f, 0, 12), 2f, EFactionType.Faction_enemy).Count);
        Assert.Single(battle.GetFactionUnitInRound(new Vector3(0, 0, 12), 1f, EFactionType.Faction_enemy));
        Assert.Single(battle.GetFactionUnitInRectange_Center(EFactionType.Faction_enemy, new Vector3(0, 0, 12), Vector3.forward, 4f, 1f));
        Assert.Equal(2, battle.GetFactionUnitInInSector(EFactionType.Faction_enemy, Vector3.zero, Vector3.forward, 40f, 13f).Count);
        Assert.Single(battle.GetFactionUnitInInSector(EFactionType.Faction_enemy, Vector3.zero, Vector3.forward, 10f, 13f));
        Assert.Empty(battle.GetFactionUnitInRound(new Vector3(0, 0, 12), 1f, EFactionType.Faction_hero));
    }

    [Fact]
    public void BuffsApplyStatsTickExpireAndReactToDeaths()
    {
        BattleLogic battle = StartBattle();
        // Battle-wide AI is off. Hero and monster get AI back but are held in Idle for 100 s, so
        // buffs tick and expire without the two fighting.
        battle.SetUnitListAi(false);
        Unit hero = battle.m_currentControlHero;
        Unit monster = Enemy(battle, 0);
        int attack = hero.Attack;

        hero.buffManager.AddBuff(1);
        Assert.Equal(attack + 50, hero.Attack);
        // Shortening the buff to 1 s lets it expire within the 40 frames that follow.
        hero.buffManager.buffList[0].BuffTime = 1f;
        monster.buffManager.AddBuff(2);
        hero.SetAiState(true);
        hero.ChangeAIBehavior(EAIBehavior.Idle);
        hero.Idle_timemax = 100f;
        monster.SetAiState(true);
        monster.ChangeAIBehavior(EAIBehavior.Idle);
        monster.Idle_timemax = 100f;
        Run(40);
        Assert.Equal(attack, hero.Attack);
        Assert.Empty(hero.buffManager.buffList);

        // 羁绊：加成按场上同阵营的 Value1/Value2 英雄人数放大，没有这样的英雄就不加，到期也不多扣
        BuffConfig fate = Singleton<DataManager>.Instance.GetBuffData(1);
        // The shared buff table row is changed for this one AddBuff. The finally puts it back so
        // other tests read the original row.
        fate.Buff_type = (int)EBuffType.EBuffType_HeroFate;
        fate.Value1 = fate.Value2 = 9999;
        try
        {
            hero.buffManager.AddBuff(1);
        }
        finally
        {
            fate.Buff_type = (int)EBuffType.EBuffType_Attribute;
            fate.Value1 = fate.Value2 = 0;
        }
        Assert.Equal(attack, hero.Attack);
        hero.buffManager.buffList[0].BuffTime = 1f;
        Run(40);
        Assert.Equal(attack, hero.Attack);

        Run(200);
        // Buff 2 has been on the monster since the start. It has by now brought its HP to 350.
        Assert.Equal(350, monster.HP);

        // 地图 buff：以放置点为圆心，每秒伤害圈内敌方
        Unit other = Enemy(battle, 1);
        battle.mapBuffManager.AddBuff(45002002, other.Position + new Vector3(2, 0, 0));
        Run(70);
        Assert.Equal(other.MaxHP - 40, other.HP);
        Assert.Equal(350, monster.HP);

        // 单体范围的地图 buff（灼烧, 带上特效）没有承载者, 跳动时谁的血量也不改
        BuffConfig burn = Singleton<DataManager>.Instance.GetBuffData(2);
        string burnEffect = burn.Effect_res;
        burn.Effect_res = "st_061_renzhe_effectpkg";
        Buff single;
        try
        {
            // The buff config is restored in finally once the effect has been set up. The returned
            // buff is then ticked by hand below.
            single = battle.mapBuffManager.AddBuff(2, other.Position);
            Run(2);
        }
        finally
        {
            burn.Effect_res = burnEffect;
        }
        long otherHp = other.HP;
        single.TickMapBuffLogic();
        Assert.Equal(otherHp, other.HP);

        // 友方死亡时给血量比例最低的友方回血
        other.buffManager.AddBuff(3);
        // At 100 HP this enemy has the lowest HP ratio among the monster's allies when the monster
        // dies, so the heal lands on it: 100 to 350.
        other.HP = 100;
        monster.DecHP(1000, false);
        Assert.True(monster.isDeath());
        Assert.Equal(350, other.HP);
    }

    [Fact]
    public void LimitGroupsAndAllTheirConditions()
    {
        BattleLogic battle = StartBattle();
        Unit hero = battle.m_currentControlHero;
        HandleTarget target = new HandleTarget(hero, new List<Unit> { Enemy(battle, 0) });

        // Each call gets a fresh context. Group 0 passes, group 2 passes at full HP but not at a
        // quarter, group 3 fails, and a null target fails.
        Assert.True(LimitMethods.HandleLimitExec(target, 2, LimitFuncContext.Create()));
        Assert.False(LimitMethods.HandleLimitExec(target, 3, LimitFuncContext.Create()));
        Assert.True(LimitMethods.HandleLimitExec(target, 0, LimitFuncContext.Create()));
        hero.HP = hero.MaxHP / 4;
        Assert.False(LimitMethods.HandleLimitExec(target, 2, LimitFuncContext.Create()));
        Assert.False(LimitMethods.HandleLimitExec(null, 2, LimitFuncContext.Create()));
    }

    [Fact]
    public void MuscleUltimateAndBossAutoSkillBuffTheHeroes()
    {
        BattleLogic battle = StartBattle();
        Unit hero = battle.m_currentControlHero;
        int attack = hero.Attack;
        // Builds the CameraRoot/MainCamera/GunPosition chain, the same path the other ultimate
        // tests read skill components from. It is destroyed at the end so it does not stay in the
        // shared scene.
        GameObject root = new GameObject("CameraRoot");
        GameObject camera = new GameObject("MainCamera");
        camera.transform.parent = root.transform;
        new GameObject("GunPosition").transform.parent = camera.transform;

        lua.DoString("BattleUI.PlayProfessionSkill(" + (int)EProfession.EPro_Muscle + ")");
        Run(3);
        Assert.True(hero.buffManager.BHaveBuffByID(45002001));
        Assert.True(hero.buffManager.BHaveBuffByID(45002010));
        // Buff 45002001 raises attack by 100; the asserts check the buffs and the attack together.
        Assert.Equal(attack + 100, hero.Attack);
        Assert.True(battle.isCanControlMove);

        UnityEngine.Object.DestroyImmediate(root);
    }

    // The thief ultimate from its profession button: time slows to 0.2 and the cancel panel opens
    // until a finger on the battle map's ground picks the point; lifting it sends the thief there
    // and back, then the panel closes and time, control and the other buttons come back.
    [Fact]
    public void ThiefUltimatePicksItsGroundPointFromATouchAndPlays()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        // The profession cancel panel under the UI root exists only while the ultimate waits for
        // its point.
        const string cancelPanel = "UIRoot_uipkg/Camera/UIParent/ProfessionSkillCancle";
        lua.DoString("BattleUI.PlayProfessionSkill(" + (int)EProfession.EPro_Thief + ")");
        Run(5);
        Assert.Equal(0.2f, Time.timeScale);
        Assert.False(battle.isCanControlMove);
        Assert.NotNull(GameObject.Find(cancelPanel));

        Vector3 point = battle.m_currentControlHero.Position + new Vector3(-3f, 0f, 3f);
        // The finger is placed at the screen point of a ground spot 3 units left of and 3 units
        // ahead of the hero.
        Touch touch = new Touch { position = GlobalScripts.Instance.mGameCamera.GetCamera().WorldToScreenPoint(point), phase = TouchPhase.Began };
        // Queues a touch that begins in the next frame and stays down in the one after. With the
        // queue empty after that, the third frame reports no touches, and the game reads that as
        // the finger lifting.
        Input.Give(new Input.Frame { touches = new[] { touch } });
        touch.phase = TouchPhase.Stationary;
        Input.Give(new Input.Frame { touches = new[] { touch } });
        Run(2);
        GameObject marker = GameObject.Find("st_004_xuanqu_effectpkg(Clone)");
        Assert.True(marker.activeSelf);
        Vector3 picked = marker.transform.position;
        // The camera may follow the hero a little between the touch and the frame reading it.
        Assert.True(Vector3.Distance(point, picked) < 0.2f);
        Assert.Equal(0.2f, Time.timeScale);

        Run(2);
        GameObject thief = GameObject.Find("ty016_modelpkg(Clone)");
        Assert.True(thief.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(GameObject.Find(cancelPanel));
        Vector3 nearest = thief.transform.position;
        // Follows the thief until its skill component leaves GunPosition, keeping the position
        // nearest to the picked point, so the test can show the thief got there.
        for (int i = 0; i < 200 && GameObject.Find("CameraRoot/MainCamera/GunPosition").GetComponent<ProfessionSkill_Thief>() != null; i++)
        {
            EngineLoop.Step();
            if (thief != null && Vector3.Distance(thief.transform.position, picked) < Vector3.Distance(nearest, picked))
            {
                nearest = thief.transform.position;
            }
        }
        Console.WriteLine("[battle] thief ultimate: ground point " + picked + ", thief reached " + nearest + ", ended at frame " + Time.frameCount + ", " + Lua("table.concat(BattleLog, ',')"));
        Assert.True(Vector3.Distance(picked, nearest) < 0.1f);
        Assert.Null(GameObject.Find("CameraRoot/MainCamera/GunPosition").GetComponent<ProfessionSkill_Thief>());
        Assert.True(battle.isCanControlMove);
        // The Lua log must end with the other profession buttons hidden and then shown again.
        Assert.EndsWith("hide professions but 1,show professions", Lua("table.concat(BattleLog, ',')").ToString());
    }

    // The gun ultimate: time slows to 0.4 while a finger aims; over an enemy's body the crosshair
    // locks on, and lifting the finger fires bullet 30002 from the gun at it with the skill's
    // damage; 0.7 s later the skill ends and control comes back.
    [Fact]
    public void GunUltimateShootsTheAimedEnemy()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        Unit enemy = Enemy(battle, 0);
        lua.DoString("BattleUI.PlayProfessionSkill(" + (int)EProfession.EPro_Gunner + ")");
        Run(5);
        Assert.Equal(0.4f, Time.timeScale);
        // The aim point is one unit above the enemy's position, on its body, so the crosshair can
        // lock on. Only one touch frame is queued, so the finger lifts in the frame after.
        Touch touch = new Touch { position = GlobalScripts.Instance.mGameCamera.GetCamera().WorldToScreenPoint(enemy.Position + Vector3.up), phase = TouchPhase.Began };
        Input.Give(new Input.Frame { touches = new[] { touch } });
        Run(3);
        Assert.Equal(1f, Time.timeScale);
        GameObject shot = GameObject.Find("bulletManager/Sniper_bullet_effectpkg");
        Vector3 from = shot.transform.position;
        GameObject gun = GameObject.Find("CameraRoot/MainCamera/GunPosition");
        // Steps until the gun skill component is removed, up to 100 frames, then checks where the
        // bullet stopped.
        for (int i = 0; i < 100 && gun.GetComponent<ProfessionSkill_Gun>() != null; i++)
        {
            EngineLoop.Step();
        }
        Console.WriteLine("[battle] gun ultimate: shot seen at " + from + ", ended at " + shot.transform.position + ", enemy at " + enemy.Position + " HP " + enemy.HP + "/" + enemy.MaxHP + ", frame " + Time.frameCount);
        Assert.False(shot.activeSelf);
        Assert.True(GlobalFunction.XZSqrMagnitude(shot.transform.position, enemy.Position) <= 0.2f);
        Assert.True(enemy.isDeath());
        Assert.Null(gun.GetComponent<ProfessionSkill_Gun>());
        Assert.True(battle.isCanControlMove);
    }

    // The machine ultimate: a finger picks the ground point, five missile ticks strike it, then
    // the robot lands there with its attack buff for the skill's time, and the skill ends.
    [Fact]
    public void MachineUltimateStrikesThePointAndLandsTheRobot()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        Unit enemy = Enemy(battle, 0);
        lua.DoString("BattleUI.PlayProfessionSkill(" + (int)EProfession.EPro_Machine + ")");
        Run(5);
        // A single touch frame on the enemy's ground position picks the strike point, and the
        // finger lifts the next frame.
        Touch touch = new Touch { position = GlobalScripts.Instance.mGameCamera.GetCamera().WorldToScreenPoint(enemy.Position), phase = TouchPhase.Began };
        Input.Give(new Input.Frame { touches = new[] { touch } });
        GameObject skill = GameObject.Find("CameraRoot/MainCamera/GunPosition");
        for (int i = 0; i < 200 && skill.GetComponent<ProfessionSkill_Machine>() != null; i++)
        {
            EngineLoop.Step();
        }
        Machine robot = (Machine)battle.battleUnitList.Find(u => u is Machine);
        Console.WriteLine("[battle] machine ultimate: enemy HP " + enemy.HP + "/" + enemy.MaxHP + ", robot at " + robot.Position + " attack " + robot.Attack + ", buffs " + string.Join(",", robot.buffManager.buffList.ConvertAll(b => b.buffConfig.Id + " for " + b.BuffTime)) + ", frame " + Time.frameCount);
        Assert.True(enemy.HP < enemy.MaxHP);
        Assert.True(robot.buffManager.BHaveBuffByID(45002004));
        // The robot must land within 0.2 of the picked point and carry its attack buff.
        Assert.True(Vector3.Distance(enemy.Position, robot.Position) < 0.2f);
        Assert.Null(skill.GetComponent<ProfessionSkill_Machine>());
        Assert.Equal(1f, Time.timeScale);
        Assert.True(battle.isCanControlMove);
    }

    // Click mode: a click on the ground walks the leader to the point, where it stops.
    [Fact]
    public void ClickModeSendsTheLeaderToTheClickedGround()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        // Switches to click operation through the same Lua interface the game's UI uses.
        lua.DoString("LuaToGameInterface.Instance:SetBattleOperationType(" + (int)EBattleOperationModel.EBattleOperationModel_Click + ")");
        Unit hero = battle.m_currentControlHero;
        Camera camera = GlobalScripts.Instance.mGameCamera.GetCamera();
        // The camera settles on the leader before the click is aimed.
        Run(60);
        Vector3 point = hero.Position + new Vector3(-3f, 0f, -2f);
        Input.Give(new Input.Frame { mouseButtons = new[] { true, false, false }, mousePosition = camera.WorldToScreenPoint(point) },
            new Input.Frame { mousePosition = camera.WorldToScreenPoint(point) });
        Run(3);
        Assert.Equal(EAIBehavior.contralMove, hero.m_currentAIBeahvior);
        // The leader walks while its behaviour is contralMove; it must stop within 0.3 of the
        // clicked point.
        for (int i = 0; i < 120 && hero.m_currentAIBeahvior == EAIBehavior.contralMove; i++)
        {
            EngineLoop.Step();
        }
        Console.WriteLine("[battle] click on the ground at " + point + ": leader at " + hero.Position);
        Assert.True(Vector3.Distance(point, hero.Position) < 0.3f);
    }

    [Fact]
    public void GoldDropsFlyToTheHeroAndDoorsOpen()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        Unit hero = battle.m_currentControlHero;
        // Drops 25 gold 2 units from the hero. After 150 frames Lua must have been credited with
        // it.
        battle.CreateDropGold(25, hero.Position + new Vector3(2, 0, 0));
        Run(150);
        Assert.Contains("gold 25", Lua("table.concat(BattleLog, ',')").ToString());
        // 职业点掉落：落地后每秒问 Lua 能否加职业点，能加就飞向英雄
        battle.CreateDropProfession(hero.Position + new Vector3(0, 0, 2));
        Run(100);
        Assert.Contains("profession 1", Lua("table.concat(BattleLog, ',')").ToString());

        // The door's scene object is named from its id and resource name, which is how it is found
        // below; the box fields give its collider.
        TAffect_Door door = new TAffect_Door { DoorId = 9, SResName = "door01_scenepkg", Pos = new Common.Auto.ThriftVector3 { X = 0, Y = 0, Z = 5 }, Rot = new Common.Auto.ThriftVector3(), Scale = new Common.Auto.ThriftVector3 { X = 1, Y = 1, Z = 1 }, ScaleBox = new Common.Auto.ThriftVector3 { X = 4, Y = 2, Z = 1 }, PosBox = new Common.Auto.ThriftVector3() };
        Singleton<BarrierManager>.Instance.AddBarrier(door);
        Run(40);
        GameObject obj = GameObject.Find("Barrier_9_door01_scenepkg");
        Assert.NotNull(obj);
        Assert.True(obj.GetComponent<BoxCollider>().enabled);
        // Destroying by id removes the object within a few frames. ClearAllBarrier leaves the
        // barrier manager empty for later tests.
        Singleton<BarrierManager>.Instance.DestroyBarrier(9);
        Run(5);
        Assert.Null(GameObject.Find("Barrier_9_door01_scenepkg"));
        Singleton<BarrierManager>.Instance.ClearAllBarrier();
    }

    [Fact]
    public void BossBattleCastsTheTeamsProfessionSkillsByItself()
    {
        // Boss 模式开战时按队伍职业登记自动职业技能，战斗每帧驱动，肌肉职业每 5 秒给英雄加攻击 buff
        BattleLogic battle = StartBattle("BattleMuscleHero = true", EBattleModel.BattleModel_Boss);
        // The setup flag gives a two-hero team. Both must get the muscle attack buff without any
        // button being pressed.
        Assert.Equal(2, battle.MyHeroList.Count);
        Assert.Equal(EBattleModel.BattleModel_Boss, battle.BattleMode);
        Unit hero = battle.MyHeroList[0];
        for (int i = 0; i < 400 && !hero.buffManager.BHaveBuffByID(45002001); i++)
        {
            EngineLoop.Step();
        }
        Assert.True(hero.buffManager.BHaveBuffByID(45002001));
        Assert.True(battle.MyHeroList[1].buffManager.BHaveBuffByID(45002001));
    }

    [Fact]
    public void BattleTestStatisticsWriteTheReportEveryFiftyBattles()
    {
        BattleLogic battle = StartBattle();
        // A unique temporary folder with a trailing slash keeps reports from other runs out of the
        // file count.
        string folder = Path.Combine(Path.GetTempPath(), "battletest_" + Guid.NewGuid().ToString("N")) + "/";
        Directory.CreateDirectory(folder);
        // Lua 打开战斗测试统计并指定报告目录；之前的 49 场记一次，这一场打完由战斗结束记第 50 场
        lua.DoString("Game.SetBattleTest('" + folder + "')");
        BattleTestFightDataManager manager = Singleton<BattleTestFightDataManager>.Instance;
        manager.ReInit();
        for (int i = 0; i < 49; i++)
        {
            // Of these 49 results, i = 0, 5, ... 45 are losses: 10 of them, leaving 39 wins. The
            // battle's own end adds the 50th as a win, giving 40 of 50, the 80 in the report.
            manager.UpdateData(i % 5 != 0);
        }
        Assert.Empty(Directory.GetFiles(folder));
        // Steps until the battle's end writes the report, up to 3000 frames.
        for (int i = 0; i < 3000 && Directory.GetFiles(folder).Length == 0; i++)
        {
            EngineLoop.Step();
        }

        string[] files = Directory.GetFiles(folder);
        Assert.Single(files);
        Assert.EndsWith("_50.txt", files[0]);
        string text = File.ReadAllText(files[0]);
        Assert.Contains("总模拟次数：50", text);
        Assert.Contains("ID:1001 弓箭手 比赛次数：50  胜率：80", text);
        Directory.Delete(folder, true);
        // 测试统计改写了模型表，重新读表
        bool loaded = false;
        Singleton<DataManager>.Instance.LoadAllData(param => loaded = true);
        Run(5);
        Assert.True(loaded);
    }

    /// <summary>
    /// 按 BattleLogic 加载单位的步骤放一个单位进战斗：加载资源、实例化、读属性、加入战斗、开AI
    /// </summary>
    private static T Place<T>(BattleLogic battle, T unit, Vector3 pos, EFactionType faction) where T : Unit
    {
        unit.SetFactionType(faction);
        unit.tempPosition = pos;
        bool loaded = false;
        unit.LoadInstanceResrouces(param => loaded = true, null);
        // Waits up to 20 frames for the unit's resources before Instance builds it. Faction and
        // position are set first so they are in place when it is built and added.
        for (int i = 0; i < 20 && !loaded; i++)
        {
            EngineLoop.Step();
        }
        unit.Instance();
        unit.initAttribute(null);
        battle.AddBattleUnit(unit);
        unit.SetAiState(true);
        return unit;
    }

    [Fact]
    public void SpecialMonstersRunTheirOwnFrameAI()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        Unit hero = battle.m_currentControlHero;
        Unit monster = Enemy(battle, 0);

        // Each special unit is placed at a chosen spot. The mine is half a unit from the origin,
        // the hero-faction turret is half a unit from the enemy at (0,0,12), and the sniper is
        // just beside the origin.
        Box box = Place(battle, new Box(battle.GetUniqueID(), 2101), new Vector3(2, 0, 0), EFactionType.Faction_enemy);
        GoldMonster gold = Place(battle, new GoldMonster(battle.GetUniqueID(), 2105), new Vector3(-5, 0, -5), EFactionType.Faction_enemy);
        LandMine mine = Place(battle, new LandMine(battle.GetUniqueID(), 2103), new Vector3(0, 0, 0.5f), EFactionType.Faction_enemy);
        ThiefMonster thief = Place(battle, new ThiefMonster(battle.GetUniqueID(), 2104), new Vector3(10, 0, -10), EFactionType.Faction_enemy);
        Car car = Place(battle, new Car(battle.GetUniqueID(), 2106), new Vector3(-10, 0, 5), EFactionType.Faction_enemy);
        Machine turret = Place(battle, new Machine(battle.GetUniqueID(), 2107), new Vector3(0, 0, 11.5f), EFactionType.Faction_hero);
        GunPlayJuji sniper = Place(battle, new GunPlayJuji(battle.GetUniqueID(), 2109), new Vector3(-0.6f, 0, 0), EFactionType.Faction_enemy);
        Monster captive = Place(battle, new Monster(battle.GetUniqueID(), 2002), new Vector3(-20, 0, -20), EFactionType.Faction_enemy);
        captive.SetAiState(false);
        captive.State_SeekTargetOff = true;
        captive.bNeedSave = true;
        SaveUnit cage = Place(battle, new SaveUnit(battle.GetUniqueID(), 2108), new Vector3(-20, 0, -21), EFactionType.Faction_enemy);
        // The cage is linked to the captive by UID. Breaking the cage should free the captive,
        // which waits with AI and targeting off.
        cage.saveUnitUID = captive.UID;
        battle.AddSummonBomb(hero, 1, 2102, Vector3.zero, 1f);
        Assert.Equal(500, box.MaxHP);

        // Kills the box and the cage outright and takes half the HP of the gold monster and the
        // car. After 200 frames the results are read.
        box.DecHP(1000, false);
        cage.DecHP(1000, false);
        gold.DecHP((int)(gold.MaxHP / 2), false);
        car.DecHP((int)(car.MaxHP / 2), false);
        Run(200);

        Assert.DoesNotContain(box, battle.battleUnitList);
        Assert.Equal(1.0, Convert.ToDouble(Lua("BattleSSS[3]")));
        string log = Lua("table.concat(BattleLog, ',')").ToString();
        Assert.Contains("box", log);
        Assert.Contains("gold 150", log);
        // A substring check, so any logged item id starting with these digits passes.
        Assert.Contains("item 93110", log);
        Assert.True(car.IsShapeShift);
        Assert.DoesNotContain(mine, battle.battleUnitList);
        Assert.NotEqual(new Vector3(10, 0, -10), thief.Position);
        Assert.True(Vector3.Distance(thief.Position, new Vector3(10, 0, -10)) < 15f);
        // The turret and the sniper are expected to attack without moving from where they were
        // placed.
        Assert.Equal(new Vector3(0, 0, 11.5f), turret.Position);
        Assert.Equal(hero, sniper.AttackTarget);
        Assert.Equal(new Vector3(-0.6f, 0, 0), sniper.Position);
        Assert.Equal(EFactionType.Faction_hero, captive.GetFactionType());
        Assert.False(captive.bNeedSave);
        Assert.Equal(hero, captive.followTarget);
        Assert.DoesNotContain(cage, battle.battleUnitList);
        Assert.True(monster.HP < monster.MaxHP);
        Bomb bomb = (Bomb)battle.battleUnitList.Find(u => u is Bomb);
        Assert.Equal(EAIBehavior.Think, bomb.m_currentAIBeahvior);
        // A bomb at 0 HP must leave the battle within 60 frames.
        bomb.HP = 0;
        Run(60);
        Assert.DoesNotContain(bomb, battle.battleUnitList);
    }

    [Fact]
    public void UnitHpDeathTargetsMovesAndSummons()
    {
        BattleLogic battle = StartBattle();
        battle.SetUnitListAi(false);
        Unit hero = battle.m_currentControlHero;
        Unit near = Enemy(battle, 0);
        Unit far = Enemy(battle, 1);
        int deaths = 0;
        HandlerEvent onDie = obj => deaths++;
        // Counts unit-death events. The finally unregisters the handler so it does not outlive
        // this test.
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, onDie);
        try
        {
            // 扣血取绝对值，吸血按攻击者的吸血万分比回血，血量到 0 记下击杀者并只发一次死亡事件
            hero.HP = 500;
            hero.BaseStealHp = 5000;
            // The last argument has the -100 taken as 100 damage: far goes from 500 to 400. The
            // hero regains 5000/10000 of that, 50, going from 500 to 550, and its damage output
            // records 100.
            far.DecHP(-100, false, null, 0, hero, true);
            Assert.Equal(400, far.HP);
            Assert.Equal(550, hero.HP);
            Assert.Equal(100, hero.Damage_Output);
            hero.IncHP(10000);
            Assert.Equal(hero.MaxHP, hero.HP);

            Assert.Equal(near, battle.SeekATarget(hero, ETargetType.Enemy, ESeeKType.Nearest));
            Assert.Equal(far, battle.SeekATarget(hero, ETargetType.Enemy, ESeeKType.Farthest));
            // far, at 400 of 500 HP after the hit above, has the least HP, so HpLeast picks it.
            // With targeting off it is skipped, and Farthest falls back to near.
            Assert.Equal(far, battle.SeekATarget(hero, ETargetType.Enemy, ESeeKType.HpLeast));
            far.State_SeekTargetOff = true;
            Assert.Equal(near, battle.SeekATarget(hero, ETargetType.Enemy, ESeeKType.Farthest));
            far.State_SeekTargetOff = false;

            far.DecHP(1000, false, null, 0, hero);
            // After death, more damage and healing leave HP at 0, and the death event fires only
            // once.
            far.DecHP(10, false, null, 0, hero);
            far.IncHP(50);
            Assert.True(far.isDeath());
            Assert.Equal(0, far.HP);
            Assert.Equal(hero, far.killUnit);
            Assert.Equal(1, deaths);
            Assert.Null(battle.GetFactionUnitInRound(far.Position, 0.5f, EFactionType.Faction_enemy).Find(u => u == far));
        }
        finally
        {
            Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, onDie);
        }

        // 移动：网格外的点走不到，网格内的点按移动速度走到
        Assert.False(hero.StartMove(new Vector3(500, 0, 0)));
        bool arrived = false;
        Assert.True(hero.StartMove(new Vector3(0, 0, -3), () => arrived = true));
        Run(120);
        Assert.True(arrived);
        Assert.True(Vector3.Distance(hero.Position, new Vector3(0, 0, -3)) < 0.3f);

        // 召唤：召唤物跟随召唤者，同阵营，编号唯一
        long uid = battle.GetUniqueID();
        battle.AddSummonUnit(hero, 2, 2002, Vector3.zero);
        Run(10);
        List<Unit> summons = battle.battleUnitList.FindAll(u => u.isSummonUnit);
        Assert.Equal(2, summons.Count);
        Assert.All(summons, u => Assert.Equal(EFactionType.Faction_hero, u.GetFactionType()));
        Assert.All(summons, u => Assert.True(u.UID > uid));
        Assert.NotEqual(summons[0].UID, summons[1].UID);
        Assert.Equal(hero, summons[0].followTarget);
        Assert.Equal(2, hero.SummonMonsterList.Count);
    }
}
