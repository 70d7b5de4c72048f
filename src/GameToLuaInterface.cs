/*
 * Connects C# engine code to script modules, in one of two ways. Fire-and-forget methods hand a
 * module name, a function name and any arguments to Util.CallMethod and discard the outcome. Query
 * methods fetch the LuaManager registered as LuaScriptMgr, look up a function by a dotted path,
 * and run BeginPCall, Push, PCall, a typed Check read and EndPCall. The class has no fields of its
 * own, and each query repeats the manager and function lookup, so no script state is cached here.
 * Table results are copied out with ToArray into HeroAttribute arrays or into int arrays and
 * lists, and the int versions convert at most the first ten entries.
 */
using System.Collections.Generic;
using UnityEngine;
using LuaInterface;
using LuaFramework;
/// <summary>
/// Singleton facade that forwards engine events to named script modules and reads values back from
/// them. Each method targets one fixed module and function name, so renaming a script function
/// means changing the string here.
/// </summary>
public class GameToLuaInterface : Singleton<GameToLuaInterface>
{
    public void CheckResourceOK()
    {
        // Any value Util.CallMethod might return is dropped here, so the caller cannot tell
        // whether UpdateLogic handled the notice.
        Util.CallMethod("UpdateLogic", "CheckResourceOK");
    }

    public void ShowClientUpTip(int state)
    {
        // The names differ across the two sides: the state is sent to UpdateLogic's
        // ClientVersionTip function, not to a function called ShowClientUpTip.
        Util.CallMethod("UpdateLogic", "ClientVersionTip", state);
    }
    public void CheckHttpError(string info)
    {
        // The error text is forwarded unchanged as the only argument to the script.
        Util.CallMethod("UpdateLogic", "CheckHttpError", info);
    }

    public void LoadDataOK()
    {
        Util.CallMethod("UpdateLogic", "LoadDataOK");
    }

    public  void ShowLoading()
    {
        Util.CallMethod("Game", "ShowLoading");
    }

    public void ShowLoading2()
    {
        Util.CallMethod("Game", "ShowLoading2");
    }
    public void CloseLoading()
    {
        // The script function called here is CloseLoading2, not CloseLoading, so renaming either
        // side means keeping this string in step.
        Util.CallMethod("Game", "CloseLoading2");
    }

    public void ChangeMainOK()
    {
        Util.CallMethod("Game", "ChangeMainOK");
    }

    public void ShowMessageBoxTip(string info)
    {
        Util.CallMethod("Game", "ShowMessageBoxTip", info);
    }

    public void ShowTalkUI(int talkid)
    {
        Util.CallMethod("Game", "ShowTalkUI", talkid);
    }

    public void ShowPlotDarkUI()
    {
        Util.CallMethod("Game", "ShowPlotDarkUI");
    }
    public void GotoCurrentHeroInfo()
    {
        // Unlike most navigation calls, this goes to the HerolistUI module rather than Game, and
        // the function there is GotoCurrentInfo.
        Util.CallMethod("HerolistUI", "GotoCurrentInfo");
    }

    public void ShowPlotMovie()
    {
        Util.CallMethod("Game", "ShowPlotMovie");
    }
    public void ShowLogin()
    {
        Util.CallMethod("Game", "ShowLogin");
    }
    public void OpenWorldMap()
    {
        Util.CallMethod("MainUI", "OpenWorldMap");
    }

    public void GoToCity()
    {
        // GoToCity reaches MainUI's ChangeCity, while GoToMain below reaches CityUI's BackToMain,
        // so each direction is handled by a different script module.
        Util.CallMethod("MainUI", "ChangeCity");
    }

    public void GoToMain()
    {
        // Takes no coordinates. Moving inside the city goes through CityMove and EnterMap instead.
        Util.CallMethod("CityUI", "BackToMain");
    }

    public void OnCenterOver(GameObject obj)
    {
        // The GameObject reference itself is the argument, so the script receives an engine object
        // rather than an id.
        Util.CallMethod("SkillCultivationUI", "OnCenterOver", obj);
    }

