/*
 * Lets Lua script code drive the C# game. Every public method is a thin call into a singleton
 * manager (network session, battle logic, scene manager, server time, audio, resources) or into a
 * Unity API, converting types on the way: int to enum, int to ushort, or C# lists and arrays into
 * new Lua tables. The class holds no fields, so all state lives in the managers it reaches.
 * Scene-specific calls read GameManager's CurScene, test its runtime type, then fetch the matching
 * scene object by its logic step; when no branch matches, the call does nothing or returns a
 * default. Other calls cast CurScene, or fetch the guild scene, without any type test, so the
 * expected scene has to be active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class LuaToGameInterface : Singleton<LuaToGameInterface>
{
    public LuaToGameInterface()
    {
    }

    public void SendMessage(int messageID, LuaInterface.LuaByteBuffer bbuffer)
    {
        byte[] send_bytes = bbuffer.buffer;
        // The Lua byte buffer's backing array is forwarded as it is. The message ID is narrowed to
        // ushort in the default unchecked context, so 70000 becomes 70000 - 65536 = 4464 and -1
        // becomes 65535; Lua has to keep IDs within 0..65535 to get what it asked for.
        Singleton<ClientSession>.Instance.SendFromLua((ushort)messageID, send_bytes);
    }

    public void ToAdjustEvent(int type,  string data)
    {
        CyritecInterface.GetInstance().ToAdjustEvent(type,data);
    }

    public void SetMessageEncryptkey(byte[] key)
    {
        Singleton<ClientSession>.Instance.SetKey(key);
    }

    public void SetNewConnect(bool state)
    {
        Singleton<ClientSession>.Instance.SetNewConnect(state);
    }

	public void SetClientSessionState(int estate)
	{
		Singleton<ClientSession>.Instance.SetClientSessionState(estate);
	}
    /////////////////////////////断线重连协议配对
    public bool BHavePairMsg()
    {
        return Singleton<ClientSession>.Instance.BHavePairMsg();
    }

    public int GetPairMsgReSendTimes()
    {
        return Singleton<ClientSession>.Instance.PairMsgReSendTimes;
    }

    public void ReSendPair()
    {
        Singleton<ClientSession>.Instance.ReSendPair();
    }

    public void ShowAiState()
    {
        // Sets a static flag on Unit, so it affects every unit at once. Nothing in this class sets
        // it back to false.
        Unit.isShowStateName = true;
    }
    public int GetServerVersion()
    {
        return Singleton<UpdateManager>.Instance.serverResVersion;
    }
    public void CheckUpdateResource(string url)
    {
        Singleton<UpdateManager>.Instance.CheckResource(url);
    }

    public void RequestChangeLogic(int changeID, bool isLoading)
    {
        // The int is cast straight to eLogicStep with no range check. Any value passes the cast,
        // including one that names no enum member. GetCurrentLogic returns the same numbering.
        Singleton<GameManager>.Instance.RequestChangeLogic((eLogicStep)changeID, isLoading);
    }
    ////战斗单位技能
    public void PlayFactionSkill(int ID)
    {
        Singleton<BattleLogic>.Instance.PlayFactionSkill(ID);
    }
    //位置转换
    public void WorldObjPositionToScreenObjPosition(GameObject worldobj, GameObject screenobj)
    {
        // Both objects are needed: the world object's position is read and the screen object's
        // position is written. A missing one makes the call a silent no-op.
        if (null == worldobj || null == screenobj)
            return;

        Camera _camera = GlobalScripts.Instance.mGameCamera.GetCamera();
        Vector3 point1 = _camera.WorldToViewportPoint(worldobj.transform.position);
        // Viewport z is the distance from the camera in world units. Clearing it keeps that depth
        // out of the UI object's local position.
        point1.z = 0;
        // WorldToViewportPoint maps the visible area to 0..1 on each axis. Multiplying by the
        // screen size and subtracting half moves the origin to the screen centre. With a width of
        // 1280, viewport x 0.75 gives 960 - 640 = 320, and viewport x 0 gives -640.
        point1.x = point1.x * GlobalScripts.ScreenWidth - GlobalScripts.ScreenWidth / 2; 
        point1.y = point1.y * GlobalScripts.ScreenHeight - GlobalScripts.ScreenHeight / 2;
        screenobj.transform.localPosition = point1;
    }
    //控制单位的cd 获取hero 头像按钮的 fillAmount
    public float GetHeroSkillFillAmount(int ID)
    {
        // Missing units and missing controllable skills are both treated as "no cooldown running".
        // The method then falls through to 1, a full fill.
        Unit battleunit = Singleton<BattleLogic>.Instance.GetBattleUnit(ID);
        if (battleunit != null)
        {
            Skill playSkill = battleunit.playerControlSkill;
            if (playSkill != null)
                return playSkill.GetCDFillAmount();
        }
        return 1;
    }

    public string GetHeroSkillCD(int ID)
    {
        Unit battleunit = Singleton<BattleLogic>.Instance.GetBattleUnit(ID);
        if (battleunit != null)
        {
            Skill playSkill = battleunit.playerControlSkill;
            if (playSkill != null)
                return playSkill.GetCDLabel();
        }
        // The same missing-unit or missing-skill cases give an empty label, so Lua can show
        // nothing rather than a stale number.
        return string.Empty;
    }

    public void UseControlSkill(int ID)
    {
        Unit battleunit = Singleton<BattleLogic>.Instance.GetBattleUnit(ID);
        if (battleunit != null)
        {
            // An unknown ID is ignored without logging.
            battleunit.UseControlSkill();
        }
    }
    public bool SetControlHero(int ID)
    {
        return Singleton<BattleLogic>.Instance.SetControlHero(ID);
    }

    public void SetPlayerPrefs(string key, string info)
    {
        // PlayerPrefs keeps writes in memory until PlayerPrefs.Save is called or the application
        // quits normally.
        PlayerPrefs.SetString(key, info);
    }

    public int GetStringLen(string str)
    {
        // Null and empty both give 0. Otherwise this is the count of UTF-16 code units, so a
        // character outside the Basic Multilingual Plane counts as 2.
        if (string.IsNullOrEmpty(str))
            return 0;
        return str.Length;
    }
    public string GetPlayerPrefs(string key)
    {
        // A missing key gives an empty string, which Lua cannot tell apart from a stored empty
        // string.
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetString(key);
        else
            return string.Empty;
    }

    public void PlayerPrefsDeleteAll()
    {
        // Removes every key, including the operation type that SetCityOperationType writes under
        // "EBattleOperationModel".
        PlayerPrefs.DeleteAll();
    }
    public int GetPlayerPrefsInt(string key)
    {
        // A missing key gives 0, the same as a stored 0.
        if (PlayerPrefs.HasKey(key))
            return PlayerPrefs.GetInt(key);
        else
            return 0;
    }
    //连接服务器
    public void ConnectServer(string ip_port, string account, string key, int serverId)
    {

        // The split is at the last colon, so the host part may itself contain colons. Input with
        // no colon returns without connecting or logging.
        int indx = ip_port.LastIndexOf(':');
        if (indx < 0)
            return;
        string ip = ip_port.Substring(0, indx);
        // Everything after the colon goes to int.Parse below. A trailing colon leaves an empty
        // port, and int.Parse throws FormatException for it, as it does for any non-numeric text.
        string port = ip_port.Substring(indx + 1);
        // The host text is passed through the session's FinalIPAddress before use, the same
        // conversion that the FinalIPAddress method further down exposes to Lua.
        ip = Singleton<ClientSession>.Instance.FinalIPAddress(ip);
        // The static server ID is assigned before Connect runs, so it is already in place during
        // the connect call.
        ClientSession.ServerID = serverId;
        // The last three arguments are fixed to two empty strings and 0 for every connection made
        // from Lua.
        Singleton<ClientSession>.Instance.Connect(ip, int.Parse(port), account, key, "", "", 0);
    }
    //更新数据
    public void CheckDataUpdate(string url)
    {
        Singleton<UpdataDataManger>.Instance.StartCheckDataUpdate(url);
    }
    //设置UITexture 的Shader 用于 模糊
    public void SetUITextureShader(UITexture uitexture, string shadername)
    {
        // UnityEngine.Object's bool conversion is false for null and for destroyed objects, so a
        // texture destroyed on the C# side is skipped as well.
        if (uitexture)
        {
            Shader shder = Shader.Find(shadername);
            // A shader that Shader.Find cannot locate is only logged, and the texture keeps its
            // current shader.
            if (!shder)
            {
                Debug.Log(" Shader not found  " + shadername);
            }
            else
                uitexture.shader = Shader.Find(shadername);
        }
    }
    #region 设置字典
    public void AddListIntItem(List<int> list, int item)
    {
        if (list == null)
        {
            // A null list is logged as an error and nothing is added, so Lua gets no exception.
            Debug.LogError("AddListIntItem list=null");
            return;
        }
        list.Add(item);
    }
    public LuaInterface.LuaTable IntListToLuaTabel(List<int> list)
    {
        // The Lua manager is looked up by its registered name "LuaScriptMgr". The table is created
        // through that VM so Lua can use it directly.
        LuaFramework.LuaManager luaManager = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // Running the chunk "return {}" yields a fresh empty table as the first return value. This
        // is how a C# method obtains a new Lua table to fill.
        LuaInterface.LuaTable st = (LuaInterface.LuaTable)luaManager.DoString("return {}")[0];
        // Lua sequences start at 1, so the list [7, 9] becomes st[1] = 7 and st[2] = 9. Unlike
        // AddListIntItem, this does not check for a null list, and foreach over null throws
        // NullReferenceException.
        int index = 1;
        foreach (int item in list)
        {
            st[index] = item;
            index++;
        }
        return st;
    }

    public LuaInterface.LuaTable StringListToLuaTabel(List<string> list)
    {
        LuaFramework.LuaManager luaManager = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
        // Builds the same kind of 1-based table as IntListToLuaTabel, with string values. A null
        // list is not checked here either.
        LuaInterface.LuaTable st = (LuaInterface.LuaTable)luaManager.DoString("return {}")[0];
        int index = 1;
        foreach (string item in list)
        {
            st[index] = item;
            index++;
        }
        return st;
    }
    #endregion

    public int MathAnd(int a, int b)
    {
        // Bitwise AND of two 32-bit ints: 6 & 3 = 2.
        return a & b;
    }

    public int MathXOR(int a, int b)
    {
        // Bitwise exclusive OR: 6 ^ 3 = 5.
        return a ^ b;
    }

    public int MathOR(int a, int b)
    {
        // Bitwise OR: 6 | 3 = 7.
        return a | b;
    }

    //英雄展示相关
    public void GetHeroShow(int HeroID)
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).GetHeroShow(HeroID);
    }

    /// <summary>
    /// This method and the hero-show methods around it cast CurScene straight to LogicMainScene
    /// with no type test. Calling one while another scene is current throws InvalidCastException,
    /// and a null CurScene leads to NullReferenceException.
    /// </summary>
    public void SetStartGameCamera()
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).SetStartGameCamera();
    }

    public void HeroShowBack()
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).HeroShowBack();
    }

    public void WorldMapShowBack()
    {

        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).WorldMapShowBack();
    }

    //英雄展示页面
    public void HeroMainSceneShow(int heroID, string weaponID, string weaponID2,bool blistUI)
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).HeroMainSceneShow(heroID, weaponID, weaponID2, blistUI);
    }

    public void SetHeroPlayShowAni()
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).SetHeroPlayShowAni();
    }

    /// <summary>
    /// The arena methods down to AddMysteryMerchant cast CurScene straight to LogicCityScene in the
    /// same unchecked way, so they only work while the city scene is current.
    /// </summary>
    public void OpenJingjichang()
    {
        ((LogicCityScene)Singleton<GameManager>.Instance.CurScene).OpenJingjichang();
    }

    public void CloseJingjichang()
    {
        ((LogicCityScene)Singleton<GameManager>.Instance.CurScene).CloseJingjichang();
    }

    public Vector3 SetJingjiChangHero(int i , int heroID, string weaponID, string weaponID2)
    {

        // The index i and the hero and weapon IDs go to the city scene unchanged. The returned
        // Vector3 comes from that scene.
        return ((LogicCityScene)Singleton<GameManager>.Instance.CurScene).SetJingjiChangHero(i, heroID, weaponID, weaponID2);
   
    }

    public void AddMysteryMerchant()
    {
        ((LogicCityScene)Singleton<GameManager>.Instance.CurScene).AddMysteryMerchant();
    }

    public void SetBattleStageID(int id)
    {
        // Stored in a static field of LogicBattleScene rather than on a scene instance, so it can
        // be set while a different scene is current.
        LogicBattleScene.StageID = id;
    }

    public void SetBattleSeed(int seed)
    {
        // The Get*Random methods below also draw from BattleLogic, so this seed is held in the
        // same object they use.
        Singleton<BattleLogic>.Instance.SetSeed(seed);
    }

    public void AddMainShowHero(int heroID, string weaponID, string weaponID2)
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).AddMainShowHero(heroID, weaponID, weaponID2);
    }

    public void OpenWorldMap()
    {
        ((LogicMainScene)Singleton<GameManager>.Instance.CurScene).OpenWorldMapAuto();
    }
    //时间刻度设置。为0 就相当于暂停
    public void SetTimeScale(float scale)
    {
        Time.timeScale = scale;
    }

    public float GetTimeScale()
    {
        return Time.timeScale;
    }

    public void SendGameEvent(string eventid)
    {
        // The event is fired with a null argument, so handlers of events sent this way get no
        // payload.
        Singleton<GameEventMgr>.Instance.ExecuteEvent(eventid, null);
    }

    public void ShowWorldStage(int id)
    {
        // Fires the fixed GlobalVariable.Event_Show_stage event with the stage id boxed as its
        // argument.
        Singleton<GameEventMgr>.Instance.ExecuteEvent(GlobalVariable.Event_Show_stage, id);
    }

    public void LoadAllData()
    {
        // The data load is started with a null callback, so Lua gets no completion notice through
        // this call.
        Singleton<DataManager>.Instance.LoadAllData(null);
    }

    public void SetServerTime(int time, int zone)
    {
        Singleton<ServerTimeManager>.Instance.SetServerTime(time, zone);
    }

    public int GetServerZone()
    {
        return Singleton<ServerTimeManager>.Instance.GetServerZone();
    }

    public int GetCurrentServerTime()
    {
        return Singleton<ServerTimeManager>.Instance.GetCurrentServerTime();
    }

    public int GetWeekDay()
    {
        return Singleton<ServerTimeManager>.Instance.GetWeekDay();
    }
    
    public string GetTodayLastTime()
    {
        return Singleton<ServerTimeManager>.Instance.GetTodayLastTime();
    }

    public int GetTodayLastSecond()
    {
        return Singleton<ServerTimeManager>.Instance.GetTodayLastSecond();
    }

    public int GetTodayTimeStamp()
    {
        return Singleton<ServerTimeManager>.Instance.GetTodayTimeStamp();
    }

    public int GetCurrentMonth()
    {
        return Singleton<ServerTimeManager>.Instance.GetCurrentMonth();
    }

    public int GetClinetDay()
    {
        return Singleton<ServerTimeManager>.Instance.GetClientDay();
    }

    public void SetBloomState(bool state)
    {
        GlobalScripts.Instance.mGameCamera.SetBloomState(state);
    }

    public void AddOtherPlayer(int UID, int id, string name, int x, int y, int z, string wl, string wr, HeroAttribute ainfo)
    {
        // Each branch tests the current scene's type, then calls the scene object that
        // GetLogicScene returns for the matching step. City, open, guild and rank battle scenes
        // are handled. In any other scene the player is not added and nothing is logged.
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).AddOtherPlayer(UID, id, name, x, y, z, wl, wr, ainfo);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).AddOtherPlayer(UID, id, name, x, y, z, wl, wr, ainfo);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
        {
            ((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).AddOtherPlayer(UID, id, name, x, y, z, wl, wr, ainfo);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).AddOtherPlayer(UID, id, name, x, y, z, wl, wr, ainfo);
        }
    }
    //场景移动
    public void OtherPlayerMove(int UID, int x, int y, int z)
    {
        // Uses the same four-scene dispatch as AddOtherPlayer. A move for a UID the scene does not
        // know is left to the scene to handle.
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).OtherPlayerMove(UID, x, y, z);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).OtherPlayerMove(UID, x, y, z);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
        {
            ((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).OtherPlayerMove(UID, x, y, z);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).OtherPlayerMove(UID, x, y, z);
        }

    }
    //离开
    public void OtherPlayerLeave(int UID)
    {
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).OtherPlayerLeave(UID);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).OtherPlayerLeave(UID);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
        {
            ((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).OtherPlayerLeave(UID);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).OtherPlayerLeave(UID);
        }
    }

    public void GotoNpc(int UID)
    {
        // Only city and open scenes take part. Guild and rank battle scenes ignore this call.
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).GotoNpc(UID);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).GotoNpc(UID);
        }
    }

    public void ChangeShowHero()
    {
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).ChangeShowHero();
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ChangeShowHero();
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
        {
            ((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).ChangeShowHero();
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ChangeShowHero();
        }
    }

    public int GetCityOperationType()
    {
        // Returns the static controlModel of the current scene's class as an int. The guild scene
        // and every other scene fall through to the default 1.
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            return (int)LogicCityScene.controlModel;
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            return (int)LogicOpenScene.controlModel;
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            return (int)LogicRankBattleScene.controlModel;
        }
        return 1;
    }

    public void ChangeNpcName(int uid, string name)
    {
        // Only applies in the city scene.
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).ChangeNpcName(uid, name);
        }
    }

    public void CityOpenPata()
    {
        // The three tower methods (open, close, start) act only when the city scene is current.
        // The start call maps to the scene's PataBattleStart.
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).OpenPata();
        }
    }

    public void CityClosePata()
    {
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).ClosePata();
        }
    }

    public void CityStartPata()
    {
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).PataBattleStart();
        }
    }

    public void SetPlayerTitile(string str)
    {

        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).ChangeTitle(str);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ChangeTitle(str);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
        {
            ((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).ChangeTitle(str);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ChangeTitle(str);
        }
    }

    public int GetBattleOperationType()
    {
        // Converts the battle operation enum to its underlying int for Lua.
        return (int)Singleton<BattleLogic>.Instance.BattleOperationModel;
    }

    public void SetBattleOperationType(int type)
    {
        // The int is cast to EBattleOperationModel without a range check.
        Singleton<BattleLogic>.Instance.SetBattleOperation((EBattleOperationModel)type);
    }
    //城镇场景操作
    public void SetCityOperationType(int type)
    {
        // The guild scene is not among the branches. In the guild scene, and in any scene other
        // than city, open or rank battle, the value is not applied but persisted with
        // PlayerPrefs.SetInt under "EBattleOperationModel".
        if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
        {
            ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).SetControlModel(type);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
        {
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).SetControlModel(type);
        }
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
        {
            ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).SetControlModel(type);
        }
        else
        {
            PlayerPrefs.SetInt("EBattleOperationModel", type);
        }
    }
    public void SetBattleModel(int model)
    {
        // Another unchecked int-to-enum cast, here to EBattleModel.
        Singleton<BattleLogic>.Instance.SetBattleModel((EBattleModel)model);
    }

    public float GetUnitHpSliderValue(int UID)
    {
        return Singleton<BattleLogic>.Instance.GetUnitHpSliderValue(UID);
    }

    public int GetUnitDamage_Output(int UID)
    {
        return Singleton<BattleLogic>.Instance.GetUnitDamage_Output(UID);
    }

    public int GetUnitDamage_Take(int UID)
    {
        return Singleton<BattleLogic>.Instance.GetUnitDamage_Take(UID);
    }

    public HeroAttribute GetAttributeObj()
    {
        // Gives Lua a fresh HeroAttribute instance, the type that AddOtherPlayer takes as its last
        // argument.
        return new HeroAttribute();
    }

    public int GetBattleBoxRandom(int min, int max)
    {
        // min and max are forwarded unchanged. Whether max is inclusive is decided inside
        // BattleLogic.
        return Singleton<BattleLogic>.Instance.GetBoxRandom(min, max);
    }

    public int GetBattleThiefRandom(int min, int max)
    {
        return Singleton<BattleLogic>.Instance.GetThiefRandom(min, max);
    }

    public int GetBattleStealRandom(int min, int max)
    {
        return Singleton<BattleLogic>.Instance.GetStealRandom(min, max);
    }

    public void SetBattleAi()
    {
        // The loop re-reads Count on each pass. It turns AI off for every unit whose faction is
        // not Faction_hero, and hero units keep whatever AI state they already had.
        for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count; ++i)
        {
            if (Singleton<BattleLogic>.Instance.battleUnitList[i].GetFactionType() != EFactionType.Faction_hero)
            {
                Singleton<BattleLogic>.Instance.battleUnitList[i].SetAiState(false);
            }
        }
    }

	public void SetBattleControlModel(int model)
	{
		Singleton<BattleLogic>.Instance.SetBattleControlMode((EBattleControl)model);
	}

	public int GetBattleControlModel()
	{
		return (int)Singleton<BattleLogic>.Instance.BattleControlMode;
	}

    public void StartBattle()
    {
        Singleton<BattleLogic>.Instance.StartBattle();
    }

    public string GetBattleUnitState()
    {
        // "......" is returned when no battle is running. Inside a battle the text starts empty,
        // so it stays empty if none of the first 11 units is alive.
        string info = "......";
        // Each call switches DebugManager's debug flag on as a side effect, even outside a battle.
        // This method never switches it off.
        DebugManager.GetInstace().isDebug = true;
        if (Singleton<BattleLogic>.Instance.isInBattle)
        {
            info = string.Empty;
            // At most the first 11 list entries are examined. Dead units are skipped but still use
            // up one of the 11 slots.
            for (int i = 0; i < Singleton<BattleLogic>.Instance.battleUnitList.Count && i < 11; ++i)
            {
                Unit unit = Singleton<BattleLogic>.Instance.battleUnitList[i];
                if (!unit.isDeath())
                {
                    // The square-bracket codes are NGUI colour markup: [ff0000] colours the uid
                    // and name red, [00ff00] marks buff text green, and [-] restores the previous
                    // colour.
                    info = info + "uid=[ff0000]" + unit.UID;
                    info = info + " " + unit.m_HeroConfig.Name;
                    info += " [-]等级=" + unit.Level;
                    info = info + " 生命=" + unit.HP + "/" + unit.MaxHP;
                    info = info + " 攻击=" + unit.Attack;
                    info = info + " 防御=" + unit.Defense;
                    info = info + " 暴击=" + unit.Crit;
                    info = info + " 穿透=" + unit.DamagePlus;
                    info = info + " 减免=" + unit.DamageMinus;
                    info = info + " 闪避=" + unit.Miss;
                    info = info + " 命中=" + unit.Hit;
                    info = info + " 吸血=" + unit.StealHp;
                    info = info + " 暴击伤害=" + unit.CritRate;
                    info = info + " 输出=" + unit.Damage_Output;
                    // Each active buff adds its numeric ID and its configured name after a single
                    // BUFF header.
                    if (unit.buffManager.buffList.Count > 0)
                    {
                        info = info + " [00ff00]BUFF:[-]";
                        for (int k = 0; k < unit.buffManager.buffList.Count; ++k)
                        {
                            info = info + " id=" + unit.buffManager.buffList[k].BuffID;
                            info = info + " [00ff00]" + unit.buffManager.buffList[k].buffConfig.Name + "[-]";
                        }
                    }
                    // One line per live unit, so Lua receives a newline-separated table of stats.
                    info = info + "\n";
                }
            }
        }
        return info;
    }
    //修改单位属性
    public void ChangeBattleUnitAtt(int UID, int attid, int Value)
    {
        // Outside a battle the call only logs an error, and no unit is touched.
        if (Singleton<BattleLogic>.Instance.isInBattle)
        {
            Unit unit = Singleton<BattleLogic>.Instance.GetBattleUnit(UID);
            if (unit == null)
            {
                Debug.LogError("没找到单位");
                return;
            }

            // attid 1 raises BaseMaxHP and then sets HP from MaxHP. For example, BaseMaxHP 1000
            // with Value 500 becomes 1500 before HP is refilled. IDs 2 to 11 and 20 add to Base
            // stats, and 12 to 19 add to the class-specific ExAttack values. Any other attid
            // changes nothing, yet the success message below is still logged.
            if (attid == 1)
            {
                unit.BaseMaxHP = unit.BaseMaxHP + Value;
                unit.HP = unit.MaxHP;
            }
            else if (attid == 2)
            {
                unit.BaseAttack = unit.BaseAttack + Value;
            }
            else if (attid == 3)
            {
                unit.BaseDefense = unit.BaseDefense + Value;
            }
            else if (attid == 4)
            {
                unit.BaseHit = unit.BaseHit + Value;
            }
            else if (attid == 5)
            {
                unit.BaseMiss = unit.BaseMiss + Value;
            }
            else if (attid == 6)
            {
                unit.BaseCrit = unit.BaseCrit + Value;
            }
            else if (attid == 7)
            {
                unit.BaseCritResis = unit.BaseCritResis + Value;
            }
            else if (attid == 9)
            {
                unit.BaseDamageMinus = unit.BaseDamageMinus + Value;
            }
            else if (attid == 8)
            {
                unit.BaseDamagePlus = unit.BaseDamagePlus + Value;
            }
            else if (attid == 10)
            {
                unit.BaseMoveSpeed = unit.BaseMoveSpeed + Value;
            }
            else if (attid == 11)
            {
                unit.BaseCritRate = unit.BaseCritRate + Value;
            }
            else if (attid == 20)
            {
                unit.BaseStealHp = unit.BaseStealHp + Value;
            }
            else if (attid == 12)
            {
                unit.ExAttackThief = unit.ExAttackThief + Value;
            }
            else if (attid == 13)
            {
                unit.ExAttackGunner= unit.ExAttackGunner + Value;
            }
            else if (attid == 14)
            {
                unit.ExAttackMachine = unit.ExAttackMachine + Value;
            }
            else if (attid == 15)
            {
                unit.ExAttackNinja = unit.ExAttackNinja + Value;
            }
            else if (attid == 16)
            {
                unit.ExAttackMuscle = unit.ExAttackMuscle + Value;
            }
            else if (attid == 17)
            {
                unit.ExAttackActor = unit.ExAttackActor + Value;
            }
            else if (attid == 18)
            {
                unit.ExAttackPharmacist = unit.ExAttackPharmacist + Value;
            }
            else if (attid == 19)
            {
                unit.ExAttackFighter = unit.ExAttackFighter + Value;
            }

            // Success is logged through LogError like the failure cases, so all three messages
            // show up at the same log level.
            Debug.LogError("修改成功");
        }
        else
        {
            Debug.LogError("非战斗内");
        }
    }

    public void SetBattleUnitAiState(bool state)
    {
        Singleton<BattleLogic>.Instance.SetUnitListAi(state);
    }
    public void SetBattleUnitDecHp(int UID, int dechp)
    {
        Singleton<BattleLogic>.Instance.SetUnitDecHp(UID, dechp);
    }

    public int GetProfessionPlayResult()
    {
        return Singleton<BattleLogic>.Instance.GetProfessionPlayResult();
    }
    public void AddBattleUnitBuff(int id, int buffid)
    {
        if (Singleton<BattleLogic>.Instance.isInBattle)
        {
            Unit unit = Singleton<BattleLogic>.Instance.GetBattleUnit(id);
            if (unit == null)
            {
                Debug.LogError("没找到单位");
                return;
            }

            // A positive buffid adds that buff with a null source argument. Zero or any negative
            // value removes all of the unit's buffs instead.
            if (buffid > 0)
                unit.buffManager.AddBuff(buffid, null);
            else
                unit.buffManager.RemoveAllBuff();
        }
        else
        {
            Debug.LogError("非战斗内");
        }
    }

    public void SetBattleTestData(bool flag)
    {
        // The static flag is set whether the argument is true or false.
        BattleLogic.BBattleTestData = flag;

        // When the flag is turned on, every row of the model table gets the same model name.
        // Passing false afterwards clears the flag but leaves the rows as they were changed.
        if (flag)
        {
            ModelBaseConfigTable tab = Singleton<DataManager>.Instance.GetModelBaseDataTab();
            for (int i = 0; i < tab.Data.Count; ++i)
            {
                tab.Data[i].Model = "qs004_modelpkg";
            }
        }
    }
    //获取战斗 波数
    public int GetMonsterTotalRound() 
    {
        return Singleton<BattleLogic>.Instance.GetMonsterTotalRound();
    }
    //跳过指引
    public void SkillGuidBack()
    {
        Singleton<BattleLogic>.Instance.SkillGuidBack();
    }

	public void SkipGuidToStage2()
    {
	}

    public void SetBattleTestDataFile(string info)
    {
        // Null or empty input selects a "Documents" folder under Application.dataPath. The tip
        // that follows shows Lua whichever path ended up in use.
        if (string.IsNullOrEmpty(info))
        {
            Singleton<BattleTestFightDataManager>.Instance.resDataFileName = Application.dataPath + "/Documents/";
        }
        else
        {
            Singleton<BattleTestFightDataManager>.Instance.resDataFileName = info;
        }
        Singleton<GameToLuaInterface>.Instance.ShowMessageBoxTip("保存在 " + Singleton<BattleTestFightDataManager>.Instance.resDataFileName);
    }

    public void LeaveBossSkill()
    {
        Singleton<BattleLogic>.Instance.LeaveBossKill();
    }

    public long GetUnitDecHpNum(int Uid)
    {
        return Singleton<BattleLogic>.Instance.GetUnitDecHpNum(Uid);
    }

    public int GetBattleUnitScreenPositionxy(int index,bool bx)
    {
        // The index is used as a unit ID for GetBattleUnit. An unknown unit returns 0, which is
        // also the valid result for a unit at the screen centre.
        Unit unit = Singleton<BattleLogic>.Instance.GetBattleUnit(index);
        if (unit == null)
            return 0;
        Camera _camera = GlobalScripts.Instance.mGameCamera.GetCamera ();
        Vector3 point1 = _camera.WorldToViewportPoint(unit.Position);
        // Uses the same centred mapping as WorldObjPositionToScreenObjPosition, truncated toward
        // zero by the int cast. With height 720, viewport y 0.25 gives 180 - 360 = -180, and bx
        // chooses which axis is returned.
        if (bx)
        {
            return (int)(point1.x * GlobalScripts.ScreenWidth - GlobalScripts.ScreenWidth / 2);
        }
        return (int)(point1.y * GlobalScripts.ScreenHeight - GlobalScripts.ScreenHeight / 2);
    }

    public void PauseAllSound()
    {
        AudioTools.audiotools.PauseAllSound();
    }

    public void ResumeAllSound()
    {
        // Resuming is done by AudioTools' PlayerAllSound.
        AudioTools.audiotools.PlayerAllSound();
    }

    public void AudioSetting(bool music, bool sound)
    {
        AudioTools.audiotools.AudioSetting(music, sound);
    }

    public void StopAllSound()
    {
        AudioTools.audiotools.StopAllSound();
    }

    public int PlaySound(string name)
    {
        // Plays with 1f for both numeric arguments. The returned int is the handle StopSound
        // expects.
        return AudioTools.PlaySound(name, 1f, 1f);
    }

    public void StopSound(int id)
    {
        AudioTools.StopSound(id);
    }

    public void StopSoundByName(string name)
    {
        AudioTools.StopSoundByName(name);
    }
    //分辨率
    public int GetScreenHeight()
    {
        // CeilToInt rounds up, so a stored height of 719.2 is reported as 720.
        return Mathf.CeilToInt(GlobalScripts.ScreenHeight);
    }

    public int GetScreenWidth()
    {
        return Mathf.CeilToInt(GlobalScripts.ScreenWidth);
    }

    public int GetPlatformType()
    {
        // The local is overwritten before use, so 1 is returned on every platform.
        int piatform = 0;
        piatform = 1;
        return piatform;
    }
    //机型信息
    public string GetClientPerformance()
    {
        // Builds a multi-line report. Each line is a label, a full-width colon and a value from
        // the performance or hardware helpers, closed with "\n".
        string info = string.Empty;
        info += "评分：" +  Performance.defaultPerformance.getRank()+"\n";
        info += "Info：" +  Performance.defaultPerformance.getRankInString() + "\n";
        info += "Cpu name：" +  HWInfo.getCpuName() + "\n";
        info += "Gpu name：" +  SystemInfo.graphicsDeviceName + "\n";
        info += "CpuCurFre：" +  HWInfo.getCpuCurFre() + "\n";
        info += "CpuCoreNumber：" +  HWInfo.getCpuCoreNumber() + "\n";
        info += "CpuMaxFre：" +  HWInfo.getCpuMaxFre() + "\n";
        info += "RomTotleMemSize：" +  HWInfo.getRomTotleMemSize() + "\n";
        info += "RomAvaliableMemSize：" +  HWInfo.getRoamAvaliableMemSize() + "\n";

        return info;
    }

    public void AddRedPoint(GameObject parentobj, string pointstr)
    {
        // The prefab is instantiated only inside the load callback, which captures parentobj and
        // pointstr. The copy is parented, its scale is reset to 1, and it is placed at half the
        // parent widget's width minus 17 and half its height minus 15. A 100 by 60 widget gives
        // (33, 15).
        Singleton<ResourceManager>.Instance.CreateResource(pointstr, (id,param) =>
            {
                UnityEngine.Object obj = Singleton<ResourceManager>.Instance.GetResource(pointstr);
                GameObject rec = UnityEngine.Object.Instantiate(obj) as GameObject;
                rec.transform.parent = parentobj.transform;
                rec.transform.localScale = new Vector3(1, 1, 1);
                Rect rect = new Rect(0, 0, 0, 0);
                GlobalFunction.GetWidgetInfo(parentobj, ref rect, false);
                rec.transform.localPosition = new Vector3((rect.xMax - rect.xMin)*0.5f - 17, (rect.yMax - rect.yMin)*0.5f - 15, 0);
                rec.SetActive(true);
            }, null, null);
    }
    //公会战
    public void SetToPK(int x, int y, int z)
    {
        // The guild methods from here to GetGuildCurrentState fetch the guild scene by step
        // without checking CurScene. A null result from GetLogicScene would make the next call
        // throw NullReferenceException.
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.SetToPK(x, y, z);
    }

    public void SetGuildIdAndName(int id, string name)
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.SetGuildIdAndName(id, name);
    }

    public void GuildUpdateOtherPlayer(int uid, int status, string guildName, int guildId)
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.UpdateOtherPlayer(uid, status, guildName, guildId);
    }

    public void GuildPlayBatteryAnimation()
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.PlayBatteryAnimation();
    }

    public void UpdateMachineHP(int flag, int team_id, int hp, int maxHP)
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.UpdateMacineHp(flag, team_id, hp, maxHP);
    }

    public void InitMachineHp(int flag, int team_id, int hp, int maxHp)
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.InitMachineHp(flag, team_id, hp, maxHp);
    }

    public void GuildEnterFight()
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.SetToBattleRegion();
    }

    public void SetToSafeRegion(int uid)
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.SetToSafeRegion(uid);
    }

    public void StartHandle(int curMachineType)
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.Handle(curMachineType);
    }
    public void EndHandle()
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        logicscene.HandleOk();
    }

    public int GetGuildMyHeroLifeState()
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        return logicscene.GetMyHeroLifeState();
    }

    public int GetGuildCurrentState()
    {
        LogicGuildScene logicscene = (LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild);
        return logicscene.GetGuildCurrentState();
    }

    public void SetOpenSceneMapID(int id)
    {
        // A static map ID on LogicOpenScene, settable before that scene is current.
        LogicOpenScene.mapid = id;
    }
	public void AddMine(string model, string name, int mineID, int posid, int type)
	{
		// Mines exist only in open and rank battle scenes. Elsewhere the call is ignored.
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).AddMine(model, name, mineID, posid, type);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).AddMine(model, name, mineID, posid, type);
		}
	}

	public void RemoveMine(int mineid, int posid)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).RemoveMine(mineid, posid);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).RemoveMine(mineid, posid);
		}
	}

	public void AddMonster(int monsterid, int UID, int status)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).AddMonster(monsterid, UID, status);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).AddMonster(monsterid, UID, status);
		}
	}

	public void GotoSafe()
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).GotoSafe();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).GotoSafe();
		}
	}

	public void UpdateMonster(int monsterid, int posid, int status)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).UpdateMonster(monsterid, posid, status);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).UpdateMonster(monsterid, posid, status);
		}
	}

    public void UpdateOtherPlayer(int UID, int status, int targetUID)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
            ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).UpdateOtherPlayer(UID, status, targetUID);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).UpdateOtherPlayer(UID, status, targetUID);
		}
	}

	public void ForceSetPosition(int UID, int x, int y, int z)
	{
		// Unlike ForceSetMyPosition below, this also covers the guild scene.
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ForceSetPosition(UID, x, y, z);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
		{
			((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).ForceSetPosition(UID, x, y, z);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ForceSetPosition(UID, x, y, z);
		}
	}
	public void ForceSetMyPosition(int x, int y, int z)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ForceSetMyPosition(x, y, z);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ForceSetMyPosition(x, y, z);
		}
	}

	public void OpenScenePKMonster()
	{
		// The guild scene uses ChangePK, while open and rank battle scenes use ChangePKMonster.
		// OpenScenePKMonsterBack mirrors this with PKBack and PKMonsterBack.
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ChangePKMonster();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
		{
			((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).ChangePK();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ChangePKMonster();
		}
	}

	public void OpenScenePKMonsterBack()
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).PKMonsterBack();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
		{
			((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).PKBack();
        }
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).PKMonsterBack();
		}
	}

	public Vector3 OpenScene_GetMyPosition()
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			return ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).GetMyHeroPosition();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			return ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).GetMyHeroPosition();
		}
		// Vector3.zero is returned outside open and rank battle scenes, and it cannot be told
		// apart from a hero that really stands at the origin.
		return Vector3.zero;
	}

	public void OpenScene_ShowHpEffect()
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ShowHpEffect();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ShowHpEffect();
		}
	}

	public string OpenScene_GetUnitName(int id)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			return ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).GetUnitName(id);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicGuildScene)
		{
			return ((LogicGuildScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Guild)).GetUnitName(id);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			return ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).GetUnitName(id);
		}
		// An empty name is returned for any scene other than open, guild or rank battle.
		return string.Empty;
	}

	public void OpenScene_ReleaseOthers()
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).ReleaseOthers();
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).ReleaseOthers();
		}
	}

	public void SetMyNameRed(bool _b)
	{
		if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).SetMyNameRed(_b);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).SetMyNameRed(_b);
		}
	}

	public void SetRankBattleMapID(int id)
	{
		// Static like LogicOpenScene.mapid, so it can be set before the rank battle scene is
		// current.
		LogicRankBattleScene.mapid = id;
	}

	public void ToSdkEvent(int type, string data)
	{
		CyritecInterface.GetInstance().ToSdkEvent(type, data);
	}

	public void SetLocalPush(int type, bool state)
	{
		LocalPushManager.GetInstance().SetLocalPush(type, state);
	}

	public string GetSdkverseion()
	{
		// These getters return fields cached on the SDK interface singleton. Their values are
		// whatever that layer stored, and nothing here refreshes them.
		return CyritecInterface.GetInstance().sdkverseion;
	}

	public string GetOperators()
	{
		return CyritecInterface.GetInstance().Operators;
	}

	public string GetModelinfo()
	{
		return CyritecInterface.GetInstance().modelinfo;
	}

	public string GetWifimac()
	{
		return CyritecInterface.GetInstance().wifimac;
	}

	public string Getl3gmac()
	{
		return CyritecInterface.GetInstance().l3gmac;
	}

	public string GetNetstate()
	{
		return CyritecInterface.GetInstance().netstate;
	}

	public string GetChannelID()
	{
		return CyritecInterface.GetInstance().ChannelID;
	}

	public string GetSDKUID()
	{
		return CyritecInterface.GetInstance().uid;
	}

	public string GetAdjustID()
	{
		return CyritecInterface.GetInstance().adjustID;
	}

	public string GetGoogleAdvertisingID()
	{
		return CyritecInterface.GetInstance().googleAdvertisingID;
	}

	public string GetIP()
	{
		// Network.player.ipAddress is Unity's legacy networking API. GetClientIP further down
		// returns the same value.
		return Network.player.ipAddress;
    }

	public string GetDeviceUniqueIdentifier()
	{
		return SystemInfo.deviceUniqueIdentifier;
	}

	public string GetDeviceName()
	{
		string modelName = CyritecInterface.GetInstance().GetModelName();
		// A model name longer than one character wins. An empty or single-character result falls
		// back to SystemInfo.deviceName.
		if (modelName.Length > 1)
		{
			return modelName;
		}
		return SystemInfo.deviceName;
	}

	public string GetRecruitFriendsInfo()
	{
		return CyritecInterface.GetInstance().RecruitFriendsInfo;
	}

	public int GetCurrentLogic()
	{
		// The current logic step as an int, in the same numbering that RequestChangeLogic accepts.
		return (int)Singleton<GameManager>.Instance.GetCurrntStep();
	}

	public void InitGameSetting()
	{
        GlobalFunction.InitSetting();
	}

	public void SayPaoPao(int UID, string info)
	{
		// The speaker is looked up in city, open and rank battle scenes only. In the guild scene,
		// or when the UID is unknown, sayunit stays null and no bubble is created.
		Unit sayunit = null;
		if (Singleton<GameManager>.Instance.CurScene is LogicCityScene)
		{
			sayunit = ((LogicCityScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_City)).GetUnit(UID);
		}
		else if (Singleton<GameManager>.Instance.CurScene is LogicOpenScene)
		{
			sayunit = ((LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_Open)).GetUnit(UID);
		}
        else if (Singleton<GameManager>.Instance.CurScene is LogicRankBattleScene)
		{
			sayunit = ((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene(eLogicStep.Logic_RankBattle)).GetUnit(UID);
		}

		if (sayunit != null)
		{
			// Runs once the resource and its dependencies are loaded. If the prefab cannot be
			// obtained as a GameObject, the bubble is skipped without logging.
			Singleton<DependResourceManager>.Instance.CreateResource("SayPaopao_uipkg", () =>
			{
				GameObject target = Singleton<ResourceManager>.Instance.GetResource("SayPaopao_uipkg") as GameObject;
				if (null != target)
				{
					GameObject targetobj = GameObject.Instantiate(target) as GameObject;
					WorldToScreenPosition targetscript = targetobj.GetComponent<WorldToScreenPosition>();
					if (targetscript != null)
					{
						// The bubble follows the speaker's head point through
						// WorldToScreenPosition when the prefab carries that component.
						targetscript.parentTrans = sayunit.VHeadPoint;
					}
					// The copy is shrunk to one hundredth of its prefab scale.
					targetobj.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);

					ELabel label = targetobj.transform.FindChild("contentbg/content").gameObject.GetComponent<ELabel>();
					UISprite bg = (targetobj.transform.FindChild("contentbg").GetComponent("UISprite") as UISprite);
					Transform label2tran = targetobj.transform.FindChild("contentbg/content");
					// Width and ownership are set before the text, and offsety is read only after
					// estring is assigned. For a background of height 150 and offsety 20, the
					// background becomes 150 - 20 - 45 = 85 and the content moves to y = 80 - 20 -
					// 35 = 25.
					label.wight = 200;
					label.isme = false;
					label.estring = info;
					bg.height = bg.height - label.offsety - 45;
					label2tran.localPosition = new Vector3(18, 80 - label.offsety - 35, 0);
					// The bubble is destroyed one second after creation.
					UnityEngine.Object.Destroy(targetobj, 1); 
				}
			}
			);
		}
	}
	//检查平板出现屏幕是不是比例
	public bool BPadScreen()
	{
		// The comparison is exact, so only a scale value of exactly 0.75 returns true.
		if (GlobalScripts.GetScreenScale() == 0.75f)
		{
			return true;
		}
		return false;
	}

	public void CloseSocket()
	{
		Singleton<ClientSession>.Instance.Close();
	}

    public void ShowScreenEffect(string str,float time,LuaFramework.LuaBehaviour mono)//特效
    {
        // Without a LuaBehaviour nothing happens. The effect is created only if the fixed
        // screen-effect object exists under the main camera.
        if (mono == null)
            return;
        GameObject obj = GameObject.Find("CameraRoot/MainCamera/screenEffect");
        if (obj != null)
        {
            Singleton<ResourceManager>.Instance.CreateResource(str, (id, oo) =>
                {
                    // Inside the load callback the effect is instantiated, parented, its transform
                    // is reset by InitializeTransform, and it is scheduled for destruction after
                    // time seconds. Its resource name is then registered with the LuaBehaviour
                    // through AddResource.
                    GameObject root = UnityEngine.Object.Instantiate(Singleton<ResourceManager>.Instance.GetResource(str)) as GameObject;
                    root.transform.parent = obj.transform;
                    BattleFuncion.InitializeTransform(root.transform);
                    UnityEngine.Object.Destroy(root, time);
                    mono.AddResource(str);
                }, null, null
            );
        }
    }

	public void OpenURL(string info)
	{
		Application.OpenURL(info);
	}

	public int GetGameVersion()
	{
		return SvnVersion.SvnVersionID;
	}

	public string GetClientIP()
	{
		return Network.player.ipAddress;
	}

	public void SendErrorMsg(string _url, string _key, string _msg)
	{
		HttpHelpMono.GetInstance().SendPostMsg(_url, _key, _msg);
	}
	public void ClientUpdate()
	{
		// Application.Quit ends the player. In the Unity editor it is ignored.
		Application.Quit();
	}
	public void GonoUpdateRes()
	{
		Singleton<UpdateManager>.Instance.CheckClientAndRes();
	}

	public bool LuaStringContents(string a, string b)
	{
		// string.Contains is ordinal and case-sensitive. A null b throws ArgumentNullException,
		// and a null a throws NullReferenceException.
		return a.Contains(b);
	}

	public LuaInterface.LuaTable GetDataTimeInfo(int tiem)
	{
		// The int array from ServerTimeManager is copied into a fresh Lua table at keys 1 to n,
		// one key above each array index.
		int[] arryint = Singleton<ServerTimeManager>.Instance.GetDataTimeInfo(tiem);
		LuaFramework.LuaManager luaManager = AppFacade.Instance.GetManager<LuaFramework.LuaManager>("LuaScriptMgr");
		LuaInterface.LuaTable st = (LuaInterface.LuaTable)luaManager.DoString("return {}")[0];
		for (int i = 0; i < arryint.Length; i++)
		{
			st[i + 1] = arryint[i];
		}
		return st;
	}

    public string FinalIPAddress(string hostOrName)
    {
        // The session conversion runs twice, once for the log and once for the returned value.
        Debug.Log(Singleton<ClientSession>.Instance.FinalIPAddress(hostOrName));
        return Singleton<ClientSession>.Instance.FinalIPAddress(hostOrName);
    }

	public string StringTrim(string info)
	{
		// Null and empty both give an empty string. Otherwise leading and trailing whitespace is
		// removed.
		if (!string.IsNullOrEmpty(info))
		{
			return info.Trim();
		}
		return string.Empty;
	}

	public string StringSub(string str, int star, int length)
	{
        // If the requested range runs to or past the end, the rest from star is returned: "abcdef"
        // with 2 and 10 gives "cdef". Otherwise the exact slice is returned: "abcdef" with 1 and 3
        // gives "bcd". A star beyond the length throws ArgumentOutOfRangeException.
        if (str.Length <= star + length)
            return str.Substring(star);
        str = str.Substring(star, length);
		return str;
	}

	public string GetStringMD5(string info)
	{
		if (string.IsNullOrEmpty(info))
		{
			return string.Empty;
		}
		// The text is hashed as UTF-8 bytes, so non-ASCII input hashes differently than it would
		// under another encoding.
		byte[] myStringBytes = System.Text.Encoding.UTF8.GetBytes(info);
		System.Security.Cryptography.MD5 md5CSP = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] md5Data = md5CSP.ComputeHash(myStringBytes);
		string reStr = string.Empty;
		foreach (var b in md5Data)
		{
			// Each byte is split into its high and low nibble, and each nibble becomes one hex
			// digit, so leading zeros are kept: 0x0A gives "0" + "a" = "0a". The 16-byte digest
			// therefore always yields 32 lowercase hex characters.
			string str1 = Convert.ToString(b >> 4, 16);
			string str2 = Convert.ToString(b & 0xf, 16);
			reStr += str1 + str2;
		}
		return reStr;
	}

	public string GetStringEncodeUTF8(string info)
	{
		// EscapeUriString leaves reserved characters such as / ? : & unescaped. "a b/c" becomes
		// "a%20b/c" here, while EscapeDataString below gives "a%20b%2Fc".
		return System.Uri.EscapeUriString(info);
    }

    public string EscapeDataString(string info)
    {
        return Uri.EscapeDataString(info);
    }

    public string UnescapeDataString(string info)
    {
        // Reverses percent-encoding, such as "a%20b" back to "a b".
        return Uri.UnescapeDataString(info);
    }

	public void ShowFrontCamera()
	{
        GlobalScripts.Instance.mGameCamera.ShowFrontCamera ();
	}

	public void HideFrontCamera()
	{
        GlobalScripts.Instance.mGameCamera.HideFrontCamera ();
	}

	public void RegisterOnceLocalPush(int id, string title, string content, long OfflineTime)
 	{
		LocalPushManager.GetInstance().RegisterOnceLocalPush(id, title, content, OfflineTime, -1); 
	}

	public void CancelLocalPushById(int id)
	{
		LocalPushManager.GetInstance().CancelLocalPushById(id);
	}

    public void RegisterRepeatLocalPush(int id, string title, string content, int hour, int minute, int week,long interval)
	{
		LocalPushManager.GetInstance().RegisterRepeatLocalPush(id, title, content, hour, minute, week, interval); 
    }

    public string NumberToThousand(int str)
    {
        // "N0" uses the current culture's group separator and no decimals. Under en-US, 1234567
        // becomes "1,234,567".
        return str.ToString("N0");
    }

    public string ByteToString(LuaInterface.LuaByteBuffer bbuffer)
    {
        byte[] send_bytes = bbuffer.buffer;
        string msg = string.Empty;
        // Joins the decimal byte values with '+', so [1, 2, 255] becomes "1+2+255" and an empty
        // buffer becomes an empty string. StringToByte reverses this.
        for (int i = 0; i < send_bytes.Length; i++)
        {
            if (i==0)
                msg+= System.Convert.ToString(send_bytes[i]);
            else
                msg +="+"+ System.Convert.ToString(send_bytes[i]);
        }
        return msg;
    }

    public LuaInterface.LuaByteBuffer StringToByte(string str)
    {
        // "1+2+255" splits back to [1, 2, 255]. The byte cast wraps values over 255, so "300"
        // becomes 44. An empty string splits into one empty element, and int.Parse throws
        // FormatException for it, so an empty result of ByteToString does not round-trip.
        string[] strarry = str.Split('+');
        byte[] arrybyte = new byte[strarry.Length];
        for (int i = 0; i < strarry.Length;i++ )
        {
            arrybyte[i] = (byte)int.Parse(strarry[i]);
        }

        return new LuaInterface.LuaByteBuffer(arrybyte);
    }

    public void GooglePaySendPostMsg(string _url, string _data)
    {
        HttpHelpMono.GetInstance().GooglePaySendPostMsg(_url, _data);
    }

}
