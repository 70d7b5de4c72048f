/*
 * Tracks up to three scored battle objectives for a stage. It loads their configs, seeds each
 * slot's value from the starting hero list, and then keeps the values current from game events and
 * per-frame Update calls. Each objective occupies a slot index from 0 to 2, and every value change
 * is pushed to Lua as event 11001 plus that slot index. Init or InitTowerSSS must run first,
 * because they fill sssData, reset state, register the event handlers and call StartCheck; Clear
 * unregisters the handlers. checkSSSType maps a numeric objective type to its slot, so each
 * handler acts only on types the current stage uses.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class BattleSSSLogic : Singleton<BattleSSSLogic>
{
    /// <summary>
    /// Objective configs, one per slot. This is null before Init or when the stage has no config,
    /// and then every type lookup returns -1.
    /// </summary>
    private SSSConfig[] sssData;
    /// <summary>
    /// Current value of each slot, sent to Lua whenever it is set or changed. It stays three long
    /// even when InitTowerSSS fills only one slot.
    /// </summary>
    int[] sssValue = new int[3];
    //爆破 
    int boomSid = -1;
    float killbossUseTime = 0;
    int lastSentUseSecond = 0;
    int lastSentKillBossSecond = 0;
    /// <summary>
    /// Slot of the type 37 kill-boss timer, or -1 when none. Update advances it only while
    /// timekillbossStart is true.
    /// </summary>
    int timekillboosid = -1;
	/// <summary>
	/// Last team HP percent sent, so Update sends again only when the truncated percent changes.
	/// </summary>
	int lastTeamHPPercent = -1;
	int teamHPSid = -1;
	int timeSid = -1;
	/// <summary>
	/// Elapsed-time accumulator for type 6. StartCheck sets it to -1, so second 1 is reported once
	/// 2 seconds have passed.
	/// </summary>
	float useTime = -1f;
    /// <summary>
    /// Units already counted for type 29, so each damaged unit counts once. Both init methods clear
    /// it.
    /// </summary>
    List<Unit> ninja_unit = new List<Unit>();
    /// <summary>
    /// The NPC whose HP percent Update reports for type 16; npchpid holds its slot.
    /// </summary>
    Unit npcUnit = null;
    int npchpid = -1;
    /// <summary>
    /// StartCheck sets this false when type 37 is configured. Update advances the kill-boss timer
    /// only while it is true.
    /// </summary>
    public static bool timekillbossStart = false;
    /// <summary>
    /// Reads the stage's config, whose Value1 to Value3 are the ids of the three objective configs.
    /// If the stage has no config, sssData stays null and nothing is registered. If any objective
    /// config is missing, the method logs an error and returns before registering events or
    /// resetting values.
    /// </summary>
    public void Init( int sceneID)
    {
        sssData = null;
        SSSConfig config = Singleton<DataManager>.Instance.GetSSSConfig(sceneID);
        if (config == null)
        {
            return;
        }
        sssData = new SSSConfig[3];
        sssData[0] = Singleton<DataManager>.Instance.GetSSSConfig(config.Value1);
        sssData[1] = Singleton<DataManager>.Instance.GetSSSConfig(config.Value2);
        sssData[2] = Singleton<DataManager>.Instance.GetSSSConfig(config.Value3);
        if (sssData[0] == null || sssData[1] == null || sssData[2] == null)
        {
            Debug.LogError("@@王五  副本sss配置错误  副本id="+sceneID);
            return;
        }

		RegisterEvent ();
        // Values and tracker slots are reset here before StartCheck seeds them again.
        sssValue[0] = 0;
        sssValue[1] = 0;
        sssValue[2] = 0;
		timeSid = -1;
        boomSid = -1;
        npchpid = -1;
        timekillboosid = -1;
		teamHPSid = -1;
        ninja_unit.Clear();

        StartCheck ();
    }
    /// <summary>
    /// Sets up a single objective from one config id. Unlike Init, it does not check that config
    /// for null.
    /// </summary>
    public void InitTowerSSS(int sid)
    {
        sssData = new SSSConfig[1];
        sssData[0] = Singleton<DataManager>.Instance.GetSSSConfig(sid);
        ninja_unit.Clear();
        RegisterEvent();
        sssValue[0] = 0;
        sssValue[1] = 0;
        sssValue[2] = 0;
        timeSid = -1;
        npchpid = -1;
        boomSid = -1;
        timekillboosid = -1;
        teamHPSid = -1;
        StartCheck();
    }
	/// <summary>
	/// Seeds the starting value of each configured objective from the hero list. Types that depend
	/// on time or on live units only record their slot here, for Update or the handlers to use.
	/// </summary>
	public void StartCheck()
	{
        if (sssData == null)
        {
            return;
        }
		// Type 10 counts heroes of one sex: a Value2 of 0 reports heroes with Sex 0, and any other
		// Value2 reports the rest. The count is sent straight to Lua and is not stored in
		// sssValue.
		int sssTypeId = checkSSSType(10);
		if(sssTypeId >= 0)
		{
			int nan = 0;
			int nv = 0;
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if(Singleton<BattleLogic>.Instance.MyHeroList[i].Sex == 0)
				{
					nv++;
				}
				else
				{
					nan++;
				}
			}
			if(sssData[sssTypeId].Value2 == 0)
			{
				Singleton<LuaEventManager>.Instance.SendEvent(11001+sssTypeId,nv);
			}
			else
			{
				Singleton<LuaEventManager>.Instance.SendEvent(11001+sssTypeId,nan);
			}
		}

		// Type 12 counts heroes whose ResID equals Value2; for example, two of four heroes
		// matching gives 2.
		sssTypeId = checkSSSType(12);
		if(sssTypeId >= 0)
		{
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if(checkSSSValue2(sssTypeId,Singleton<BattleLogic>.Instance.MyHeroList[i].ResID))
				{
					changeSSSValueAdd(sssTypeId,1);
				}
			}
		}

        // Type 8 adds the hero count, and handleDieEvent later sets it to -1 on a hero death.
        sssTypeId = checkSSSType(8);
        if (sssTypeId >= 0)
        {
            changeSSSValueAdd(sssTypeId, Singleton<BattleLogic>.Instance.MyHeroList.Count);
        }
        // Type 7 starts at the hero count, and handleDieEvent subtracts one per hero death, giving
        // the number of heroes still alive.
        sssTypeId = checkSSSType(7);
        if (sssTypeId >= 0)
        {
            setSSSValue(sssTypeId, Singleton<BattleLogic>.Instance.MyHeroList.Count);
        }

		// Type 6 only hands its slot to Update's elapsed-time counter.
		sssTypeId = checkSSSType(6);
		if(sssTypeId >= 0)
		{
			timeSid = sssTypeId;
			useTime = -1f;
			lastSentUseSecond =0;
		}


		// Type 17 starts at 100 percent team HP, and Update lowers it.
		sssTypeId = checkSSSType(17);
		if(sssTypeId >= 0)
		{
			teamHPSid = sssTypeId;
			lastTeamHPPercent = 100;
			setSSSValue(sssTypeId,lastTeamHPPercent);
		}

		// Types 15, 9, 14 and 32 start as met (1, or 100 for type 9), and a handler sets them to
		// -1 when their event happens.
		sssTypeId = checkSSSType(15);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,1);
		}
		sssTypeId = checkSSSType(9);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,100);
		}
		sssTypeId = checkSSSType(14);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,1);
		}
		sssTypeId = checkSSSType(32);
        if (sssTypeId >= 0)
        {
            setSSSValue(sssTypeId, 1);
        }

		// Type 33 counts heroes whose Profession equals Value2.
		sssTypeId = checkSSSType(33);
		if(sssTypeId >= 0)
		{
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if(checkSSSValue2(sssTypeId,(int)Singleton<BattleLogic>.Instance.MyHeroList[i].Profession))
				{
					changeSSSValueAdd(sssTypeId,1);
				}
			}
		}
		// Type 34 is met (1) only if no hero has the Value2 profession. Type 36 does the same for
		// ResID, while type 35 is met only if some hero has that ResID.
		sssTypeId = checkSSSType(34);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,1);
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if(checkSSSValue2(sssTypeId,(int)Singleton<BattleLogic>.Instance.MyHeroList[i].Profession))
				{
					setSSSValue(sssTypeId,-1);
					break;
				}
			}
		}
		sssTypeId = checkSSSType(35);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,-1);
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if(checkSSSValue2(sssTypeId,Singleton<BattleLogic>.Instance.MyHeroList[i].ResID))
				{
					setSSSValue(sssTypeId,1);
					break;
				}
			}
		}
		sssTypeId = checkSSSType(36);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,1);
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if(checkSSSValue2(sssTypeId,Singleton<BattleLogic>.Instance.MyHeroList[i].ResID))
				{
					setSSSValue(sssTypeId,-1);
					break;
				}
			}
		}
		// Type 37 only arms the kill-boss timer, which stays paused until timekillbossStart is
		// set.
		sssTypeId = checkSSSType(37);
		if(sssTypeId >= 0)
		{
			killbossUseTime = 0;
			timekillboosid = sssTypeId;
			timekillbossStart = false;
		}
		// Type 38 starts met, and BoomDamage sets it to -1.
		sssTypeId = checkSSSType(38);
		if(sssTypeId >= 0)
		{
			boomSid = sssTypeId;
			setSSSValue(boomSid,1);
		}
		// Type 40 starts met, and handle_trigger_active sets it to -1 when the Value2 trigger
		// fires.
		sssTypeId = checkSSSType(40);
		if(sssTypeId >= 0)
		{
			setSSSValue(sssTypeId,1);
		}
	}
	/// <summary>
	/// Called with the frame's elapsed seconds. It advances the two timers and refreshes the team
	/// and NPC HP values.
	/// </summary>
	public void Update(float time)
	{
        if (timeSid >= 0)
        {
            useTime += time;
			// Only whole seconds are sent. With useTime at 2.7 the floor is 2, which is sent once,
			// when it first differs from the last value sent.
			int num = (int)Math.Floor(useTime);
			// The timer starts at -1, so during the first second the floor is -1; it is held at 0
			// here rather than sent.
			if (num < 0)
			{
				num=0;
			}
			if(num != lastSentUseSecond)
			{
				lastSentUseSecond = num;
				Singleton<LuaEventManager>.Instance.SendEvent(11001 + timeSid, lastSentUseSecond);
			}
        }
        if (timekillboosid >= 0 && timekillbossStart)
        {
            killbossUseTime += time;
			int num = (int)Math.Floor(killbossUseTime);
			if (num < 0)
			{
				num=0;
			}
			if(num != lastSentKillBossSecond)
			{
				lastSentKillBossSecond = num;
				Singleton<LuaEventManager>.Instance.SendEvent(11001 + timekillboosid, lastSentKillBossSecond);
			}
        }
		if (teamHPSid >= 0)
		{
			// Sums the HP fractions of living heroes only, then divides by the full hero count, so
			// dead heroes count as zero. For example, three heroes at 50 percent, 100 percent and
			// dead give 1.5 * 100 / 3 = 50.
			float num = 0;
			for(int i=0;i<Singleton<BattleLogic>.Instance.MyHeroList.Count;i++)
			{
				if (!Singleton<BattleLogic>.Instance.MyHeroList[i].isDeath())
				{
					num += Singleton<BattleLogic>.Instance.MyHeroList[i].HP*1f/Singleton<BattleLogic>.Instance.MyHeroList[i].MaxHP;
                }
			}
			int tempTeam = (int)(num*100f/Singleton<BattleLogic>.Instance.MyHeroList.Count);
			if(tempTeam != lastTeamHPPercent)
			{
				lastTeamHPPercent = tempTeam;
				setSSSValue(teamHPSid,lastTeamHPPercent);
			}
		}
        // Unlike the team check, this sends the NPC HP percent on every call, whether or not it
        // changed.
        if (npchpid >= 0)
        {
            if (npcUnit != null)
            {
                int val = (int)((npcUnit.HP * 1f / npcUnit.MaxHP) * 100);
                setSSSValue(npchpid, val);
            }
            else
            {
                // Stops NPC HP tracking once no NPC unit is held.
                npchpid = -1;
                setSSSValue(npchpid, 0);
            }

        }
	}
    /// <summary>
    /// Unregisters the handlers and stops the elapsed-time, team-HP and NPC-HP checks in Update.
    /// sssData and sssValue are kept.
    /// </summary>
    public void Clear()
    {
        UnRegisterEvent();
		timeSid = -1;
        npchpid = -1;
		teamHPSid = -1;
        
    }
    /// <summary>
    /// Subscribes thirteen handlers. This list must match UnRegisterEvent so that Clear removes
    /// every one.
    /// </summary>
    void RegisterEvent()
    {
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_unit_die, handleDieEvent);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_openBox, handleOpenBox);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_saveunit, handleSaveunit);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_Machine_Dizzy, handleMachine_Dizzy);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_stealItem, handleStealItem);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_patrol_find_monster, handlePatrolFindEnemy);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_npc_create, handleNpcCreate);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_trigger_landMine, handleTriggerLandMine);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_profession_thief_kill_enemy,handleThiefKill);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_profession_ninja_damage, handle_ninja_damage);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_profession_ninja_damage_unit, handle_ninja_damage_unit);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_profession_skill_success, handle_profession_skill_success);
        Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_trigger_active, handle_trigger_active);
        
    }
    void UnRegisterEvent()
    {
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_unit_die, handleDieEvent);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_openBox, handleOpenBox);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_saveunit, handleSaveunit);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_Machine_Dizzy, handleMachine_Dizzy);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_stealItem, handleStealItem);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_patrol_find_monster, handlePatrolFindEnemy);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_npc_create, handleNpcCreate);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_trigger_landMine, handleTriggerLandMine);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_profession_thief_kill_enemy, handleThiefKill);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_profession_ninja_damage, handle_ninja_damage);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_profession_ninja_damage_unit, handle_ninja_damage_unit);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_profession_skill_success, handle_profession_skill_success);
        Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_trigger_active, handle_trigger_active);
    }

    /// <summary>
    /// obj is a trigger id. Type 39 counts activations of the Value2 trigger, and type 40 fails
    /// when that trigger fires.
    /// </summary>
    void handle_trigger_active(object obj)
    {
        int sssType = checkSSSType(39);
        if (sssType >= 0)
        {
            if (checkSSSValue2(sssType, Convert.ToInt32(obj)))
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
        sssType = checkSSSType(40);
        if (sssType >= 0)
        {
            if (checkSSSValue2(sssType, Convert.ToInt32(obj)))
            {
                setSSSValue(sssType, -1);
            }
        }
    }
    /// <summary>
    /// Marks the type 38 objective as failed when it is configured.
    /// </summary>
    public void BoomDamage()
    {
        if (boomSid >= 0)
        {
            setSSSValue(boomSid, -1);
        }
    }
    /// <summary>
    /// Any successful profession skill counts toward type 31 and fails type 32. Type 41 counts only
    /// skills whose id in obj equals Value2.
    /// </summary>
    void handle_profession_skill_success(object obj)
    {
        int sssType = checkSSSType(31);
        if(sssType >= 0)
        {
            changeSSSValueAdd(sssType, 1);
        }
        sssType = checkSSSType(32);
        if (sssType >= 0)
        {
            setSSSValue(sssType, -1);
        }
        sssType = checkSSSType(41);
        if (sssType >= 0)
        {
            if (checkSSSValue2(sssType, Convert.ToInt32(obj)))
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
    }
    /// <summary>
    /// Counts each distinct damaged unit once for type 29; a repeat hit on a unit already in the
    /// list adds nothing.
    /// </summary>
    void handle_ninja_damage_unit(object obj)
    {

        int sssType = checkSSSType(29);
        if (sssType >= 0)
        {
            Unit tempunit = (Unit)obj;
            if (!ninja_unit.Contains(tempunit))
            {
                ninja_unit.Add(tempunit);
                changeSSSValueAdd(sssType, 1);
            }
        }
    }
    /// <summary>
    /// Adds the damage amount carried in obj to the type 30 total.
    /// </summary>
    void handle_ninja_damage(object obj)
    {
        int sssType = checkSSSType(30);
        if (sssType >= 0)
        {
            changeSSSValueAdd(sssType, Convert.ToInt32(obj));
        }
    }

    void handleThiefKill(object obj)
    {
        int sssType = checkSSSType(26);
        if (sssType >= 0)
        {
            changeSSSValueAdd(sssType, 1);
        }
    }
    void handleTriggerLandMine(object obj)
    {
        int sssType = checkSSSType(14);
        if (sssType >= 0)
        {
            setSSSValue(sssType, -1);
        }
    }
    /// <summary>
    /// Starts NPC HP tracking for type 16 with the created unit at 100 percent; Update refreshes
    /// the value after that.
    /// </summary>
    void handleNpcCreate(object obj)
    {
        int sssType = checkSSSType(16);
        if (sssType >= 0)
        {
            npcUnit = (Unit)obj;
            npchpid = sssType;
            setSSSValue(sssType, 100);
        }
    }
    void handlePatrolFindEnemy(object obj)
    {
        int sssType = checkSSSType(15);
        if (sssType >= 0)
        {
            setSSSValue(sssType, -1);
        }
    }

    /// <summary>
    /// Type 25 counts every steal, while type 28 counts only steals from units whose ResID equals
    /// Value2.
    /// </summary>
    void handleStealItem(object obj)
    {
        int sssType = checkSSSType(25);
        if (sssType >= 0)
        {
            changeSSSValueAdd(sssType, 1);
        }
        sssType = checkSSSType(28);
        if (sssType >= 0)
        {
            Unit tempunit = (Unit)obj;
            if (checkSSSValue2(sssType, tempunit.ResID))
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
    }

    /// <summary>
    /// Routes a unit death to every objective it can affect. The checks are independent, so one
    /// death can update several slots; for example, an enemy boss killed by Gun counts for types
    /// 11, 3 and 21, and also for 19 if its ResID matches. Summoned units are ignored entirely.
    /// </summary>
    void handleDieEvent(object obj)
    {
        Unit unit = (Unit)obj;
        if (unit.isSummonUnit)
        {
            return;
        }
        if (unit.GetFactionType() == EFactionType.Faction_enemy)
        {
            int sssType = checkSSSType(11);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
            sssType = checkSSSType(27);
           
            if (sssType >= 0 )
            {
                if(checkSSSValue2(sssType, unit.ResID))
                {
                    changeSSSValueAdd(sssType, 1);
                }
            }
        }

        if (unit.UnitType == EUnitType.Car)
        {
            int sssType = checkSSSType(20);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
        if (unit.isBoss)
        {
            int sssType = checkSSSType(3);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
            sssType = checkSSSType(21);
         
            if (sssType >= 0 && unit.attackMeLevel == EHeroHeadTextLevel.Gun)
            {
                changeSSSValueAdd(sssType, 1);
            }

            // Type 23 also counts boss dizzies in handleMachine_Dizzy, so both paths add to the
            // same total.
            if (unit.attackMeLevel == EHeroHeadTextLevel.Machine)
            {
                sssType = checkSSSType(23);
                if (sssType >= 0)
                {
                    changeSSSValueAdd(sssType, 1);
                }
            }
        }
        // A hero death fails type 8 and lowers the living count for type 7.
        if (unit.GetFactionType() == EFactionType.Faction_hero && unit.UnitType == EUnitType.Hero)
        {
            int sssType = checkSSSType(8);
            if (sssType >= 0)
            {
                setSSSValue(sssType, -1);
            }
            sssType = checkSSSType(7);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, -1);
            }
        }
        if (unit.UnitType == EUnitType.Npc || unit.UnitType == EUnitType.NpcPath)
        {
            int sssType = checkSSSType(9);
            if (sssType >= 0)
            {
                setSSSValue(sssType, -1);
            }
        }
        if (unit.attackMeLevel == EHeroHeadTextLevel.Feibiao)
        {
            int sssType = checkSSSType(24);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
        if (unit.attackMeLevel == EHeroHeadTextLevel.Machine)
        {
            int sssType = checkSSSType(22);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
        if (unit.attackMeLevel == EHeroHeadTextLevel.Gun)
        {
            int sssType = checkSSSType(19);
            if (sssType >= 0)
            {
                if (checkSSSValue2(sssType, unit.ResID))
                {
                    changeSSSValueAdd(sssType, 1);
                }
            }
        }
        

    }
    void handleOpenBox(object obj)
    {
        int sssType = checkSSSType(4);
        if (sssType >= 0)
        {
            changeSSSValueAdd(sssType, 1);
        }
    }
    /// <summary>
    /// A saved hero counts for type 5 and fails type 13. A saved NPC counts for type 2 if that type
    /// is configured; otherwise it falls back to type 1, which counts only NPCs whose ResID equals
    /// Value2.
    /// </summary>
    void handleSaveunit(object obj)
    {
        Unit unit = (Unit)obj;
        if (unit.UnitType == EUnitType.Hero)
        {
            int sssType = checkSSSType(5);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
            sssType = checkSSSType(13);
            if (sssType >= 0)
            {
                setSSSValue(sssType, -1);
            }
        }
        else if (unit.UnitType == EUnitType.Npc)
        {
            int sssType  = checkSSSType(2);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
            else
			{
				// checkSSSType may return -1 here; checkSSSValue2 then returns false, so nothing
				// is added.
				sssType  = checkSSSType(1);
				if(checkSSSValue2(sssType,unit.ResID))
				{
					changeSSSValueAdd(sssType,1);
				}
			}
        }
    }
    /// <summary>
    /// Counts each dizzy for type 22, and boss dizzies also for type 23. handleDieEvent adds
    /// Machine kills to the same two types.
    /// </summary>
    void handleMachine_Dizzy(object obj)
    {
        Unit unit = (Unit)obj;
        int sssType = checkSSSType(22);
        if (sssType >= 0)
        {
            changeSSSValueAdd(sssType, 1);
        }
        if (unit.isBoss)
        {
            sssType = checkSSSType(23);
            if (sssType >= 0)
            {
                changeSSSValueAdd(sssType, 1);
            }
        }
    }
    /// <summary>
    /// Returns the first slot whose config Type matches, or -1 when nothing matches or there is no
    /// config. A type listed in two slots only ever reaches the first.
    /// </summary>
    int checkSSSType(int type)
    {
        if (sssData == null)
        {
            return -1;
        }
        for (int i = 0; i < sssData.Length; i++)
        {
            if (sssData[i].Type == type)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// Both setters ignore negative ids, so callers may pass checkSSSType's result unchecked. Each
    /// change is sent as event 11001 + id; for example, slot 2 sends 11003.
    /// </summary>
    void changeSSSValueAdd(int id,int addnum)
    {
        if (id >= 0)
        {
            sssValue[id] += addnum;
            Singleton<LuaEventManager>.Instance.SendEvent(11001+id,sssValue[id]);
        }
    }
	void setSSSValue(int id,int num)
	{
		if(id >= 0)
		{
			sssValue[id] = num;
			Singleton<LuaEventManager>.Instance.SendEvent(11001+id,sssValue[id]);
		}
	}
    /// <summary>
    /// True only for a valid slot whose Value2 equals checkNum; a negative id gives false.
    /// </summary>
    bool checkSSSValue2(int id, int checkNum)
    {
        if (id >= 0)
        {
            if (sssData[id].Value2 == checkNum)
            {
                return true;
            }
        }
        return false;
    }
}