    /// <summary>
    /// Return-value calls follow a fixed order: BeginPCall, Push arguments, PCall, read the result,
    /// then EndPCall. The result is read before EndPCall because EndPCall ends the call and
    /// releases its stack slot.
    /// </summary>
    public bool HaveSeverStageData(int id)
    {
        // The string LuaScriptMgr has to match the name the LuaManager was registered under with
        // AppFacade. Each query in this class repeats this lookup.
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // The name is a dotted path: the HaveSeverStageData field inside the script's Game table.
        LuaFunction func = manager.GetLuaState().GetFunction("Game.HaveSeverStageData");
        func.BeginPCall();
        // The id is the only argument, and it is pushed between BeginPCall and PCall, where the
        // call sequence expects arguments.
        func.Push(id);

        func.PCall();
        // CheckBoolean raises a script error if the function returns something other than a
        // boolean, such as nil.
        bool have = func.CheckBoolean();
        func.EndPCall();
        return have;
    }

    /// <summary>
    /// Same call sequence as HaveSeverStageData, but with no arguments pushed.
    /// </summary>
    public bool IsCanGotoCity()
    {

        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.IsCanGotoCity");
        func.BeginPCall();

        func.PCall();
        bool have = func.CheckBoolean();
        func.EndPCall();
        return have;

    }

    public void PopWord(string info, int type=0)
    {
        // The default applies on the C# side, and both values are always sent, so a caller that
        // omits type makes the script see 0, not a missing argument.
        Util.CallMethod("Game", "PopWord", info, type);
    }


    public void EliteCloseTip(string _name)
    {
        Util.CallMethod("WorldMapUI", "EliteCloseTip", _name);
    }
   

    public void OpenProfessionUI(int id)
    {
        Util.CallMethod("Game", "OpenProfessionUI", id);
    }

    public HeroAttribute GetMyHeroShowInfo()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetMyHeroShowInfo");
        func.BeginPCall();

        func.PCall();
        // CheckObject asks for a HeroAttribute, so the script has to return that userdata type.
        // The cast that follows assumes it.
        HeroAttribute attribute = (HeroAttribute)func.CheckObject(typeof(HeroAttribute));
      
        func.EndPCall();


