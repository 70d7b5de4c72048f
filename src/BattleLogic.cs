/*
 * Runs one battle as a singleton. InitNewBattle resets the state, reads scene and terrain data for
 * LogicBattleScene.StageID, builds the hero team and the enemy rounds, and starts asynchronous
 * unit loads. CheckStartPlot then plays an opening plot or calls StartBattle, and Update ticks
 * units, buffs and bullets every frame; after the start it also runs triggers, scoring and the
 * win/lose check. battleUnitList holds the units that take part in combat and queries,
 * roundUnitList holds the enemy waves that join it one round at a time, and loadingCount counts
 * pending loads. Plots, QTEs and profession skills pause or redirect unit AI, and ClearBattle
 * releases everything the battle loaded.
 */
using System.Collections.Generic;
using UnityEngine;
using TerrainEditor;

/// <summary>
/// 战斗逻辑
/// </summary>
public class BattleLogic : Singleton<BattleLogic>
{
    /// <summary>
    /// 测试数据模式：不加载特效和模型资源
    /// </summary>
    public static bool BBattleTestData = false;
    /// <summary>
    /// 开场效果是否已显示（显示后才接受操作）
    /// </summary>
    public static bool isShowStart = false;

    /// <summary>
    /// True from InitNewBattle until BattleEnd. Load callbacks, timers and event handlers check it
    /// so that work arriving after the battle has ended is dropped.
    /// </summary>
    public bool isInBattle = false;
    /// <summary>
    /// Set when loadingCount returns to zero. It is also set at once when the scene config is
    /// missing or when no unit was loaded at all, so loading never waits forever.
    /// </summary>
    public bool isResourceLoadOk = false;
    /// <summary>
    /// While a plot runs, units that finish loading or join a round keep their AI off, and
    /// SkillGuidBack will not switch AI back on.
    /// </summary>
    public bool isInPlot = false;
    /// <summary>
    /// Cleared by PlayFactionSkill and restored by PlayFactionSKillEnd; ControlMove ignores taps
    /// while it is false.
    /// </summary>
    public bool isCanControlMove = true;
    /// <summary>
    /// Computed in InitNewBattle: true only for PvE mode in a world-type scene.
    /// </summary>
    public bool isNormalBattle = false;
    /// <summary>
    /// Current QTE phase; ENDQTE means no QTE is running. StartQTE and TriggerQTEDoor set it, and
    /// EndQTE resets it when the QTE timer fires.
    /// </summary>
    public QTEModel qteState = QTEModel.ENDQTE;

    public EBattleModel BattleMode = EBattleModel.BattleModel_Pve;
    public EBattleControl BattleControlMode = EBattleControl.BattleControl_Auto;
    /// <summary>
    /// Overwritten from PlayerPrefs during InitNewBattle when a saved value exists;
    /// SetBattleOperation writes that saved value.
    /// </summary>
    public EBattleOperationModel BattleOperationModel = EBattleOperationModel.EBattleOperationModel_Click;

    public SceneConfig sceneConfig;
    public ESceneSubTypeWorld sceneSubType = ESceneSubTypeWorld.ESceneST_Normal;

    /// <summary>
    /// Units active in combat. Target searches, area queries, AI toggles, the per-frame update and
    /// damage tracking all read only this list, so hidden later-round units and units still loading
    /// are invisible to them.
    /// </summary>
    public List<Unit> battleUnitList = new List<Unit>();
    /// <summary>
    /// Player-side heroes in team order. Control passes to the first living one in this list after
    /// the controlled hero dies.
    /// </summary>
    public List<Unit> MyHeroList = new List<Unit>();
    /// <summary>
    /// Receives tap-to-move and tap-to-attack commands and is the camera target. It can stay set to
    /// a dead hero when no living hero is left.
    /// </summary>
    public Unit m_currentControlHero;
    /// <summary>
    /// Buffs not tied to any unit. They are updated every frame, emptied on clear and replaced with
    /// a fresh manager at each init.
    /// </summary>
    public BuffManager mapBuffManager = new BuffManager(null);
    public WarningData BossWarningData;
    /// <summary>
    /// 本场战斗加载过的资源，战斗结束时释放
    /// </summary>
    public List<string> battleResourceName = new List<string>();

    /// <summary>
    /// Reset at every init. nextPlotID is read and cleared by PlotBack to chain a further plot, and
    /// ProfessionPlayResult is returned by GetProfessionPlayResult.
    /// </summary>
    public int renzhePlotID = 0;
    public int gunPlotID = 0;
    public int nextPlotID = 0;
    public int ProfessionPlayResult = 0;
    public int WenYiBuffID = 0;

    /// <summary>
    /// Terrain-editor data for the stage; it may stay null. Without it heroes and PvP enemies fall
    /// back to the origin and the formation, and no terrain rounds or triggers are created.
    /// </summary>
    private TerrainEditorData terrainData;
    /// <summary>
    /// Set once by StartBattle. It prevents a second start and gates the trigger, scoring and
    /// result part of Update.
    /// </summary>
    private bool isBattleStart = false;
    /// <summary>
    /// Set by BattleOver or LeaveBossKill. From then on the result check stops and ChangeFail,
    /// LeaveBossKill and PlayFactionSkill return early.
    /// </summary>
    private bool isBattleOver = false;
    /// <summary>
    /// Unit loads in flight: LoadUnit increments it before starting a load and the load callback
    /// decrements it. While it is above zero no round can be cleared or won.
    /// </summary>
    private int loadingCount = 0;
    /// <summary>
    /// Last id given out by GetUniqueID. Init resets it, so the first summon of each battle gets
    /// 100001.
    /// </summary>
    private long uniqueID = 100000;
    /// <summary>
    /// 1-based index of the active enemy round; round N is stored at roundUnitList[N-1].
    /// </summary>
    private int currentRound = 0;
    /// <summary>
    /// One list per enemy round, in the order the rounds appear. PvP and team-list battles have a
    /// single round; terrain battles have one round per non-trigger group.
    /// </summary>
    private List<List<Unit>> roundUnitList = new List<List<Unit>>();
    /// <summary>
    /// Unit UID to terrain group id. HandleUnitDie uses it to tell when a whole group has died.
    /// </summary>
    private Dictionary<long, int> unitGroupDic = new Dictionary<long, int>();
    /// <summary>
    /// HeroAttribute of each team-list monster by UID. The load callback reads it to apply
    /// BossMaxHP and CurrentHp.
    /// </summary>
    private Dictionary<long, HeroAttribute> unitAttributeDic = new Dictionary<long, HeroAttribute>();
    /// <summary>
    /// UIDs whose death has already been handled, so a repeated die event for the same unit does
    /// nothing.
    /// </summary>
    private List<long> deadUnitList = new List<long>();
    /// <summary>
    /// HP seen on the previous frame for each UID, used as the baseline for damage taken.
    /// </summary>
    private Dictionary<long, long> lastHPDic = new Dictionary<long, long>();
    /// <summary>
    /// Total HP lost per UID over the battle, filled by UpdateDamageTake.
    /// </summary>
    private Dictionary<long, long> damageTakeDic = new Dictionary<long, long>();

    /// <summary>
    /// Box, thief and steal rolls each draw from their own generator, so draws for one purpose do
    /// not shift the sequence of the others. SetSeed reseeds all three with the same seed.
    /// </summary>
    private MersenneTwister boxRandom = new MersenneTwister();
    private MersenneTwister thiefRandom = new MersenneTwister();
    private MersenneTwister stealRandom = new MersenneTwister();

    private const string ScenePlotRes = "ScenePlot_uipkg";
    /// <summary>
    /// Seconds a QTE lasts before the scheduled timer calls EndQTE.
    /// </summary>
    private const float QTETime = 2f;

    #region 战斗流程
    /// <summary>
    /// 初始化新的战斗：读场景和地编数据，创建双方单位并加载资源
    /// </summary>
    public void InitNewBattle()
    {
        // Clearing first releases anything left from a previous battle and unregisters both event
        // handlers, so the registration below is not made twice.
        ClearBattle();

        isInBattle = true;
        isResourceLoadOk = false;
        isInPlot = false;
        isCanControlMove = true;
        isShowStart = false;
        isBattleStart = false;
        isBattleOver = false;
        qteState = QTEModel.ENDQTE;
        renzhePlotID = 0;
        gunPlotID = 0;
        nextPlotID = 0;
        ProfessionPlayResult = 0;
        WenYiBuffID = 0;
        BossWarningData = null;
        // Round 1 is current from the start, so round-1 units are made active as soon as their
        // loads finish.
        currentRound = 1;
        loadingCount = 0;
        uniqueID = 100000;
        BattleSSSLogic.timekillbossStart = false;
        // The operation mode saved by SetBattleOperation overrides the field default whenever a
        // saved value exists.
        if (PlayerPrefs.HasKey("EBattleOperationModel"))
        {
            BattleOperationModel = (EBattleOperationModel)PlayerPrefs.GetInt("EBattleOperationModel");
        }

        mapBuffManager = new BuffManager(null);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, HandleUnitDie);

        sceneConfig = Singleton<DataManager>.Instance.GetSceneConfigData(LogicBattleScene.StageID);
        // With no scene config no units are created. isResourceLoadOk is set so that loading can
        // finish anyway, and isInBattle stays true.
        if (sceneConfig == null)
        {
            Debug.LogError("BattleLogic SceneConfig==null StageID= " + LogicBattleScene.StageID);
            isResourceLoadOk = true;
            return;
        }
        sceneSubType = (ESceneSubTypeWorld)sceneConfig.Sub_type;
        isNormalBattle = BattleMode == EBattleModel.BattleModel_Pve && sceneConfig.Type == (int)ESceneType.EScene_World;