        return attribute;
    }
    public void OpenCityUI()
    {
        // OpenCityUI opens the city through Game, while the movement calls below talk to CityUI
        // directly.
        Util.CallMethod("Game", "OpenCityUI");
    }
    public void EnterMap(int x, int y, int z)
    {
        // The three ints go to CityUI's MC2S_EnterMap in x, y, z order. The same function name on
        // OpenSceneMainUI and RankBattleMainUI is reached by OpenSceneEnterMap and
        // RankBattleEnterMap.
        Util.CallMethod("CityUI", "MC2S_EnterMap", x, y,z);
    }

    public void CityMove(int x, int y, int z)
    {
        // Uses the same x, y, z order as EnterMap, but goes to MC2S_Move.
        Util.CallMethod("CityUI", "MC2S_Move", x, y, z);
    }

    public void AddGoldNum(int num)
    {
        // The script function name is the string AddGlodNum exactly as written, which is not
        // spelled like this method's name.
        Util.CallMethod("BattleUI", "AddGlodNum", num);
    }

    public void AddDropItem(int id)
    {
        // The item id goes to AddDropItemNum, a differently named script function.
        Util.CallMethod("BattleUI", "AddDropItemNum", id);
    }
    public void SetWorldMapTipState(bool state)
    {
        // The bool is passed through unchanged to WorldMapTipUI's SetTipState.
        Util.CallMethod("WorldMapTipUI", "SetTipState", state);
    }
    public void AddthiefMonsterGold(int index)
    {
        Util.CallMethod("BattleUI", "AddthiefMonsterGold", index);
    }

    /// <summary>
    /// Both battle modules get the call, so the start effect shows whichever of the regular or PVP
    /// battle UIs is in use.
    /// </summary>
    public void ShowStartEffect()
    {
        Util.CallMethod("BattleUI", "ShowStartEffect");
        Util.CallMethod("BattlePVPUI", "ShowStartEffect");
    }

    public void SetBattleSceneID(int id)
    {
        // This class keeps no copy of the scene id, so after this call it exists only on the
        // script side.
        Util.CallMethod("Game", "SetBattleSceneID", id);
    }
    public void ShowBattleUI()
    {
        Util.CallMethod("Game", "ShowBattleUI");
    }

    public void SetSkillButtonShowORHide(bool show)
    {

        // Both true and false go to the same script function, which decides whether to show or
        // hide the skill buttons.
        Util.CallMethod("BattleUI", "SetSkillButtonShowORHide", show);

    }

    public void ShowBattleThiefGetItem(int id)
    {
        // The C# name ShowBattleThiefGetItem maps to BattleUI's ShowStealItem.
        Util.CallMethod("BattleUI", "ShowStealItem", id);
    }
    public void OpenBattleBox(int randomx)
    {
        // randomx is supplied by the caller and only relayed here. Nothing is drawn in this
        // method.
        Util.CallMethod("BattleUI", "OpenBox", randomx);
    }

    public void StealMonster(int type, int random)
    {
        // Arguments reach the script in the order type, then random.
        Util.CallMethod("BattleUI", "StealMonster", type, random);
    }

    public void CheckDataOK()
    {
        // CheckDataOK goes to LoginUI, while the similarly named LoadDataOK above goes to
        // UpdateLogic.
        Util.CallMethod("LoginUI", "CheckDataOK");
    }

    public void ShowBossWarning(int id)
    {
        Util.CallMethod("BattleUI", "ShowBossWarning", id);
    }

    /// <summary>
    /// Both battle modules get the call, as in ShowStartEffect.
    /// </summary>
    public void ShowBossProgressBar(int id)
    {
        Util.CallMethod("BattleUI", "ShowBossProgressBar", id);
        Util.CallMethod("BattlePVPUI", "ShowBossProgressBar", id);
    }
    public void ShowSkillSay(int uid)
    {
        Util.CallMethod("BattleUI", "ShowSkillSay", uid);
    }
  public  void HideHeroHead(int UID)
    {
        // HideHeroHead calls the script function HideHero, and ShowHeroHead(int) below calls
        // ShowHero.
        Util.CallMethod("BattleUI", "HideHero", UID);

    }
    public void SetHeroState(int UID, int state)
    {
        Util.CallMethod("BattleUI", "SetHeroState", UID, state);
    }
    public void ShowHeroHead(int UID)
    {
        Util.CallMethod("BattleUI", "ShowHero", UID);
    }

    public void ShowBattlePVPUI()
    {
        // This is the PVP counterpart of ShowBattleUI. Both are separate functions in the Game
        // module.
        Util.CallMethod("Game", "ShowBattlePVPUI");
    }

    public void SetProfessionPlot(int id)
    {
        Util.CallMethod("BattleUI", "SetProfessionPlot", id);
    }
    /// <summary>
    /// Asks the battle script whether a profession point may be added for this type, and returns
    /// its boolean answer.
    /// </summary>
    public bool BAddProfessionNum(int type)
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Unlike the other queries so far, the function is read from the BattleUI table rather
        // than Game.
        LuaFunction func = manager.GetLuaState().GetFunction("BattleUI.BAddProfessionNum");
        func.BeginPCall();
        func.Push(type);
        func.PCall();
        bool have = func.CheckBoolean();
        func.EndPCall();

        return have;
    }
    public void HideProfessionPlot()
    {
        // Takes no id, unlike SetProfessionPlot, so it cannot single out one profession.
        Util.CallMethod("BattleUI", "HideProfessionPlot");
    }

    public void ShowRoundEffect(int id)
    {
        Util.CallMethod("BattleUI", "ShowRoundEffect", id);
    }

    public void HideOtherProfession(int id)
    {
        Util.CallMethod("BattleUI", "HideOtherProfession", id);
    }
    public void ShowAllProfession()
    {
        Util.CallMethod("BattleUI", "ShowAllProfession");
    }
    /// <summary>
    /// This parameterless overload calls the script's ShowHeroHead, a different function from the
    /// ShowHero that ShowHeroHead(int UID) reaches.
    /// </summary>
    public void ShowHeroHead()
    {
        Util.CallMethod("BattleUI", "ShowHeroHead");
    }

    public void PlotOver()
    {
        Util.CallMethod("BattleUI", "PlotOver");
    }

    /// <summary>
    /// The table is taken before EndPCall and only converted afterwards. An empty script table
    /// gives an empty array. Every element must be a HeroAttribute, otherwise the cast throws
    /// InvalidCastException.
    /// </summary>
    public HeroAttribute[] GetMyTeamList()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetMyTeamData");
        func.BeginPCall();

        func.PCall();

        // CheckLuaTable requires the script to return a table. Any other return type fails at this
        // step, before EndPCall runs.
        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        // ToArray yields the table's elements in sequence order, so objs[0] is the team's first
        // entry.
        object[] objs = table.ToArray();
        // The result has exactly one slot per table element, with no cap on team size.
        HeroAttribute[] attris = new HeroAttribute[objs.Length];
        for (int i = 0; i < objs.Length; i++)
        {
            attris[i] = (HeroAttribute)objs[i];
        }
        return attris;
    }


    /// <summary>
    /// Same conversion as GetMyTeamList, for the right-hand PVP team.
    /// </summary>
    public HeroAttribute[] GetPvpRightTeamList()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetPvpRightTeam");
        func.BeginPCall();

        func.PCall();

        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        object[] objs = table.ToArray();
        HeroAttribute[] attris = new HeroAttribute[objs.Length];
        for (int i = 0; i < objs.Length; i++)
        {
            attris[i] = (HeroAttribute)objs[i];
        }
        return attris;
    }

    /// <summary>
    /// Same conversion as GetMyTeamList, for the left-hand PVP team.
    /// </summary>
    public HeroAttribute[] GetPvpLeftTeamList()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetPvpLeftTeam");
        func.BeginPCall();

        func.PCall();

        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        object[] objs = table.ToArray();
        HeroAttribute[] attris = new HeroAttribute[objs.Length];
        for (int i = 0; i < objs.Length; i++)
        {
            attris[i] = (HeroAttribute)objs[i];
        }
        return attris;
    }

    public int GetMainLineTalkID(int id)
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Read from the Game table with the id as the only argument.
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetMainLineTalkID");
        func.BeginPCall();

        func.Push(id);

        func.PCall();
        // CheckNumber returns a double and the cast truncates toward zero, so 3.9 becomes 3 and
        // -2.5 becomes -2.
        int talkid = (int)func.CheckNumber();
        func.EndPCall();

        return talkid;
    }


    public void OpenBattleSetModel()
    {
        // The script function is OpenBattleSetModle, spelled differently from this method's name.
        Util.CallMethod("Game", "OpenBattleSetModle");
    }

    public void SendDefendShow()
    {
        // Goes only to BattlePVPUI, not to BattleUI.
        Util.CallMethod("BattlePVPUI", "SendDefendShow");
    }

    /// <summary>
    /// Reads an int from the script for the given eid. The fractional part is dropped as in
    /// GetMainLineTalkID.
    /// </summary>
    public int GetProfessionSkillEnValue(int eid)
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetProfessionSkillEnValue");
        func.BeginPCall();

        func.Push(eid);

        func.PCall();
        int enValue = (int)func.CheckNumber();
        func.EndPCall();

        return enValue;
    }

    /// <summary>
    /// The script function called here is GetProfessionSkillValue1, not the method's own name.
    /// </summary>
    public int GetProfessionSkillValue(int eid)
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // The string ends in 1, so renaming the script function means editing this path.
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetProfessionSkillValue1");
        func.BeginPCall();

        func.Push(eid);

        func.PCall();
        int i = (int)func.CheckNumber();
        func.EndPCall();

        return i;
    }
    public int[] GetLootConfigDataID(int lootid)
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetLootConfigDataID");
        func.BeginPCall();

        func.Push(lootid);

        func.PCall();

        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        object[] objs = table.ToArray();
        // The array is as long as the whole table, even when the table has more than ten entries.
        int[] monsters = new int[objs.Length];
        // Only indexes 0 to 9 are filled. For a 12-entry table, monsters[10] and monsters[11] keep
        // the default 0.
        for (int i = 0; i < objs.Length && i < 10; i++)
        {
            // Util.Int converts each element taken from the table into an int.
            monsters[i] = Util.Int(objs[i]);
        }
        return monsters;

    }

    public void TimeCountStop()
    {
        // Pairs with TimeCountResume below. This class keeps no record of whether the count is
        // currently stopped.
        Util.CallMethod("BattleUI", "TimeCountStop");
    }

    public void TimeCountResume()
    {
        Util.CallMethod("BattleUI", "TimeCountResume");
    }

    /// <summary>
    /// No arguments are pushed. The numeric result is truncated to int.
    /// </summary>
    public int GetTowerSSSID()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetTowerSSSID");
        func.BeginPCall();
     

        func.PCall();
        int i = (int)func.CheckNumber();
        func.EndPCall();

        return i;
    }
    public void ShowGuidSkill()
    {
        // ShowGuidSkill reaches BattleUI's function GuidSkill.
        Util.CallMethod("BattleUI", "GuidSkill");
    }

    public void OpenThiefprofessionTipUI()
    {
        Util.CallMethod("Game", "OpenThiefprofessionTipUI");
    }

    public void ShowMissSkill(float cd)
    {
        // The cooldown stays a float and is sent without rounding.
        Util.CallMethod("BattleUI", "ShowMissSkill",cd);
    }

    public void HideMissSkill()
    {
        Util.CallMethod("BattleUI", "HideMissSkill");
    }

    //开放场景
    //显示场景
    public void OpenOpenSceneMainUI()
    {
        // Opening the scene goes through Game, while the rest of this group talks to
        // OpenSceneMainUI directly.
        Util.CallMethod("Game", "OpenOpenSceneMainUI");
    }
    //请求进入地图
    public void OpenSceneEnterMap(int x, int y, int z)
    {
        // Same function name and argument order as EnterMap, but the target is the open-scene
        // module, so CityUI is not involved.
        Util.CallMethod("OpenSceneMainUI", "MC2S_EnterMap", x, y, z);
    }
    //请求移动地图
    public void OpenSceneCityMove(int x, int y, int z)
    {
        Util.CallMethod("OpenSceneMainUI", "MC2S_Move", x, y, z);
    }
    //进入安全区
    public void OpenScene_InSafe()
    {
        Util.CallMethod("OpenSceneMainUI", "InSafe");
    }
    //请求离开安全区
    public void OpenScene_LeaveSafe()
    {
        Util.CallMethod("OpenSceneMainUI", "LeaveSafe");
    }
    //请求回安全区
    public void OpenScene_InSafeBack()
    {
        // The request to go back to the safe zone reaches the script function GotoSafeBack.
        Util.CallMethod("OpenSceneMainUI", "GotoSafeBack");
    }

    //请求采集完成
    public void OpenScene_CaijiOk(int mineID, int posID)
    {
        // The mine id comes before the position id, the same order used by OpenScene_CaijiStart.
        Util.CallMethod("OpenSceneMainUI", "CaijiOK", mineID, posID);
    }
    //请求开始采集
    public void OpenScene_CaijiStart(int mineID, int posID)
    {
        Util.CallMethod("OpenSceneMainUI", "CaijiStart", mineID, posID);
    }


    //请求打野
    public void OpenScene_PKMonsterStart(int id)
    {
        // Only the monster id is sent. The boss variant below sends nothing.
        Util.CallMethod("OpenSceneMainUI", "PKMonsterStart", id);
    }
    //请求打多人Boss
    public void OpenScene_PKBossStart()
    {
        Util.CallMethod("OpenSceneMainUI", "PKBossStart");
    }
    //请求广播多人Boss伤害
    public void OpenScene_PKBossDamageSend(int damage)
    {
        // The damage goes to MC2S_MutilBossDamage as a single int.
        Util.CallMethod("OpenSceneMainUI", "MC2S_MutilBossDamage", damage);
    }
   //得到开放打野的数据
    public HeroAttribute[] GetOpenScenePveMonster()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Reads Game.GetOpenSceneMonsterTeam. The conversion below matches GetMyTeamList, with no
        // limit on the number of monsters.
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetOpenSceneMonsterTeam");
        func.BeginPCall();

        func.PCall();

        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        object[] objs = table.ToArray();
        HeroAttribute[] attris = new HeroAttribute[objs.Length];
        for (int i = 0; i < objs.Length; i++)
        {
            attris[i] = (HeroAttribute)objs[i];
        }
        return attris;
    }
    //请求显示玩家信息
    public void OpenSceneShowPlayerInfo(int id, int sid)
    {
        // Both ids are sent to MC2S_GetPosPlayerInfo in the order id, sid.
        Util.CallMethod("OpenSceneMainUI", "MC2S_GetPosPlayerInfo", id, sid);
    }


    //得到主角的ServerID
    public int GetMyServerID()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // The id is read from the PlayerInfo table rather than from Game or a scene module.
        LuaFunction func = manager.GetLuaState().GetFunction("PlayerInfo.GetID");
        func.BeginPCall();

        func.PCall();
        // The number is truncated to int, as in the other numeric reads.
        int i = (int)func.CheckNumber();
        func.EndPCall();

        return i;
    }

    //是否可以采集
    public bool BCaijiStart(int id)
    {
       
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Takes its answer from OpenSceneMainUI. The rank battle version, RankBattleCaijiStart,
        // asks RankBattleMainUI instead.
        LuaFunction func = manager.GetLuaState().GetFunction("OpenSceneMainUI.BCaijiStart");
        func.BeginPCall();

        func.Push(id);

        func.PCall();
        bool value = func.CheckBoolean();
        func.EndPCall();

        return value;
    }

    //得到有几个采集点
    public int GetGetCaijiUse()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // The C# name repeats Get, but the script function is GetCaijiUse.
        LuaFunction func = manager.GetLuaState().GetFunction("OpenSceneMainUI.GetCaijiUse");
        func.BeginPCall();
       
        func.PCall();
        int value = (int)func.CheckNumber();
        func.EndPCall();

        return value;
    }
    //得到队伍ID列表
    public List<int> GetTeamIDList()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("OpenSceneMainUI.GetTeamIDList");
        func.BeginPCall();

        func.PCall();

        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        object[] objs = table.ToArray();
        List<int> teamIdList = new List<int>();
        // Entries after the tenth are skipped. A 12-entry table gives 10 ids, and a 3-entry table
        // gives 3.
        for (int i = 0; i < objs.Length && i < 10; i++)
        {
            // The list grows one Add at a time, so its Count equals the number of converted
            // entries, unlike the fixed-length array in GetLootConfigDataID.
            teamIdList.Add(Util.Int(objs[i]));
        }
        return teamIdList;
    }




    //进入幻兽岛
    public void GuildEnterBattery()
    {
        // Entering and leaving both reach GuildSceneMainUI without arguments, through
        // MC2S_GuildEnterBattery and MC2S_GuildLeaveBattery.
        Util.CallMethod("GuildSceneMainUI", "MC2S_GuildEnterBattery");
    }
    //离开幻兽岛
    public void GuildLeaveBattery()
    {
        Util.CallMethod("GuildSceneMainUI", "MC2S_GuildLeaveBattery");
    }


    public void OpenGuildSceneMainUI()
    {
        // As with the open scene and rank battle, opening the guild scene goes through Game.
        Util.CallMethod("Game", "OpenGuildSceneMainUI");
    }

    public void GuildMapMove(int x, int y, int z)
    {
        // The coordinates are sent in x, y, z order to MC2S_GuildMapMove.
        Util.CallMethod("GuildSceneMainUI", "MC2S_GuildMapMove", x, y, z);
    }

    /// <summary>
    /// The script function always receives 0 as its argument from this entry point.
    /// </summary>
    public void GuildPKStart()
    {
        Util.CallMethod("GuildSceneMainUI", "MC2S_GuildPkStart", 0);
    }

    public void OpenSuperviseUI()
    {
        Util.CallMethod("GuildSceneMainUI", "OpenSuperviseUI");
    }

    public void GetCoverFighters()
    {
        Util.CallMethod("GuildSceneMainUI", "MC2S_GetCoverFighters");
    }

    public void BeginHandleMachine(int machineType, int handleType)
    {
        // machineType comes before handleType in the script call.
        Util.CallMethod("GuildSceneMainUI", "MC2S_BeginHandleMachine", machineType, handleType);
    }

    /// <summary>
    /// Reads the current team id from the guild scene script. The number is truncated to int.
    /// </summary>
    public int GetGuildTeamId()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Read from GuildSceneMainUI with no arguments.
        LuaFunction func = manager.GetLuaState().GetFunction("GuildSceneMainUI.GetTeamId");
        func.BeginPCall();

        func.PCall();
        int value = (int)func.CheckNumber();
        func.EndPCall();

        return value;
    }



    //////////////////////////////////////////天赋大乱斗///////////////////////////////////////
    public void OpenRankBattleMainUI()
    {
        Util.CallMethod("Game", "OpenRankBattleMainUI");
    }

    /// <summary>
    /// The rank battle methods mirror the open-scene ones one for one. Only the target module,
    /// RankBattleMainUI, differs.
    /// </summary>
    public void RankBattleEnterMap(int x, int y, int z)
    {
        // Sends the x, y, z coordinates in the same order as OpenSceneEnterMap.
        Util.CallMethod("RankBattleMainUI", "MC2S_EnterMap", x, y, z);
    }

    public void RankBattleMove(int x, int y, int z)
    {
        Util.CallMethod("RankBattleMainUI", "MC2S_Move", x, y, z);
    }

    public void RankBattle_InSafe()
    {
        Util.CallMethod("RankBattleMainUI", "InSafe");
    }

    public void RankBattle_LeaveSafe()
    {
        Util.CallMethod("RankBattleMainUI", "LeaveSafe");
    }

    public void RankBattle_InSafeBack()
    {
        Util.CallMethod("RankBattleMainUI", "GotoSafeBack");
    }

     public void RankBattle_CaijiOk(int mineID, int posID)
    {
        Util.CallMethod("RankBattleMainUI", "CaijiOK", mineID, posID);
    }

    public void RankBattle_CaijiStart(int mineID, int posID)
    {
        Util.CallMethod("RankBattleMainUI", "CaijiStart", mineID, posID);
    }


     public void RankBattle_PKMonsterStart(int id)
    {
        Util.CallMethod("RankBattleMainUI", "PKMonsterStart", id);
    }

    public void RankBattle_PKBossStart()
    {
        Util.CallMethod("RankBattleMainUI", "PKBossStart");
    }

    public void RankBattle_PKBossDamageSend(int damage)
    {
        Util.CallMethod("RankBattleMainUI", "MC2S_MutilBossDamage", damage);
    }
    public void RankBattleShowPlayerInfo(int id, int sid)
    {
        Util.CallMethod("RankBattleMainUI", "MC2S_GetPosPlayerInfo", id, sid);
    }

    //是否可以采集
    public bool RankBattleCaijiStart(int id)
    {

        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // The same query as BCaijiStart, but sent to RankBattleMainUI.
        LuaFunction func = manager.GetLuaState().GetFunction("RankBattleMainUI.BCaijiStart");
        func.BeginPCall();

        func.Push(id);

        func.PCall();
        bool value = func.CheckBoolean();
        func.EndPCall();

        return value;
    }

    //得到有几个采集点
    public int GetRankBattleCaijiUse()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        // Same read as GetGetCaijiUse, taken from the rank battle module.
        LuaFunction func = manager.GetLuaState().GetFunction("RankBattleMainUI.GetCaijiUse");
        func.BeginPCall();

        func.PCall();
        int value = (int)func.CheckNumber();
        func.EndPCall();

        return value;
    }

    //得到队伍ID列表
    public List<int> GetRankBattleTeamIDList()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("RankBattleMainUI.GetTeamIDList");
        func.BeginPCall();

        func.PCall();

        LuaTable table = func.CheckLuaTable();
        func.EndPCall();

        object[] objs = table.ToArray();
        List<int> teamIdList = new List<int>();
        // The ten-entry cap from GetTeamIDList applies here as well.
        for (int i = 0; i < objs.Length && i < 10; i++)
        {
            teamIdList.Add(Util.Int(objs[i]));
        }
        return teamIdList;
    }
    /// <summary>
    /// sdk 登录成功返回信息
    /// </summary>
    /// <param name="data"></param>
    public void SdkLoginSuccess(string data)
    {
        // The SDK data string reaches the script unparsed.
        Util.CallMethod("LoginUI", "SdkLoginSuccess",data);
    }

    /// <summary>
    /// 初始化帐号信息
    /// </summary>
    /// <param name="data"></param>
    public void InitAccount(string data)
    {
        Util.CallMethod("LoginUI", "InitAccountSuccess", data);
    }

    /// <summary>
    /// sdk 购买成功返回信息
    /// </summary>
    /// <param name="data"></param>
    public void SdkPaySuccess(string data)
    {
        // Payment results go to VipRechargeUI, not to LoginUI like the other SDK callbacks.
        Util.CallMethod("VipRechargeUI", "SdkPaySuccess", data);
    }

    /// <summary>
    /// sdk 得到输出平台
    /// </summary>
    /// <param name="data"></param>
    public void SdkGetTransSuccess(string data)
    {
        // The get result goes to SettingUI, while the set result below goes to LoginUI.
        Util.CallMethod("SettingUI", "SdkGetTransSuccess", data);
    }
    /// <summary>
    /// sdk 设置输出平台
    /// </summary>
    /// <param name="data"></param>
    public void SdkSetTransSuccess(string data)
    {
        Util.CallMethod("LoginUI", "SdkSetTransSuccess", data);
    }


    /// <summary>
    /// SDK登出
    /// </summary>
    public void SdkLogOut()
    {
        // The script function is named SdkLogout, with a lower-case o.
        Util.CallMethod("LoginUI", "SdkLogout");
    }


    /// <summary>
    /// The resource version comes from the script as a number and is truncated to int.
    /// </summary>
    public int GetResVersion()
    {
        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetResVersion");
        func.BeginPCall();

        func.PCall();

        int version = (int)func.CheckNumber();
        func.EndPCall();

        return version;
    }


    /// <summary>
    /// Tells the Game script which file has just finished loading.
    /// </summary>
    public void LuaLoadedFile(string name)
    {
       
        // The script function is named LoadedFile, and the file name is its only argument.
        Util.CallMethod("Game", "LoadedFile", name);
    }

    public void SaveLocalChatData()
    {
        // Calls SaveLocalChatData in the WeChatData script module with no arguments.
        Util.CallMethod("WeChatData", "SaveLocalChatData");
    }

    public string GetIOSPayCheckURL()
    {

        Util.CallMethod("Game", "GetIOSPayCheckURL");

        LuaManager manager = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
        LuaFunction func = manager.GetLuaState().GetFunction("Game.GetIOSPayCheckURL");
        func.BeginPCall();

        func.PCall();
        // CheckString requires the function to return a string, which becomes the method's result.
        string i = func.CheckString();
        func.EndPCall();

        return i;

    }
}