        // A missing terrain entry is only logged; the creation code below checks terrainData for
        // null and falls back.
        terrainData = Singleton<DataManager>.Instance.GetTerrainData(LogicBattleScene.StageID);
        if (terrainData == null)
        {
            Debug.LogError("BattleLogic 地编数据错误 null id=" + LogicBattleScene.StageID);
        }

        Singleton<GameToLuaInterface>.Instance.SetBattleSceneID(LogicBattleScene.StageID);

        // Heroes are created and loaded before the enemies. StartRound(1) then puts round-1
        // enemies into battleUnitList before their loads finish, and each load callback later
        // instantiates its unit and sets its AI.
        CreateHeroTeam();
        CreateEnemyTeam();
        StartRound(1);

        // Triggers are set up only after the units exist, because trigger actions such as
        // BrushMonster spawn units through CreateTriggerMonster.
        if (terrainData != null)
        {
            Singleton<TriggerManger>.Instance.InitTrigger(terrainData);
        }
        // Covers the case where nothing was loaded at all: with no pending load, no callback would
        // ever set the flag.
        if (loadingCount == 0)
        {
            isResourceLoadOk = true;
        }
    }

    /// <summary>
    /// 读条结束：有开场剧情先播剧情，否则直接开战
    /// </summary>
    public void CheckStartPlot()
    {
        // Only a PvE stage for which HaveSeverStageData returns false plays its main-line talk
        // first. A talk ID of 0 or less means there is no talk, and the battle starts directly.
        if (BattleMode == EBattleModel.BattleModel_Pve && !Singleton<GameToLuaInterface>.Instance.HaveSeverStageData(LogicBattleScene.StageID))
        {
            int talkID = Singleton<GameToLuaInterface>.Instance.GetMainLineTalkID(LogicBattleScene.StageID);
            if (talkID > 0)
            {
                PlotAnalysis(talkID);
                return;
            }
        }
        StartBattle();
    }

    /// <summary>
    /// 开始战斗：打开战斗界面，开启所有单位AI
    /// </summary>
    public void StartBattle()
    {
        // Does nothing before init or after the first start, so the calls from CheckStartPlot and
        // PlotBack cannot start the battle twice.
        if (!isInBattle || isBattleStart)
        {
            return;
        }
        isBattleStart = true;
        // isShowStart is static; it is reset by InitNewBattle and BattleEnd.
        isShowStart = true;

        if (IsPvpModel())
        {
            Singleton<GameToLuaInterface>.Instance.ShowBattlePVPUI();
        }
        else
        {
            Singleton<GameToLuaInterface>.Instance.ShowBattleUI();
        }
        Singleton<GameToLuaInterface>.Instance.ShowStartEffect();

        // Profession scenes pass their sub type to Lua so the matching profession plot is shown;
        // BattleOver hides it again.
        if (sceneConfig != null && sceneConfig.Type == (int)ESceneType.EScene_Profession)
        {
            Singleton<GameToLuaInterface>.Instance.SetProfessionPlot(sceneConfig.Sub_type);
        }

        // Climb-tower and PvE battles each set up BattleSSSLogic their own way; other modes skip
        // it.
        if (BattleMode == EBattleModel.BattleModel_ClimbTower)
        {
            Singleton<BattleSSSLogic>.Instance.InitTowerSSS(Singleton<GameToLuaInterface>.Instance.GetTowerSSSID());
        }
        else if (BattleMode == EBattleModel.BattleModel_Pve)
        {
            Singleton<BattleSSSLogic>.Instance.Init(LogicBattleScene.StageID);
        }

        if (BattleMode == EBattleModel.BattleModel_Boss)
        {
            Singleton<BossPlayProfessionSkillAI>.Instance.Init();
            // The boss-mode profession skill AI gets one charge per hero for that hero's
            // profession, so two heroes of the same profession add two charges.
            for (int i = 0; i < MyHeroList.Count; i++)
            {
                Singleton<BossPlayProfessionSkillAI>.Instance.AddSkillNum((int)MyHeroList[i].Profession, 1);
            }
        }

        // The camera follows the controlled hero only if the hero is already instantiated.
        if (m_currentControlHero != null && m_currentControlHero.RootTrans != null)
        {
            GlobalScripts.Instance.mGameCamera.SetTarget(m_currentControlHero.RootTrans);
        }

        // Only units that already have a GameObject get AI here. Units that load later get it in
        // LoadUnit, where isBattleStart is now true.
        SetUnitListAi(true);
    }

    /// <summary>
    /// 每帧逻辑
    /// </summary>
    public void Update()
    {
        if (!isInBattle)
        {
            return;
        }
        float time = Time.deltaTime;

        // Looping over a copy keeps the loop valid if a unit's update adds to or removes from
        // battleUnitList.
        List<Unit> units = new List<Unit>(battleUnitList);
        for (int i = 0; i < units.Count; i++)
        {
            // Units still loading have no RootTrans and are skipped until they are instantiated.
            if (units[i].RootTrans != null)
            {
                units[i].UpdateUnitState(time);
            }
        }
        mapBuffManager.Update(time);
        Singleton<BulletManager>.Instance.Update(time);

        // Units, buffs and bullets keep updating before the start and after the end, so animations
        // and projectiles finish. Triggers, scoring, boss AI and the result check run only between
        // start and end.
        if (!isBattleStart || isBattleOver)
        {
            return;
        }
        Singleton<TriggerManger>.Instance.Update();
        Singleton<BattleSSSLogic>.Instance.Update(time);
        if (BattleMode == EBattleModel.BattleModel_Boss)
        {
            Singleton<BossPlayProfessionSkillAI>.Instance.Update();
        }

        // Damage is sampled before the result check, so the hits of the final frame are still
        // counted.
        UpdateDamageTake();
        CheckBattleResult();
    }

    /// <summary>
    /// 战斗结束，释放本场战斗的所有单位和资源
    /// </summary>
    public void BattleEnd()
    {
        ClearBattle();
        isInBattle = false;
        isBattleStart = false;
        isShowStart = false;
        isInPlot = false;
        qteState = QTEModel.ENDQTE;
        // Time scale is put back to 1 so that later scenes run at normal speed.
        Time.timeScale = 1f;
    }

    private void ClearBattle()
    {
        // Both handlers are removed even when no talk handler is pending, which also covers a
        // battle ended in the middle of a talk.
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, HandleUnitDie);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_Talk_end, HandleTalkEnd);
        Singleton<BattleSSSLogic>.Instance.Clear();
        Singleton<TriggerManger>.Instance.DestroyAll();
        Singleton<BarrierManager>.Instance.ClearAllBarrier();
        Singleton<BulletManager>.Instance.ReleaseAllBullet();
        Singleton<DropManager>.Instance.ClearAll();
        Singleton<GoldDropManager>.Instance.ClearAll();
        mapBuffManager.RemoveAllBuff();
        BattleFuncion.RemoveAllEffect();

        // Active units are released first. The round loop then releases only units that never
        // joined the active list, such as hidden later waves, so no unit is released twice.
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            battleUnitList[i].ReleaseResource(true);
        }
        for (int i = 0; i < roundUnitList.Count; i++)
        {
            for (int j = 0; j < roundUnitList[i].Count; j++)
            {
                if (!battleUnitList.Contains(roundUnitList[i][j]))
                {
                    roundUnitList[i][j].ReleaseResource(true);
                }
            }
        }
        // All per-battle lists and maps are emptied after the units are released, because the
        // loops above read battleUnitList and roundUnitList.
        battleUnitList.Clear();
        MyHeroList.Clear();
        roundUnitList.Clear();
        unitGroupDic.Clear();
        unitAttributeDic.Clear();
        deadUnitList.Clear();
        lastHPDic.Clear();
        damageTakeDic.Clear();
        m_currentControlHero = null;

        // Resources recorded in battleResourceName are released last and the list is emptied for
        // the next battle.
        for (int i = 0; i < battleResourceName.Count; i++)
        {
            Singleton<ResourceManager>.Instance.ReleaseResource(battleResourceName[i]);
        }
        battleResourceName.Clear();
    }

    /// <summary>
    /// 判定胜负：我方英雄全灭失败，敌方全部回合清空且没有待刷怪的触发器则胜利
    /// </summary>
    private void CheckBattleResult()
    {
        // Defeat needs at least one hero and all heroes dead; an empty hero list never loses this
        // way.
        if (MyHeroList.Count > 0 && GetLiveCount(MyHeroList) == 0)
        {
            BattleOver(false);
            return;
        }
        // Waits while any load is pending or a living enemy remains. An enemy with
        // State_SeekTargetOff does not count, so it does not block round progress.
        if (loadingCount > 0 || HaveLiveEnemy())
        {
            return;
        }
        // Example: with 3 rounds and currentRound 2, clearing round 2 starts round 3 instead of
        // ending the battle.
        if (currentRound < roundUnitList.Count)
        {
            StartRound(currentRound + 1);
            return;
        }
        // A remaining BrushMonster trigger may still spawn enemies, so victory waits until no such
        // trigger is left.
        for (int i = 0; i < Singleton<TriggerManger>.Instance.TriggerList.Count; i++)
        {
            if (Singleton<TriggerManger>.Instance.TriggerList[i].triggerData.EventType == ETriggerAffectType.BrushMonster)
            {
                return;
            }
        }
        BattleOver(true);
    }

    private void BattleOver(bool bWin)
    {
        // Set first so that Update stops the result check from the next frame on, even though
        // units keep updating.
        isBattleOver = true;
        SetUnitListAi(false);
        // Living units stop moving and casting. On victory only hero-faction units take the Win
        // state; every other living unit goes Idle.
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            if (unit.isDeath())
            {
                continue;
            }
            unit.StopMove();
            unit.StopUseSkill();
            if (bWin && unit.GetFactionType() == EFactionType.Faction_hero)
            {
                unit.setLifeState(ELifeState.Win);
            }
            else
            {
                unit.setLifeState(ELifeState.Idle);
            }
        }
        Singleton<BattleSSSLogic>.Instance.Clear();
        // Gold still on the ground is handed out by PopAll when the battle ends.
        Singleton<GoldDropManager>.Instance.PopAll();
        if (BBattleTestData)
        {
            Singleton<BattleTestFightDataManager>.Instance.UpdateData(bWin);
        }
        if (sceneConfig != null && sceneConfig.Type == (int)ESceneType.EScene_Profession)
        {
            Singleton<GameToLuaInterface>.Instance.HideProfessionPlot();
        }
        // Lua receives the success or fail event together with the stage ID.
        Singleton<LuaEventManager>.Instance.SendEvent(bWin ? GlobalVariable.Event_battle_seccess : GlobalVariable.Event_battle_fail, LogicBattleScene.StageID);
    }

    /// <summary>
    /// 直接判负（护送单位死亡、移动关怪物到达终点）
    /// </summary>
    public void ChangeFail()
    {
        // Ignored outside a battle or once the result is known, so a later failure cannot override
        // a decided result.
        if (!isInBattle || isBattleOver)
        {
            return;
        }
        BattleOver(false);
    }

    /// <summary>
    /// 离开多人Boss战：停止战斗，由Lua读取造成的伤害
    /// </summary>
    public void LeaveBossKill()
    {
        if (!isInBattle || isBattleOver)
        {
            return;
        }
        // Unlike BattleOver, units keep their current life state and no success or fail event is
        // sent; Lua only receives Event_BattleEnd.
        isBattleOver = true;
        SetUnitListAi(false);
        Singleton<BattleSSSLogic>.Instance.Clear();
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_BattleEnd, LogicBattleScene.StageID);
    }

    private bool IsPvpModel()
    {
        return BattleMode == EBattleModel.BattleModel_PvP || BattleMode == EBattleModel.BattleModel_PvP_R
            || BattleMode == EBattleModel.BattleModel_OpenScene_pvp || BattleMode == EBattleModel.BattleModel_OpenScene_pvp_R;
    }
    #endregion

    #region 创建单位
    private void CreateHeroTeam()
    {
        HeroAttribute[] team;
        // In the reversed PvP modes (_R) the player side is the right team; CreateEnemyTeam
        // mirrors this choice.
        if (BattleMode == EBattleModel.BattleModel_PvP || BattleMode == EBattleModel.BattleModel_OpenScene_pvp)
        {
            team = Singleton<GameToLuaInterface>.Instance.GetPvpLeftTeamList();
        }
        else if (BattleMode == EBattleModel.BattleModel_PvP_R || BattleMode == EBattleModel.BattleModel_OpenScene_pvp_R)
        {
            team = Singleton<GameToLuaInterface>.Instance.GetPvpRightTeamList();
        }
        else
        {
            team = Singleton<GameToLuaInterface>.Instance.GetMyTeamList();
        }

        Vector3 bornPos = Vector3.zero;
        Quaternion bornRot = Quaternion.identity;
        // Without terrain born data the team stands at the origin, facing the default rotation.
        if (terrainData != null && terrainData.HeroBornData != null)
        {
            bornPos = terrainData.HeroBornData.Pos.GetVector3();
            bornRot = terrainData.HeroBornData.Rot.getQuaternaion();
        }

        for (int i = 0; i < team.Length; i++)
        {
            // Each hero stands at the born point plus its formation offset, rotated by the born
            // rotation, so the formation follows the born facing.
            Hero hero = CreateHero(team[i], EFactionType.Faction_hero, bornPos + bornRot * GetFormationOffset(i), bornRot, i);
            if (hero == null)
            {
                continue;
            }
            MyHeroList.Add(hero);
            // The first hero created is controlled unless a later one is marked BTeamLader; with
            // several leaders, the last one in the array wins.
            if (m_currentControlHero == null || team[i].BTeamLader)
            {
                m_currentControlHero = hero;
            }
        }
        // Heroes load with round 0, which is never above currentRound, so each one is activated
        // and re-added (the duplicate add is ignored) when its load finishes.
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            LoadUnit(MyHeroList[i], 0);
        }
    }

    private void CreateEnemyTeam()
    {
        HeroAttribute[] team = null;
        if (BattleMode == EBattleModel.BattleModel_PvP || BattleMode == EBattleModel.BattleModel_OpenScene_pvp)
        {
            team = Singleton<GameToLuaInterface>.Instance.GetPvpRightTeamList();
        }
        else if (BattleMode == EBattleModel.BattleModel_PvP_R || BattleMode == EBattleModel.BattleModel_OpenScene_pvp_R)
        {
            team = Singleton<GameToLuaInterface>.Instance.GetPvpLeftTeamList();
        }
        else if (BattleMode == EBattleModel.BattleModel_OpenScene_pve || BattleMode == EBattleModel.BattleModel_OpenScene_boss)
        {
            team = Singleton<GameToLuaInterface>.Instance.GetOpenScenePveMonster();
        }

        // PvE and other modes without a team list take their enemies from the terrain groups, one
        // round per group.
        if (team == null)
        {
            CreateTerrainRounds();
            return;
        }

        // 对手站在第一组怪物的出生点上，没有则面对我方出生点
        List<TerrainMonsterBornData> points = null;
        if (terrainData != null && terrainData.GroupMonsterbornDataList != null && terrainData.GroupMonsterbornDataList.Count > 0)
        {
            points = terrainData.GroupMonsterbornDataList[0].MonsterbornDataList;
        }
        Vector3 heroBorn = Vector3.zero;
        Quaternion heroRot = Quaternion.identity;
        if (terrainData != null && terrainData.HeroBornData != null)
        {
            heroBorn = terrainData.HeroBornData.Pos.GetVector3();
            heroRot = terrainData.HeroBornData.Rot.getQuaternaion();
        }
        // Fallback placement: 10 units ahead of the hero born point along its facing, turned 180
        // degrees so the enemies face the heroes.
        Quaternion enemyRot = heroRot * Quaternion.Euler(0, 180, 0);
        Vector3 enemyBorn = heroBorn + heroRot * (Vector3.forward * 10f);

        List<Unit> round = new List<Unit>();
        for (int i = 0; i < team.Length; i++)
        {
            Vector3 pos = enemyBorn + enemyRot * GetFormationOffset(i);
            Quaternion rot = enemyRot;
            // Terrain points replace the fallback for as many enemies as there are points; extra
            // enemies keep their formation positions around the fallback spot.
            if (points != null && i < points.Count)
            {
                pos = points[i].Pos.GetVector3();
                rot = points[i].Rot.getQuaternaion();
            }

            Unit unit;
            if (IsPvpModel())
            {
                // PvP opponents are full heroes built from their attributes and are added to
                // battleUnitList at creation, like the player's heroes.
                unit = CreateHero(team[i], EFactionType.Faction_enemy, pos, rot, i);
            }
            else
            {
                Monster monster = new Monster(team[i].UID, team[i].HeroID);
                monster.Level = team[i].Level;
                monster.SetFactionType(EFactionType.Faction_enemy);
                monster.tempPosition = pos;
                monster.tempRotation = rot;
                // Every team-list enemy belongs to round 1.
                monster.RoundIndex = 1;
                // The attribute is stored so the load callback can apply the boss HP after
                // initAttribute has run.
                unitAttributeDic[monster.UID] = team[i];
                // A positive BossMaxHP marks the monster as a boss; ShowBossProgressBar and the
                // boss HP are applied when it loads.
                if (team[i].BossMaxHP > 0)
                {
                    monster.isBoss = true;
                    monster.monsterType = EMonsterType.EMonster_Boss;
                }
                unit = monster;
            }
            if (unit != null)
            {
                round.Add(unit);
            }
        }
        // Team-list enemies always form exactly one round, even when the list is empty.
        roundUnitList.Add(round);
        for (int i = 0; i < round.Count; i++)
        {
            LoadUnit(round[i], 1);
        }
    }

    private Hero CreateHero(HeroAttribute attribute, EFactionType faction, Vector3 pos, Quaternion rot, int index)
    {
        // A hero ID missing from the hero table is logged and gives null; every caller skips null.
        if (Singleton<DataManager>.Instance.GetHeroData(attribute.HeroID) == null)
        {
            Debug.LogError("BattleLogic 英雄id错误表中没有 id=" + attribute.HeroID);
            return null;
        }
        Hero hero = new Hero(attribute.UID, attribute.HeroID);
        hero.SetFactionType(faction);
        hero.initAttribute(attribute);
        hero.tempPosition = pos;
        hero.tempRotation = rot;
        hero.FormationIndex = index;
        // 英雄在加载前加入战斗，加载时的队伍判断（GetTeamHero）能找到整个队伍
        AddBattleUnit(hero);
        return hero;
    }

    /// <summary>
    /// 阵型偏移：队长在前，其余两两排在后方
    /// </summary>
    private Vector3 GetFormationOffset(int index)
    {
        if (index == 0)
        {
            return Vector3.zero;
        }
        // Odd indices go to the left and even ones to the right, and each pair sits 1.5 further
        // back and 1.5 further out. Example: index 1 gives (-1.5, 0, -1.5), index 2 gives (1.5, 0,
        // -1.5) and index 3 gives (-3, 0, -3).
        int row = (index + 1) / 2;
        float side = index % 2 == 1 ? -1f : 1f;
        return new Vector3(side * 1.5f * row, 0, -1.5f * row);
    }

    /// <summary>
    /// 地编中非触发的怪物组按顺序作为回合，第一回合开战时出现，之后每清空一回合出现下一回合
    /// </summary>
    private void CreateTerrainRounds()
    {
        if (terrainData == null || terrainData.GroupMonsterbornDataList == null)
        {
            return;
        }
        for (int i = 0; i < terrainData.GroupMonsterbornDataList.Count; i++)
        {
            TerrainGroupMonsterBornData group = terrainData.GroupMonsterbornDataList[i];
            if (group.IsTrigger)
            {
                continue;
            }
            // Round numbers count only non-trigger groups, so skipped trigger groups leave no
            // gaps. Example: groups [normal, trigger, normal] give rounds 1 and 2.
            int roundIndex = roundUnitList.Count + 1;
            List<Unit> round = CreateGroupUnits(group, roundIndex);
            roundUnitList.Add(round);
            for (int j = 0; j < round.Count; j++)
            {
                LoadUnit(round[j], roundIndex);
            }
        }
    }

    private List<Unit> CreateGroupUnits(TerrainGroupMonsterBornData group, int roundIndex)
    {
        List<Unit> units = new List<Unit>();
        // A group without born data gives an empty round, which CheckBattleResult clears at once.
        if (group.MonsterbornDataList == null)
        {
            return units;
        }
        for (int i = 0; i < group.MonsterbornDataList.Count; i++)
        {
            Unit unit = CreateMonsterUnit(group.MonsterbornDataList[i]);
            // Monsters missing from the table are left out, so a round can hold fewer units than
            // its born data lists.
            if (unit == null)
            {
                continue;
            }
            unit.RoundIndex = roundIndex;
            // Group membership is recorded for round units and trigger spawns alike, so
            // HandleUnitDie can detect when the whole group is dead.
            unitGroupDic[unit.UID] = group.GroupId;
            units.Add(unit);
        }
        return units;
    }

    /// <summary>
    /// 按怪物表的怪物类型创建对应的单位
    /// </summary>
    private Unit CreateMonsterUnit(TerrainMonsterBornData data)
    {
        HeroConfig config = Singleton<DataManager>.Instance.GetHeroData(data.MonsterID);
        if (config == null)
        {
            Debug.LogError("BattleLogic 怪物id错误表中没有 id=" + data.MonsterID);
            return null;
        }
        // The terrain's unique id becomes the unit UID; HandleUnitDie passes it to the kill-by-UID
        // triggers.
        long uid = data.UniqueId;
        List<PointInfo> path = null;
        // A path is used only when the index falls inside the path list; a negative index means no
        // path.
        if (terrainData.GroupPathPointList != null && data.UserPathPointIndex >= 0 && data.UserPathPointIndex < terrainData.GroupPathPointList.Count)
        {
            path = terrainData.GroupPathPointList[data.UserPathPointIndex].PathPointList;
        }

        Monster monster;
        EMonsterType type = (EMonsterType)config.Monster_type;
        // NPCs ignore the monster type, are always NpcPath units, get no monsterType and always
        // side with the heroes.
        if (data.Npc)
        {
            monster = new NpcPath(uid, data.MonsterID);
        }
        else
        {
            switch (type)
            {
                case EMonsterType.EMonster_Box:
                    // Boxes return early: they get no monsterType and no path, and they are always
                    // on the enemy side, whatever the terrain camp says.
                    return SetBornData(new Box(uid, data.MonsterID), data, EFactionType.Faction_enemy);
                case EMonsterType.EMonster_Thief:
                    monster = new ThiefMonster(uid, data.MonsterID);
                    break;
                case EMonsterType.EMonster_LandMine:
                    monster = new LandMine(uid, data.MonsterID);
                    break;
                // A trigger land mine is an ordinary LandMine with bTrigger set.
                case EMonsterType.EMonster_TriggerLandMine:
                    LandMine mine = new LandMine(uid, data.MonsterID);
                    mine.bTrigger = true;
                    monster = mine;
                    break;
                case EMonsterType.EMonster_Machine:
                    monster = new Machine(uid, data.MonsterID);
                    break;
                case EMonsterType.EMonster_GoldMonster:
                    monster = new GoldMonster(uid, data.MonsterID);
                    break;
                case EMonsterType.EMonster_Car:
                    monster = new Car(uid, data.MonsterID);
                    break;
                case EMonsterType.EMonster_GunPlayJuJi:
                    monster = new GunPlayJuji(uid, data.MonsterID);
                    break;
                case EMonsterType.EMonster_Boss:
                    // Only a boss in the gunner profession scene becomes a GunPlayBoss; every
                    // other boss is a plain Monster, and both get boss scale and weapons from the
                    // scene table.
                    if (sceneConfig.Type == (int)ESceneType.EScene_Profession && sceneConfig.Sub_type == (int)ESceneSubTypeProfess.ESceneST_Gunner)
                    {
                        GunPlayBoss boss = new GunPlayBoss(uid, data.MonsterID);
                        // The gunner boss runs to the last point of its path, or to its born point
                        // when it has no path.
                        boss.SetRunPos(path != null && path.Count > 0 ? path[path.Count - 1].Pos.GetVector3() : data.Pos.GetVector3());
                        monster = boss;
                    }
                    else
                    {
                        monster = new Monster(uid, data.MonsterID);
                    }
                    monster.isBoss = true;
                    SetBossModel(monster);
                    break;
                case EMonsterType.EMonster_Terrorists:
                    monster = new Monster(uid, data.MonsterID);
                    monster.UnitType = EUnitType.Terrorists;
                    break;
                default:
                    // A normal monster with a path becomes a patrolling NpcPath; without a path it
                    // stays a plain Monster.
                    if (path != null)
                    {
                        // 有路径的普通怪是巡逻怪
                        monster = new NpcPath(uid, data.MonsterID);
                        monster.UnitType = EUnitType.patrolMonster;
                    }
                    else
                    {
                        monster = new Monster(uid, data.MonsterID);
                    }
                    break;
            }
            monster.monsterType = type;
        }

        // Non-NPC units take the terrain camp; any camp other than the hero camp is treated as
        // enemy.
        EFactionType faction = (data.Npc || data.Camp == (int)EFactionType.Faction_hero) ? EFactionType.Faction_hero : EFactionType.Faction_enemy;
        SetBornData(monster, data, faction);
        if (path != null)
        {
            // The path is handed to the monster after its born position is set.
            monster.SetPath(path);
        }
        return monster;
    }

    private Unit SetBornData(Unit unit, TerrainMonsterBornData data, EFactionType faction)
    {
        unit.SetFactionType(faction);
        unit.tempPosition = data.Pos.GetVector3();
        unit.tempRotation = data.Rot.getQuaternaion();
        return unit;
    }

    /// <summary>
    /// Boss 的缩放和武器读场景表
    /// </summary>
    private void SetBossModel(Monster monster)
    {
        // A missing list or a first entry of 0 keeps the model's own scale; otherwise the value is
        // multiplied by GlobalVariable.METRE_CHANGE.
        if (sceneConfig.Model_scale != null && sceneConfig.Model_scale.Count > 0 && sceneConfig.Model_scale[0] != 0)
        {
            monster.m_modelScale = sceneConfig.Model_scale[0] * GlobalVariable.METRE_CHANGE;
        }
        // Weapons need at least two item ids, left then right; each weapon name comes from that
        // item's Str_value1.
        if (sceneConfig.Boss_weapons == null || sceneConfig.Boss_weapons.Count < 2)
        {
            return;
        }
        string leftweapon = string.Empty;
        string rightweapon = string.Empty;
        ItemConfig leftcfg = Singleton<DataManager>.Instance.GetItemConfig(sceneConfig.Boss_weapons[0]);
        if (leftcfg != null)
        {
            leftweapon = leftcfg.Str_value1;
        }
        ItemConfig rightcfg = Singleton<DataManager>.Instance.GetItemConfig(sceneConfig.Boss_weapons[1]);
        if (rightcfg != null)
        {
            rightweapon = rightcfg.Str_value1;
        }
        // SetWeapon is skipped only when both names are empty; one empty side is passed through as
        // an empty string.
        if (!string.IsNullOrEmpty(leftweapon) || !string.IsNullOrEmpty(rightweapon))
        {
            monster.SetWeapon(leftweapon, rightweapon);
        }
    }

    /// <summary>
    /// 加载单位资源，加载完成后实例化；回合未开始的单位先隐藏，回合为 0 的（触发器刷怪）加载完就加入战斗
    /// </summary>
    private void LoadUnit(Unit unit, int roundIndex)
    {
        // Counted before the load starts, so CheckBattleResult and isResourceLoadOk wait for this
        // unit.
        loadingCount++;
        unit.LoadInstanceResrouces(delegate(object LoadBack)
        {
            loadingCount--;
            // A load that finishes after the battle has ended is dropped without instantiating;
            // the counter was already decremented above.
            if (!isInBattle)
            {
                return;
            }
            unit.Instance();
            if (!(unit is Hero))
            {
                // Heroes got their attributes in CreateHero; every other unit runs initAttribute
                // with no HeroAttribute here.
                unit.initAttribute(null);
            }
            if (unit.isBoss)
            {
                Singleton<GameToLuaInterface>.Instance.ShowBossProgressBar((int)unit.UID);
            }
            if (unit is NpcPath && unit.GetFactionType() == EFactionType.Faction_hero)
            {
                Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_npc_create, unit);
            }
            HeroAttribute attribute;
            // Team-list bosses take their base max HP from BossMaxHP, and their HP from CurrentHp
            // when it is positive, otherwise from MaxHP. Example: BossMaxHP 5000 with CurrentHp
            // 1200 starts at HP 1200.
            if (unitAttributeDic.TryGetValue(unit.UID, out attribute) && attribute.BossMaxHP > 0)
            {
                unit.BaseMaxHP = attribute.BossMaxHP;
                unit.HP = attribute.CurrentHp > 0 ? attribute.CurrentHp : unit.MaxHP;
            }
            if (unit.RootTrans == null)
            {
                Debug.LogError("BattleLogic 单位实例化失败 id=" + unit.ResID);
            }
            else if (roundIndex > currentRound)
            {
                unit.RootTrans.gameObject.SetActive(false);
            }
            else
            {
                AddBattleUnit(unit);
                // AI switches on only if the battle has started and no plot is running; otherwise
                // StartBattle or PlotBack turns it on later.
                unit.SetAiState(isBattleStart && !isInPlot);
            }
            // The last load to finish marks resources as ready.
            if (loadingCount == 0)
            {
                isResourceLoadOk = true;
            }
        }, null);
    }

    /// <summary>
    /// 开始一个回合：把这一回合的单位加入战斗
    /// </summary>
    private void StartRound(int round)
    {
        // A round past the last does nothing, so currentRound stays on the final round.
        if (round > roundUnitList.Count)
        {
            return;
        }
        currentRound = round;
        List<Unit> units = roundUnitList[round - 1];
        for (int i = 0; i < units.Count; i++)
        {
            Unit unit = units[i];
            // Units still loading have no RootTrans yet. They are added to battleUnitList now and
            // get activated and given AI in their load callback, because their round is no longer
            // above currentRound.
            if (unit.RootTrans != null)
            {
                unit.RootTrans.gameObject.SetActive(true);
                unit.SetAiState(isBattleStart && !isInPlot);
            }
            AddBattleUnit(unit);
        }
        // Lua is told the new round number each time a round begins, including round 1 during
        // init.
        Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_Battle_Round, currentRound);
    }

    /// <summary>
    /// 刷出地编中的一组怪（触发器刷怪）
    /// </summary>
    public void CreateTriggerMonster(int groupId, bool bTrigger)
    {
        if (terrainData == null || terrainData.GroupMonsterbornDataList == null)
        {
            return;
        }
        for (int i = 0; i < terrainData.GroupMonsterbornDataList.Count; i++)
        {
            TerrainGroupMonsterBornData group = terrainData.GroupMonsterbornDataList[i];
            // Both the group id and the trigger flag must match; every matching group spawns.
            if (group.GroupId != groupId || group.IsTrigger != bTrigger)
            {
                continue;
            }
            // Round 0 makes these units join the battle as soon as they load, and they are never
            // put into roundUnitList.
            List<Unit> units = CreateGroupUnits(group, 0);
            for (int j = 0; j < units.Count; j++)
            {
                LoadUnit(units[j], 0);
            }
        }
    }

    /// <summary>
    /// 所有回合数
    /// </summary>
    public int GetMonsterTotalRound()
    {
        return roundUnitList.Count;
    }
    #endregion

    #region 单位管理
    public void AddBattleUnit(Unit unit)
    {
        // Repeated adds are ignored: CreateHero, LoadUnit and StartRound can each add the same
        // unit.
        if (battleUnitList.Contains(unit))
        {
            return;
        }
        battleUnitList.Add(unit);
        // Any boss joining the battle starts the boss-kill timer flag in BattleSSSLogic.
        if (unit.isBoss)
        {
            BattleSSSLogic.timekillbossStart = true;
        }
    }

    public void RemoveBattleUnit(Unit unit)
    {
        battleUnitList.Remove(unit);
        MyHeroList.Remove(unit);
        // The unit's resources are released at once; callers must not use the unit afterwards.
        unit.ReleaseResource(true);
    }

    public Unit GetBattleUnit(long uid)
    {
        // Searches only battleUnitList, so hidden later-round units and units still loading are
        // not found.
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            if (battleUnitList[i].UID == uid)
            {
                return battleUnitList[i];
            }
        }
        return null;
    }

    public long GetUniqueID()
    {
        // Increments first, so after an init the first id is 100001.
        uniqueID++;
        return uniqueID;
    }

    /// <summary>
    /// 同一阵营的英雄（包括已死亡的）
    /// </summary>
    public List<Unit> GetTeamHero(Unit unit)
    {
        List<Unit> list = new List<Unit>();
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit u = battleUnitList[i];
            // Matches by UnitType Hero and the same faction, dead heroes included.
            if (u.UnitType == EUnitType.Hero && u.GetFactionType() == unit.GetFactionType())
            {
                list.Add(u);
            }
        }
        return list;
    }

    public bool MyTeamIsHaveProfession(int profession)
    {
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            if ((int)MyHeroList[i].Profession == profession)
            {
                return true;
            }
        }
        return false;
    }

    public bool SetControlHero(int ID)
    {
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            Unit hero = MyHeroList[i];
            // Fails for unknown or dead heroes; the camera follows only when the hero is
            // instantiated.
            if (hero.UID == ID && !hero.isDeath())
            {
                m_currentControlHero = hero;
                if (hero.RootTrans != null)
                {
                    GlobalScripts.Instance.mGameCamera.SetTarget(hero.RootTrans);
                }
                return true;
            }
        }
        return false;
    }

    public void SetUnitListAi(bool state)
    {
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            if (battleUnitList[i].RootTrans != null)
            {
                battleUnitList[i].SetAiState(state);
            }
        }
    }

    public void SetUnitDecHp(int UID, int dechp)
    {
        Unit unit = GetBattleUnit(UID);
        if (unit != null)
        {
            // The HP loss is applied only to units in battleUnitList; unknown UIDs are ignored.
            unit.DecHP(dechp, false);
        }
    }

    private int GetLiveCount(List<Unit> units)
    {
        int count = 0;
        for (int i = 0; i < units.Count; i++)
        {
            if (!units[i].isDeath())
            {
                count++;
            }
        }
        return count;
    }

    private bool HaveLiveEnemy()
    {
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            // Enemies with State_SeekTargetOff are ignored, so they neither block round progress
            // nor prevent victory.
            if (unit.GetFactionType() == EFactionType.Faction_enemy && !unit.isDeath() && !unit.State_SeekTargetOff)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 单位死亡：触发器条件、组怪全灭条件，控制英雄死亡时换人
    /// </summary>
    private void HandleUnitDie(object obj)
    {
        Unit unit = obj as Unit;
        // deadUnitList makes a repeated die event for the same UID do nothing, so the triggers
        // fire once per unit.
        if (unit == null || !isInBattle || deadUnitList.Contains(unit.UID))
        {
            return;
        }
        deadUnitList.Add(unit.UID);

        Singleton<TriggerManger>.Instance.TriggerKillUIDMonster((int)unit.UID);

        int groupId;
        if (unitGroupDic.TryGetValue(unit.UID, out groupId))
        {
            // The group counts as dead when no other living unit in battleUnitList has the same
            // group id; members still hidden in a later round or still loading are not in that
            // list.
            bool groupDead = true;
            for (int i = 0; i < battleUnitList.Count; i++)
            {
                Unit u = battleUnitList[i];
                int gid;
                if (u != unit && !u.isDeath() && unitGroupDic.TryGetValue(u.UID, out gid) && gid == groupId)
                {
                    groupDead = false;
                    break;
                }
            }
            if (groupDead)
            {
                Singleton<TriggerManger>.Instance.TriggerKillLastGroupMonsterGroup(groupId);
            }
        }

        // Control moves to the first living hero in team order. If none is alive, SetControlHero
        // fails for each hero and control stays on the dead hero.
        if (unit == m_currentControlHero)
        {
            for (int i = 0; i < MyHeroList.Count; i++)
            {
                if (!MyHeroList[i].isDeath() && SetControlHero((int)MyHeroList[i].UID))
                {
                    break;
                }
            }
        }
    }
    #endregion

    #region 范围查询
    public List<Unit> GetFactionUnitInRound(Vector3 pos, float radius, EFactionType faction)
    {
        List<Unit> list = new List<Unit>();
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            // CheckInRange compares against the query center only, so the unit's size is ignored
            // here, unlike in the bullet query.
            if (IsAreaUnit(unit, faction) && BattleFuncion.CheckInRange(pos, unit.Position, radius))
            {
                list.Add(unit);
            }
        }
        return list;
    }

    /// <summary>
    /// 子弹碰撞：距离算上单位半径
    /// </summary>
    public List<Unit> GetFactionUnitInBullet(EFactionType faction, Vector3 pos, float radius)
    {
        List<Unit> list = new List<Unit>();
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            // The unit's model radius is added to the query radius. Example: radius 2 with a unit
            // of radius 0.5 accepts centers up to 2.5 away under CheckInRange.
            if (IsAreaUnit(unit, faction) && BattleFuncion.CheckInRange(pos, unit.Position, radius + unit.m_modelRadius))
            {
                list.Add(unit);
            }
        }
        return list;
    }

    /// <summary>
    /// 矩形：从 pos 出发沿 dir 长 length，宽 width
    /// </summary>
    public List<Unit> GetFactionUnitInRectange(EFactionType faction, Vector3 pos, Vector3 dir, float length, float width)
    {
        List<Unit> list = new List<Unit>();
        // dir is flattened to the ground plane and normalized, so a tilted direction does not
        // shorten or tilt the box.
        Vector3 forward = new Vector3(dir.x, 0, dir.z).normalized;
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            if (IsAreaUnit(unit, faction) && BattleFuncion.checkInRectange(unit.Position, pos, forward, length, width))
            {
                list.Add(unit);
            }
        }
        return list;
    }

    /// <summary>
    /// 矩形：以 pos 为中心，沿 dir 长 length，宽 width
    /// </summary>
    public List<Unit> GetFactionUnitInRectange_Center(EFactionType faction, Vector3 pos, Vector3 dir, float length, float width)
    {
        Vector3 forward = new Vector3(dir.x, 0, dir.z).normalized;
        // The start point moves back by half the length along the flattened direction, so the box
        // is centered on pos. Example: length 6 starts 3 behind pos.
        return GetFactionUnitInRectange(faction, pos - forward * length * 0.5f, forward, length, width);
    }

    /// <summary>
    /// 扇形：以 pos 为圆心朝 dir，张角 angle 度，半径 radius（只算水平面）
    /// </summary>
    public List<Unit> GetFactionUnitInInSector(EFactionType faction, Vector3 pos, Vector3 dir, float angle, float radius)
    {
        List<Unit> list = new List<Unit>();
        // Vector3.Angle does not need a normalized vector, so the flattened dir is used as it is.
        Vector3 forward = new Vector3(dir.x, 0, dir.z);
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            if (!IsAreaUnit(unit, faction) || !BattleFuncion.CheckInRange(pos, unit.Position, radius))
            {
                continue;
            }
            Vector3 toUnit = unit.Position - pos;
            toUnit.y = 0;
            // A unit standing exactly on the center has no direction and is always included.
            // Otherwise it must lie within half the angle on either side; for example, angle 90
            // accepts up to 45 degrees off dir.
            if (toUnit.sqrMagnitude < 0.0001f || Vector3.Angle(forward, toUnit) <= angle * 0.5f)
            {
                list.Add(unit);
            }
        }
        return list;
    }

    private bool IsAreaUnit(Unit unit, EFactionType faction)
    {
        // Area and target queries skip dead units and units without a GameObject.
        return unit.GetFactionType() == faction && !unit.isDeath() && unit.RootTrans != null;
    }

    private EFactionType GetEnemyFaction(EFactionType faction)
    {
        if (faction == EFactionType.Faction_hero)
        {
            return EFactionType.Faction_enemy;
        }
        if (faction == EFactionType.Faction_enemy)
        {
            return EFactionType.Faction_hero;
        }
        // Any other faction has no enemy; SeekATarget returns null for it.
        return EFactionType.Faction_null;
    }

    /// <summary>
    /// 找一个目标：友方或敌方中最近、最远或血量比例最低的
    /// </summary>
    public Unit SeekATarget(Unit unit, ETargetType targetType, ESeeKType seekType)
    {
        // Friend looks in the seeker's own faction and anything else looks in the opposite
        // faction; the seeker itself is always skipped.
        EFactionType faction = targetType == ETargetType.Friend ? unit.GetFactionType() : GetEnemyFaction(unit.GetFactionType());
        if (faction == EFactionType.Faction_null)
        {
            return null;
        }
        Unit target = null;
        float best = 0;
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit u = battleUnitList[i];
            if (u == unit || !IsAreaUnit(u, faction) || u.State_SeekTargetOff)
            {
                continue;
            }
            // Each seek type becomes a value where smaller is better: the HP ratio for HpLeast,
            // the squared ground distance for nearest, and the negated squared distance for
            // Farthest. Example: squared distances 4 and 9 give -4 and -9 for Farthest, so the
            // unit at 9 is chosen.
            float value;
            if (seekType == ESeeKType.HpLeast)
            {
                // A unit with zero max HP counts as ratio 0 and is therefore preferred by HpLeast.
                value = u.MaxHP > 0 ? u.HP * 1f / u.MaxHP : 0;
            }
            else
            {
                value = GlobalFunction.XZSqrMagnitude(unit.Position, u.Position);
                if (seekType == ESeeKType.Farthest)
                {
                    value = -value;
                }
            }
            // Strict less-than keeps the earlier unit on ties.
            if (target == null || value < best)
            {
                target = u;
                best = value;
            }
        }
        return target;
    }

    /// <summary>
    /// 阵营中血量比例最低的存活单位
    /// </summary>
    public Unit GetMinHpUnit(EFactionType faction)
    {
        Unit target = null;
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit u = battleUnitList[i];
            // Units with zero max HP are skipped before the division; on ties the first unit found
            // is kept.
            if (!IsAreaUnit(u, faction) || u.MaxHP <= 0)
            {
                continue;
            }
            if (target == null || u.HP * 1f / u.MaxHP < target.HP * 1f / target.MaxHP)
            {
                target = u;
            }
        }
        return target;
    }

    /// <summary>
    /// 在攻击目标周围找一个不和其他单位重叠的位置
    /// </summary>
    public Vector3 CheckAttackPosition(Unit unit)
    {
        // The unit's own position is returned when it has no target or when all candidate points
        // are taken.
        Vector3 pos = unit.Position;
        if (unit.AttackTarget == null)
        {
            return pos;
        }
        Vector3 center = unit.AttackTarget.Position;
        Vector3 offset = pos - center;
        offset.y = 0;
        // A unit standing on the target's center starts from a point ahead of it along world
        // forward, at both model radii plus 0.5.
        if (offset.sqrMagnitude < 0.0001f)
        {
            offset = Vector3.forward * (unit.m_modelRadius + unit.AttackTarget.m_modelRadius + 0.5f);
        }
        // Tries 12 points on the circle around the target at 30-degree steps, keeping the current
        // distance and starting at the current side; the first free point is used.
        for (int step = 0; step < 12; step++)
        {
            Vector3 check = center + Quaternion.Euler(0, 30f * step, 0) * offset;
            if (!IsPositionTaken(unit, check))
            {
                return check;
            }
        }
        return pos;
    }

    private bool IsPositionTaken(Unit unit, Vector3 pos)
    {
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit u = battleUnitList[i];
            // Only living, instantiated units other than the unit itself can block a position.
            if (u == unit || u.isDeath() || u.RootTrans == null)
            {
                continue;
            }
            // The two model radii are summed for each pair of units before the comparison.
            float dis = unit.m_modelRadius + u.m_modelRadius;
            if (GlobalFunction.XZSqrMagnitude(u.Position, pos) < dis)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region 召唤
    /// <summary>
    /// 召唤 num 个怪物，跟随召唤者；pos 为零时出现在召唤者前方
    /// </summary>
    public void AddSummonUnit(Unit parent, int num, int monsterId, Vector3 pos, bool bShowBloodBar = true, int buffId = 0, bool bSeekOff = false)
    {
        for (int i = 0; i < num; i++)
        {
            // Each summon gets a fresh id. Loading is asynchronous, so placement and setup happen
            // in the callback.
            Monster summon = new Monster(GetUniqueID(), monsterId);
            summon.LoadInstanceResrouces(delegate(object LoadBack)
            {
                // The summon is dropped if the battle has ended or the parent has lost its
                // GameObject before the load finishes.
                if (!isInBattle || parent.RootTrans == null)
                {
                    return;
                }
                summon.Instance();
                // A zero pos means 2 units in front of the parent.
                summon.Position = pos == Vector3.zero ? parent.RootTrans.TransformPoint(Vector3.forward * 2f) : pos;
                // The parent is the target only for this placement, so CheckAttackPosition spreads
                // summons around the parent; the target is cleared again right after.
                summon.AttackTarget = parent;
                summon.Position = CheckAttackPosition(summon);
                summon.AttackTarget = null;
                InitSummon(summon, parent);
                // Summons copy the parent's current AI state instead of turning AI on
                // unconditionally.
                summon.SetAiState(parent.GetAiState());
                summon.ChangeAIBehavior(EAIBehavior.Think);
                // bSeekOff hides the summon from target searches and from the living-enemy check.
                summon.State_SeekTargetOff = bSeekOff;
                BattleFuncion.ShowEffect("st_001_zhaohuan_effectpkg", summon.VFootPoint, false, 2f);
                AddBattleUnit(summon);
                if (buffId > 0)
                {
                    summon.buffManager.AddBuff(buffId);
                }
                // The summon is recorded in the parent's SummonMonsterList.
                parent.SummonMonsterList.Add(summon);
                summon.VisibelBloodBar(bShowBloodBar);
            }, null);
        }
    }

    private void InitSummon(Unit summon, Unit parent)
    {
        summon.SetFactionType(parent.GetFactionType());
        summon.SetBloodBarColor(parent.GetFactionType() == EFactionType.Faction_hero ? EBloodBarType.Friend : EBloodBarType.Enemy);
        summon.Level = parent.Level;
        summon.initAttribute(null);
        // The summon follows its parent and links back to it through SummonParent.
        summon.followTarget = parent;
        summon.Rotation = parent.Rotation;
        summon.isSummonUnit = true;
        summon.SummonParent = parent;
    }

    /// <summary>
    /// 召唤 num 个炸弹向四周飞出，攻击力为召唤者攻击的 attackPct 倍
    /// </summary>
    public void AddSummonBomb(Unit parent, int num, int bombId, Vector3 pos, float attackPct)
    {
        // A zero pos means the parent's position at the time of the call.
        Vector3 center = pos == Vector3.zero ? parent.Position : pos;
        for (int i = 0; i < num; i++)
        {
            Bomb bomb = new Bomb(GetUniqueID(), bombId);
            // Bombs spread evenly around the parent's facing, 3 units from the center. Example:
            // num 4 gives targets at 0, 90, 180 and 270 degrees.
            Vector3 flyTo = center + Quaternion.Euler(0, 360f / num * i, 0) * (parent.Rotation * Vector3.forward * 3f);
            bomb.LoadInstanceResrouces(delegate(object LoadBack)
            {
                if (!isInBattle)
                {
                    return;
                }
                bomb.Instance();
                bomb.Position = center;
                bomb.SetFactionType(parent.GetFactionType());
                bomb.SetBloodBarColor(parent.GetFactionType() == EFactionType.Faction_hero ? EBloodBarType.Friend : EBloodBarType.Enemy);
                // Attack is truncated to an int. Example: parent attack 150 with attackPct 0.5
                // gives 75.
                bomb.BaseAttack = (int)(parent.Attack * attackPct);
                bomb.BPreDieChangeAttack = true;
                bomb.isSummonUnit = true;
                bomb.SummonParent = parent;
                // The flight target keeps the center's height, so bombs fly on a level plane.
                bomb.controlMoveToPosition = new Vector3(flyTo.x, center.y, flyTo.z);
                bomb.SetAiState(true);
                bomb.ChangeAIBehavior(EAIBehavior.Fly);
                AddBattleUnit(bomb);
            }, null);
        }
    }

    /// <summary>
    /// 分身：同阵营的怪物 monsterId，lifeTime 秒后消失（0 为不消失）
    /// </summary>
    public void AddSummonDoubleSelf(Unit unit, int monsterId, float lifeTime = 0)
    {
        Monster doubleUnit = new Monster(GetUniqueID(), monsterId);
        doubleUnit.LoadInstanceResrouces(delegate(object LoadBack)
        {
            if (!isInBattle || unit.RootTrans == null)
            {
                return;
            }
            doubleUnit.Instance();
            doubleUnit.Position = unit.RootTrans.TransformPoint(Vector3.forward * 2f);
            // Placed around the original the same way as other summons; afterwards it takes over
            // the original's current attack target.
            doubleUnit.AttackTarget = unit;
            doubleUnit.Position = CheckAttackPosition(doubleUnit);
            doubleUnit.AttackTarget = unit.AttackTarget;
            InitSummon(doubleUnit, unit);
            // BdoubleSelf is set after InitSummon, which also links the double to the original as
            // its follow target and summon parent.
            doubleUnit.BdoubleSelf = true;
            doubleUnit.SetAiState(true);
            doubleUnit.ChangeAIBehavior(EAIBehavior.Think);
            BattleFuncion.ShowEffect("st_001_zhaohuan_effectpkg", doubleUnit.VFootPoint, false, 2f);
            AddBattleUnit(doubleUnit);
            unit.SummonMonsterList.Add(doubleUnit);
            if (lifeTime > 0)
            {
                // A positive lifeTime schedules a one-shot timer that sets HP to 0 if the double
                // is still in the battle and alive.
                Singleton<TimerManager>.Instance.Schedule(lifeTime, delegate(Timer timer)
                {
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    if (battleUnitList.Contains(doubleUnit) && !doubleUnit.isDeath())
                    {
                        doubleUnit.HP = 0;
                    }
                }, true);
            }
        }, null);
    }

    /// <summary>
    /// 贤者分身：召唤一个带 buffId 的 monsterId
    /// </summary>
    public void AddSageNewSelf(Unit player, int monsterId, int buffId)
    {
        // Always one summon at the default spot in front of the player, with its blood bar shown
        // and the buff applied.
        AddSummonUnit(player, 1, monsterId, Vector3.zero, true, buffId);
    }

    /// <summary>
    /// 在 pos 放置一个我方机械单位（Boss战自动职业技能）
    /// </summary>
    public void AddMachineUnit(Unit hero, int monsterId, Vector3 pos)
    {
        Machine machine = new Machine(GetUniqueID(), monsterId);
        machine.LoadInstanceResrouces(delegate(object LoadBack)
        {
            // Unlike other summons, the machine has no follow target and no summon parent, and it
            // stays at pos.
            if (!isInBattle)
            {
                return;
            }
            machine.Instance();
            machine.Position = pos;
            machine.SetFactionType(hero.GetFactionType());
            machine.SetBloodBarColor(hero.GetFactionType() == EFactionType.Faction_hero ? EBloodBarType.Friend : EBloodBarType.Enemy);
            machine.isSummonUnit = true;
            machine.Level = hero.Level;
            machine.initAttribute(null);
            machine.SetAiState(true);
            machine.ChangeAIBehavior(EAIBehavior.Think);
            BattleFuncion.ShowEffect("st_001_zhaohuan_effectpkg", machine.VFootPoint, false, 2);
            AddBattleUnit(machine);
        }, null);
    }
    #endregion

    #region 操作
    /// <summary>
    /// 点中单位：敌人成为控制英雄的攻击目标，我方英雄成为控制英雄
    /// </summary>
    public void SetAttackTarget(object target)
    {
        // Taps are ignored when there is no living controlled hero.
        Transform trans = target as Transform;
        if (trans == null || m_currentControlHero == null || m_currentControlHero.isDeath())
        {
            return;
        }
        UnitMonoBehaviour mono = trans.GetComponent<UnitMonoBehaviour>();
        if (mono == null)
        {
            // The tapped collider may belong to a child object, so the parent chain is searched
            // when the object itself has no UnitMonoBehaviour.
            mono = trans.GetComponentInParent<UnitMonoBehaviour>();
        }
        if (mono == null)
        {
            return;
        }
        Unit unit = GetBattleUnit(mono.OwnerUID);
        if (unit == null || unit.isDeath())
        {
            return;
        }
        // An enemy of the controlled hero becomes its attack target, and a tapped own hero becomes
        // the controlled hero; any other unit is ignored.
        if (unit.GetFactionType() == GetEnemyFaction(m_currentControlHero.GetFactionType()))
        {
            m_currentControlHero.AttackTarget = unit;
            m_currentControlHero.ChangeAIBehavior(EAIBehavior.Attack);
        }
        else if (MyHeroList.Contains(unit))
        {
            SetControlHero((int)unit.UID);
        }
    }

    public void ControlMoveClick(Vector3 point)
    {
        ControlMove(point);
    }

    public void ControlMoveMove(Vector3 point)
    {
        ControlMove(point);
    }

    private void ControlMove(Vector3 point)
    {
        // Tap-to-move applies only in click operation mode and only while movement control is
        // allowed.
        if (BattleOperationModel != EBattleOperationModel.EBattleOperationModel_Click)
        {
            return;
        }
        if (m_currentControlHero == null || m_currentControlHero.isDeath() || !isCanControlMove)
        {
            return;
        }
        m_currentControlHero.controlMoveToPosition = point;
        m_currentControlHero.ChangeAIBehavior(EAIBehavior.contralMove);
        // The target point is stored and the AI is switched to controlled movement before the move
        // order.
        m_currentControlHero.AIMoveTo(point);
    }

    public void SetBattleOperation(EBattleOperationModel model)
    {
        BattleOperationModel = model;
        // Saved so that InitNewBattle restores the mode in later battles.
        PlayerPrefs.SetInt("EBattleOperationModel", (int)model);
    }

    public void SetBattleModel(EBattleModel model)
    {
        BattleMode = model;
    }

    public void SetBattleControlMode(EBattleControl model)
    {
        BattleControlMode = model;
    }

    public void SetSeed(int seed)
    {
        BattleFuncion.SetRandomSeed(seed);
        // Reseeding all three generators with the same seed gives the same roll sequences each
        // time that seed is used.
        boxRandom = new MersenneTwister((uint)seed);
        thiefRandom = new MersenneTwister((uint)seed);
        stealRandom = new MersenneTwister((uint)seed);
    }

    public int GetBoxRandom(int min, int max)
    {
        return GetRandom(boxRandom, min, max);
    }

    public int GetThiefRandom(int min, int max)
    {
        return GetRandom(thiefRandom, min, max);
    }

    public int GetStealRandom(int min, int max)
    {
        return GetRandom(stealRandom, min, max);
    }

    private int GetRandom(MersenneTwister random, int min, int max)
    {
        // Equal bounds return that value without drawing.
        if (min == max)
        {
            return min;
        }
        // rand takes unsigned bounds, so a negative minimum is handled by drawing from the shifted
        // range and adding min back. Example: -5..5 draws between 0 and 10 and then subtracts 5.
        if (min < 0)
        {
            return (int)random.rand(0, (uint)(max - min)) + min;
        }
        return (int)random.rand((uint)min, (uint)max);
    }
    #endregion

    #region 职业技能
    public void PlayFactionSkill(int ID)
    {
        if (!isInBattle || isBattleOver)
        {
            return;
        }
        // Tap movement stays blocked until PlayFactionSKillEnd; Lua hides the other professions
        // while the skill plays.
        isCanControlMove = false;
        Singleton<GameToLuaInterface>.Instance.HideOtherProfession(ID);
        Singleton<ProfessionSkillManager>.Instance.PlaySkill((EProfession)ID);
    }

    public void PlayFactionSKillEnd()
    {
        isCanControlMove = true;
        Singleton<GameToLuaInterface>.Instance.ShowAllProfession();
    }

    public int GetProfessionPlayResult()
    {
        return ProfessionPlayResult;
    }

    /// <summary>
    /// 枪神关Boss到位后的第二句台词
    /// </summary>
    public void CheckGunPlayBoosSay2()
    {
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            // Only the first GunPlayBoss in battleUnitList speaks.
            if (battleUnitList[i] is GunPlayBoss)
            {
                Singleton<GameToLuaInterface>.Instance.ShowSkillSay((int)battleUnitList[i].UID);
                return;
            }
        }
    }

    /// <summary>
    /// 跳过技能指引，恢复战斗
    /// </summary>
    public void SkillGuidBack()
    {
        Time.timeScale = 1f;
        // AI comes back only in a started, unfinished battle outside a plot; time scale and the
        // Lua timer resume in any case.
        if (isBattleStart && !isBattleOver && !isInPlot)
        {
            SetUnitListAi(true);
        }
        Singleton<GameToLuaInterface>.Instance.TimeCountResume();
    }
    #endregion

    #region 剧情
    /// <summary>
    /// 播放剧情：有场景剧情配置的播放图片剧情，否则交给Lua播放对话
    /// </summary>
    public void PlotAnalysis(int plotID)
    {
        // Entering a plot turns AI off, stops living units and pauses the battle timer until
        // PlotBack resumes it.
        isInPlot = true;
        SetUnitListAi(false);
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            if (battleUnitList[i].RootTrans != null && !battleUnitList[i].isDeath())
            {
                battleUnitList[i].StopMove();
            }
        }
        Singleton<GameToLuaInterface>.Instance.TimeCountStop();

        // A scene plot config takes priority. ScenePlotID is set before the UI prefab loads, and
        // the prefab is parented under the UI camera and given ScenePlotMono.
        if (Singleton<DataManager>.Instance.GetScenePlotConfig(plotID) != null)
        {
            ScenePlotMono.ScenePlotID = plotID;
            Singleton<ResourceManager>.Instance.CreateResource(ScenePlotRes, delegate(int resid, object param)
            {
                GameObject obj = Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(ScenePlotRes)) as GameObject;
                GameObject parent = GameObject.Find("UIRoot_uipkg/Camera");
                if (parent != null)
                {
                    // If the UI camera object is not found, the plot object stays at the scene
                    // root.
                    obj.transform.parent = parent.transform;
                }
                BattleFuncion.InitializeTransform(obj.transform);
                if (obj.GetComponent<ScenePlotMono>() == null)
                {
                    obj.AddComponent<ScenePlotMono>();
                }
            });
            return;
        }

        // A missing plot config ends the plot at once, so the battle is not left paused.
        if (Singleton<DataManager>.Instance.GetPlotConfig(plotID) == null)
        {
            Debug.LogError("BattleLogic 剧情配置不存在 id=" + plotID);
            PlotBack();
            return;
        }
        // The talk-end handler is registered only for this plot and removes itself when it fires.
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_Talk_end, HandleTalkEnd);
        Singleton<GameToLuaInterface>.Instance.ShowTalkUI(plotID);
    }

    private void HandleTalkEnd(object obj)
    {
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_Talk_end, HandleTalkEnd);
        PlotBack();
    }

    public void ScenePlotBack()
    {
        // The scene-plot resource is released before the battle resumes.
        Singleton<ResourceManager>.Instance.ReleaseResource(ScenePlotRes);
        PlotBack();
    }

    /// <summary>
    /// 剧情结束：有后续剧情接着播，否则恢复战斗（未开战的开战）
    /// </summary>
    public void PlotBack()
    {
        if (!isInBattle)
        {
            return;
        }
        // Chaining: a nextPlotID set during a plot is consumed and played before the battle
        // resumes, and the battle stays paused.
        if (nextPlotID > 0)
        {
            int plotID = nextPlotID;
            nextPlotID = 0;
            PlotAnalysis(plotID);
            return;
        }
        isInPlot = false;
        Singleton<GameToLuaInterface>.Instance.PlotOver();
        // An opening plot ends by starting the battle, and StartBattle turns AI on itself.
        if (!isBattleStart)
        {
            StartBattle();
            return;
        }
        Singleton<GameToLuaInterface>.Instance.TimeCountResume();
        // AI stays off if the battle ended while the plot was running.
        if (!isBattleOver)
        {
            SetUnitListAi(true);
        }
    }
    #endregion

    #region QTE
    public void TriggerQTE_Up(TerrainTriggerData data)
    {
        StartQTE(QTEModel.QTEUP, EAIBehavior.QTEUP);
    }

    public void TriggerQTE_Down(TerrainTriggerData data)
    {
        StartQTE(QTEModel.QTEDOWN, EAIBehavior.QTEDOWN);
    }

    /// <summary>
    /// QTE门：对应职业的英雄开门，之后门消失
    /// </summary>
    public void TriggerQTEDoor(TerrainTriggerData data)
    {
        qteState = QTEModel.QTEDOOR;
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            Unit hero = MyHeroList[i];
            if (hero.isDeath())
            {
                continue;
            }
            hero.StopMove();
            hero.StopUseSkill();
            // Only living heroes whose profession matches the door open it; the rest idle for the
            // length of the QTE.
            if ((int)hero.Profession == (int)data.Profession)
            {
                hero.ChangeAIBehavior(EAIBehavior.DoorOpen);
            }
            else
            {
                hero.ChangeAIBehavior(EAIBehavior.Idle);
            }
        }
        // The door id is read before scheduling, so the timer destroys this door after QTETime
        // seconds.
        int doorId = data.DoorData.DoorId;
        Singleton<TimerManager>.Instance.Schedule(QTETime, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            Singleton<BarrierManager>.Instance.DestroyQTEDoor(doorId);
            EndQTE();
        }, true);
    }

    private void StartQTE(QTEModel state, EAIBehavior behavior)
    {
        qteState = state;
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            Unit hero = MyHeroList[i];
            if (hero.isDeath())
            {
                continue;
            }
            hero.StopMove();
            hero.StopUseSkill();
            hero.ChangeAIBehavior(behavior);
        }
        // One-shot timer: the callback disposes its own tick and ends the QTE after QTETime
        // seconds.
        Singleton<TimerManager>.Instance.Schedule(QTETime, delegate(Timer timer)
        {
            Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
            EndQTE();
        }, true);
    }

    private void EndQTE()
    {
        // A timer that fires after the battle has ended changes nothing.
        if (!isInBattle)
        {
            return;
        }
        qteState = QTEModel.ENDQTE;
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            if (!MyHeroList[i].isDeath())
            {
                // Living heroes go back to Think so their AI picks new actions.
                MyHeroList[i].ChangeAIBehavior(EAIBehavior.Think);
            }
        }
    }
    #endregion

    #region 掉落和奖励
    public void CreateDropGold(int num, Vector3 pos)
    {
        // Zero or negative amounts drop nothing.
        if (num <= 0)
        {
            return;
        }
        Singleton<GoldDropManager>.Instance.CreateDropItem(num, pos);
    }

    /// <summary>
    /// 掉落一个我方随机英雄职业的职业点
    /// </summary>
    public void CreateDropProfession(Vector3 pos)
    {
        // Heroes with EPro_None are left out. A profession held by two heroes appears twice, so it
        // is twice as likely to drop.
        List<EProfession> professions = new List<EProfession>();
        for (int i = 0; i < MyHeroList.Count; i++)
        {
            if (MyHeroList[i].Profession != EProfession.EPro_None)
            {
                professions.Add(MyHeroList[i].Profession);
            }
        }
        if (professions.Count == 0)
        {
            return;
        }
        // Uses UnityEngine.Random rather than the seeded generators.
        Singleton<DropManager>.Instance.CreateDropItem(professions[Random.Range(0, professions.Count)], pos);
    }

    public void OpenBox()
    {
        // The box roll comes from the seeded box generator with bounds 0 and 100.
        Singleton<GameToLuaInterface>.Instance.OpenBattleBox(GetBoxRandom(0, 100));
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_openBox, null);
    }

    /// <summary>
    /// 盗贼职业技能偷取敌人的物品
    /// </summary>
    public void ThiefSteal(Unit unit)
    {
        // The monster type and a roll from the seeded steal generator go to Lua, then the steal
        // event is raised with the unit.
        Singleton<GameToLuaInterface>.Instance.StealMonster((int)unit.monsterType, GetStealRandom(0, 100));
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_stealItem, unit);
    }

    /// <summary>
    /// 金砖怪携带的金币（盗贼职业技能数值）
    /// </summary>
    public int GetGoldMonsterGold()
    {
        return Singleton<GameToLuaInterface>.Instance.GetProfessionSkillValue((int)EProfession.EPro_Thief);
    }

    /// <summary>
    /// 搬运小偷携带的金币（盗贼职业技能强化数值）
    /// </summary>
    public int GetThiefMonsterGold()
    {
        return Singleton<GameToLuaInterface>.Instance.GetProfessionSkillEnValue((int)EProfession.EPro_Thief);
    }

    public int GetMonsterLevel()
    {
        return sceneConfig != null ? sceneConfig.Monster_level : 0;
    }

    public int GetMonsterJinjie()
    {
        return sceneConfig != null ? sceneConfig.Monster_jinjie : 0;
    }
    #endregion

    #region 统计
    public float GetUnitHpSliderValue(int UID)
    {
        Unit unit = GetBattleUnit(UID);
        // Gives 0 for units not in battle or with zero max HP; otherwise the HP ratio, for example
        // 300 of 1200 gives 0.25.
        if (unit == null || unit.MaxHP <= 0)
        {
            return 0;
        }
        return unit.HP * 1f / unit.MaxHP;
    }

    public int GetUnitDamage_Output(int UID)
    {
        Unit unit = GetBattleUnit(UID);
        if (unit == null)
        {
            return 0;
        }
        // Damage dealt is kept on the unit itself, so units not in battleUnitList report 0.
        return unit.Damage_Output;
    }

    public int GetUnitDamage_Take(int UID)
    {
        long take;
        // Damage taken comes from damageTakeDic, so it is still available after a unit leaves
        // battleUnitList, until the next clear.
        if (damageTakeDic.TryGetValue(UID, out take))
        {
            return (int)take;
        }
        return 0;
    }

    /// <summary>
    /// 单位损失的血量
    /// </summary>
    public long GetUnitDecHpNum(int UID)
    {
        Unit unit = GetBattleUnit(UID);
        if (unit == null)
        {
            return 0;
        }
        // Example: MaxHP 1000 with HP 650 gives 350.
        return unit.MaxHP - unit.HP;
    }

    /// <summary>
    /// 每帧记录各单位掉的血，累计为承受伤害
    /// </summary>
    private void UpdateDamageTake()
    {
        for (int i = 0; i < battleUnitList.Count; i++)
        {
            Unit unit = battleUnitList[i];
            long hp = unit.HP;
            long last;
            // Only HP drops count, so healing raises the baseline without lowering the total. On
            // the first frame a unit is seen, its HP is only recorded. Example: 800 then 650 adds
            // 150.
            if (lastHPDic.TryGetValue(unit.UID, out last) && hp < last)
            {
                long take;
                // For a unit's first loss, TryGetValue leaves take at 0.
                damageTakeDic.TryGetValue(unit.UID, out take);
                damageTakeDic[unit.UID] = take + last - hp;
            }
            lastHPDic[unit.UID] = hp;
        }
    }
    #endregion
}
