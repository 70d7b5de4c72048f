/// <summary>
/// Exposes LuaToGameInterface, a Singleton&lt;LuaToGameInterface&gt; subclass, to Lua. Register
/// maps each Lua name to a static callback. Every callback except New and __tostring checks the
/// exact argument count, takes the instance from slot 1, converts the remaining slots to C# types,
/// calls the same-named method and pushes at most one result. Lua must therefore call these with
/// colon syntax on an instance. Lua numbers arrive as doubles and are cast to int, float or long,
/// which drops any fraction toward zero. Exceptions go back to Lua as errors.
/// </summary>
public class LuaToGameInterfaceWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Singleton<LuaToGameInterface> is registered as the parent, so lookups for members not
		// listed here fall back to the base registration.
		L.BeginClass(typeof(LuaToGameInterface), typeof(Singleton<LuaToGameInterface>), null);
		// Lua looks up these names as keys, so they must match exactly. Several keep unusual
		// spellings, such as GetClinetDay, SetPlayerTitile and GetSdkverseion, and scripts must
		// use them as written.
		L.RegFunction("SendMessage", new LuaInterface.LuaCSFunction(SendMessage));
		L.RegFunction("ToAdjustEvent", new LuaInterface.LuaCSFunction(ToAdjustEvent));
		L.RegFunction("SetMessageEncryptkey", new LuaInterface.LuaCSFunction(SetMessageEncryptkey));
		L.RegFunction("SetNewConnect", new LuaInterface.LuaCSFunction(SetNewConnect));
		L.RegFunction("SetClientSessionState", new LuaInterface.LuaCSFunction(SetClientSessionState));
		L.RegFunction("BHavePairMsg", new LuaInterface.LuaCSFunction(BHavePairMsg));
		L.RegFunction("GetPairMsgReSendTimes", new LuaInterface.LuaCSFunction(GetPairMsgReSendTimes));
		L.RegFunction("ReSendPair", new LuaInterface.LuaCSFunction(ReSendPair));
		L.RegFunction("ShowAiState", new LuaInterface.LuaCSFunction(ShowAiState));
		L.RegFunction("GetServerVersion", new LuaInterface.LuaCSFunction(GetServerVersion));
		L.RegFunction("CheckUpdateResource", new LuaInterface.LuaCSFunction(CheckUpdateResource));
		L.RegFunction("RequestChangeLogic", new LuaInterface.LuaCSFunction(RequestChangeLogic));
		L.RegFunction("PlayFactionSkill", new LuaInterface.LuaCSFunction(PlayFactionSkill));
		L.RegFunction("WorldObjPositionToScreenObjPosition", new LuaInterface.LuaCSFunction(WorldObjPositionToScreenObjPosition));
		L.RegFunction("GetHeroSkillFillAmount", new LuaInterface.LuaCSFunction(GetHeroSkillFillAmount));
		L.RegFunction("GetHeroSkillCD", new LuaInterface.LuaCSFunction(GetHeroSkillCD));
		L.RegFunction("UseControlSkill", new LuaInterface.LuaCSFunction(UseControlSkill));
		L.RegFunction("SetControlHero", new LuaInterface.LuaCSFunction(SetControlHero));
		L.RegFunction("SetPlayerPrefs", new LuaInterface.LuaCSFunction(SetPlayerPrefs));
		L.RegFunction("GetStringLen", new LuaInterface.LuaCSFunction(GetStringLen));
		L.RegFunction("GetPlayerPrefs", new LuaInterface.LuaCSFunction(GetPlayerPrefs));
		L.RegFunction("PlayerPrefsDeleteAll", new LuaInterface.LuaCSFunction(PlayerPrefsDeleteAll));
		L.RegFunction("GetPlayerPrefsInt", new LuaInterface.LuaCSFunction(GetPlayerPrefsInt));
		L.RegFunction("ConnectServer", new LuaInterface.LuaCSFunction(ConnectServer));
		L.RegFunction("CheckDataUpdate", new LuaInterface.LuaCSFunction(CheckDataUpdate));
		L.RegFunction("SetUITextureShader", new LuaInterface.LuaCSFunction(SetUITextureShader));
		L.RegFunction("AddListIntItem", new LuaInterface.LuaCSFunction(AddListIntItem));
		L.RegFunction("IntListToLuaTabel", new LuaInterface.LuaCSFunction(IntListToLuaTabel));
		L.RegFunction("StringListToLuaTabel", new LuaInterface.LuaCSFunction(StringListToLuaTabel));
		L.RegFunction("MathAnd", new LuaInterface.LuaCSFunction(MathAnd));
		L.RegFunction("MathXOR", new LuaInterface.LuaCSFunction(MathXOR));
		L.RegFunction("MathOR", new LuaInterface.LuaCSFunction(MathOR));
		L.RegFunction("GetHeroShow", new LuaInterface.LuaCSFunction(GetHeroShow));
		L.RegFunction("SetStartGameCamera", new LuaInterface.LuaCSFunction(SetStartGameCamera));
		L.RegFunction("HeroShowBack", new LuaInterface.LuaCSFunction(HeroShowBack));
		L.RegFunction("WorldMapShowBack", new LuaInterface.LuaCSFunction(WorldMapShowBack));
		L.RegFunction("HeroMainSceneShow", new LuaInterface.LuaCSFunction(HeroMainSceneShow));
		L.RegFunction("SetHeroPlayShowAni", new LuaInterface.LuaCSFunction(SetHeroPlayShowAni));
		L.RegFunction("OpenJingjichang", new LuaInterface.LuaCSFunction(OpenJingjichang));
		L.RegFunction("CloseJingjichang", new LuaInterface.LuaCSFunction(CloseJingjichang));
		L.RegFunction("SetJingjiChangHero", new LuaInterface.LuaCSFunction(SetJingjiChangHero));
		L.RegFunction("AddMysteryMerchant", new LuaInterface.LuaCSFunction(AddMysteryMerchant));
		L.RegFunction("SetBattleStageID", new LuaInterface.LuaCSFunction(SetBattleStageID));
		L.RegFunction("SetBattleSeed", new LuaInterface.LuaCSFunction(SetBattleSeed));
		L.RegFunction("AddMainShowHero", new LuaInterface.LuaCSFunction(AddMainShowHero));
		L.RegFunction("OpenWorldMap", new LuaInterface.LuaCSFunction(OpenWorldMap));
		L.RegFunction("SetTimeScale", new LuaInterface.LuaCSFunction(SetTimeScale));
		L.RegFunction("GetTimeScale", new LuaInterface.LuaCSFunction(GetTimeScale));
		L.RegFunction("SendGameEvent", new LuaInterface.LuaCSFunction(SendGameEvent));
		L.RegFunction("ShowWorldStage", new LuaInterface.LuaCSFunction(ShowWorldStage));
		L.RegFunction("LoadAllData", new LuaInterface.LuaCSFunction(LoadAllData));
		L.RegFunction("SetServerTime", new LuaInterface.LuaCSFunction(SetServerTime));
		L.RegFunction("GetServerZone", new LuaInterface.LuaCSFunction(GetServerZone));
		L.RegFunction("GetCurrentServerTime", new LuaInterface.LuaCSFunction(GetCurrentServerTime));
		L.RegFunction("GetWeekDay", new LuaInterface.LuaCSFunction(GetWeekDay));
		L.RegFunction("GetTodayLastTime", new LuaInterface.LuaCSFunction(GetTodayLastTime));
		L.RegFunction("GetTodayLastSecond", new LuaInterface.LuaCSFunction(GetTodayLastSecond));
		L.RegFunction("GetTodayTimeStamp", new LuaInterface.LuaCSFunction(GetTodayTimeStamp));
		L.RegFunction("GetCurrentMonth", new LuaInterface.LuaCSFunction(GetCurrentMonth));
		L.RegFunction("GetClinetDay", new LuaInterface.LuaCSFunction(GetClinetDay));
		L.RegFunction("SetBloomState", new LuaInterface.LuaCSFunction(SetBloomState));
		L.RegFunction("AddOtherPlayer", new LuaInterface.LuaCSFunction(AddOtherPlayer));
		L.RegFunction("OtherPlayerMove", new LuaInterface.LuaCSFunction(OtherPlayerMove));
		L.RegFunction("OtherPlayerLeave", new LuaInterface.LuaCSFunction(OtherPlayerLeave));
		L.RegFunction("GotoNpc", new LuaInterface.LuaCSFunction(GotoNpc));
		L.RegFunction("ChangeShowHero", new LuaInterface.LuaCSFunction(ChangeShowHero));
		L.RegFunction("GetCityOperationType", new LuaInterface.LuaCSFunction(GetCityOperationType));
		L.RegFunction("ChangeNpcName", new LuaInterface.LuaCSFunction(ChangeNpcName));
		L.RegFunction("CityOpenPata", new LuaInterface.LuaCSFunction(CityOpenPata));
		L.RegFunction("CityClosePata", new LuaInterface.LuaCSFunction(CityClosePata));
		L.RegFunction("CityStartPata", new LuaInterface.LuaCSFunction(CityStartPata));
		L.RegFunction("SetPlayerTitile", new LuaInterface.LuaCSFunction(SetPlayerTitile));
		L.RegFunction("GetBattleOperationType", new LuaInterface.LuaCSFunction(GetBattleOperationType));
		L.RegFunction("SetBattleOperationType", new LuaInterface.LuaCSFunction(SetBattleOperationType));
		L.RegFunction("SetCityOperationType", new LuaInterface.LuaCSFunction(SetCityOperationType));
		L.RegFunction("SetBattleModel", new LuaInterface.LuaCSFunction(SetBattleModel));
		L.RegFunction("GetUnitHpSliderValue", new LuaInterface.LuaCSFunction(GetUnitHpSliderValue));
		L.RegFunction("GetUnitDamage_Output", new LuaInterface.LuaCSFunction(GetUnitDamage_Output));
		L.RegFunction("GetUnitDamage_Take", new LuaInterface.LuaCSFunction(GetUnitDamage_Take));
		L.RegFunction("GetAttributeObj", new LuaInterface.LuaCSFunction(GetAttributeObj));
		L.RegFunction("GetBattleBoxRandom", new LuaInterface.LuaCSFunction(GetBattleBoxRandom));
		L.RegFunction("GetBattleThiefRandom", new LuaInterface.LuaCSFunction(GetBattleThiefRandom));
		L.RegFunction("GetBattleStealRandom", new LuaInterface.LuaCSFunction(GetBattleStealRandom));
		L.RegFunction("SetBattleAi", new LuaInterface.LuaCSFunction(SetBattleAi));
		L.RegFunction("SetBattleControlModel", new LuaInterface.LuaCSFunction(SetBattleControlModel));
		L.RegFunction("GetBattleControlModel", new LuaInterface.LuaCSFunction(GetBattleControlModel));
		L.RegFunction("StartBattle", new LuaInterface.LuaCSFunction(StartBattle));
		L.RegFunction("GetBattleUnitState", new LuaInterface.LuaCSFunction(GetBattleUnitState));
		L.RegFunction("ChangeBattleUnitAtt", new LuaInterface.LuaCSFunction(ChangeBattleUnitAtt));
		L.RegFunction("SetBattleUnitAiState", new LuaInterface.LuaCSFunction(SetBattleUnitAiState));
		L.RegFunction("SetBattleUnitDecHp", new LuaInterface.LuaCSFunction(SetBattleUnitDecHp));
		L.RegFunction("GetProfessionPlayResult", new LuaInterface.LuaCSFunction(GetProfessionPlayResult));
		L.RegFunction("AddBattleUnitBuff", new LuaInterface.LuaCSFunction(AddBattleUnitBuff));
		L.RegFunction("SetBattleTestData", new LuaInterface.LuaCSFunction(SetBattleTestData));
		L.RegFunction("GetMonsterTotalRound", new LuaInterface.LuaCSFunction(GetMonsterTotalRound));
		L.RegFunction("SkillGuidBack", new LuaInterface.LuaCSFunction(SkillGuidBack));
		L.RegFunction("SkipGuidToStage2", new LuaInterface.LuaCSFunction(SkipGuidToStage2));
		L.RegFunction("SetBattleTestDataFile", new LuaInterface.LuaCSFunction(SetBattleTestDataFile));
		L.RegFunction("LeaveBossSkill", new LuaInterface.LuaCSFunction(LeaveBossSkill));
		L.RegFunction("GetUnitDecHpNum", new LuaInterface.LuaCSFunction(GetUnitDecHpNum));
		L.RegFunction("GetBattleUnitScreenPositionxy", new LuaInterface.LuaCSFunction(GetBattleUnitScreenPositionxy));
		L.RegFunction("PauseAllSound", new LuaInterface.LuaCSFunction(PauseAllSound));
		L.RegFunction("ResumeAllSound", new LuaInterface.LuaCSFunction(ResumeAllSound));
		L.RegFunction("AudioSetting", new LuaInterface.LuaCSFunction(AudioSetting));
		L.RegFunction("StopAllSound", new LuaInterface.LuaCSFunction(StopAllSound));
		L.RegFunction("PlaySound", new LuaInterface.LuaCSFunction(PlaySound));
		L.RegFunction("StopSound", new LuaInterface.LuaCSFunction(StopSound));
		L.RegFunction("StopSoundByName", new LuaInterface.LuaCSFunction(StopSoundByName));
		L.RegFunction("GetScreenHeight", new LuaInterface.LuaCSFunction(GetScreenHeight));
		L.RegFunction("GetScreenWidth", new LuaInterface.LuaCSFunction(GetScreenWidth));
		L.RegFunction("GetPlatformType", new LuaInterface.LuaCSFunction(GetPlatformType));
		L.RegFunction("GetClientPerformance", new LuaInterface.LuaCSFunction(GetClientPerformance));
		L.RegFunction("AddRedPoint", new LuaInterface.LuaCSFunction(AddRedPoint));
		L.RegFunction("SetToPK", new LuaInterface.LuaCSFunction(SetToPK));
		L.RegFunction("SetGuildIdAndName", new LuaInterface.LuaCSFunction(SetGuildIdAndName));
		L.RegFunction("GuildUpdateOtherPlayer", new LuaInterface.LuaCSFunction(GuildUpdateOtherPlayer));
		L.RegFunction("GuildPlayBatteryAnimation", new LuaInterface.LuaCSFunction(GuildPlayBatteryAnimation));
		L.RegFunction("UpdateMachineHP", new LuaInterface.LuaCSFunction(UpdateMachineHP));
		L.RegFunction("InitMachineHp", new LuaInterface.LuaCSFunction(InitMachineHp));
		L.RegFunction("GuildEnterFight", new LuaInterface.LuaCSFunction(GuildEnterFight));
		L.RegFunction("SetToSafeRegion", new LuaInterface.LuaCSFunction(SetToSafeRegion));
		L.RegFunction("StartHandle", new LuaInterface.LuaCSFunction(StartHandle));
		L.RegFunction("EndHandle", new LuaInterface.LuaCSFunction(EndHandle));
		L.RegFunction("GetGuildMyHeroLifeState", new LuaInterface.LuaCSFunction(GetGuildMyHeroLifeState));
		L.RegFunction("GetGuildCurrentState", new LuaInterface.LuaCSFunction(GetGuildCurrentState));
		L.RegFunction("SetOpenSceneMapID", new LuaInterface.LuaCSFunction(SetOpenSceneMapID));
		L.RegFunction("AddMine", new LuaInterface.LuaCSFunction(AddMine));
		L.RegFunction("RemoveMine", new LuaInterface.LuaCSFunction(RemoveMine));
		L.RegFunction("AddMonster", new LuaInterface.LuaCSFunction(AddMonster));
		L.RegFunction("GotoSafe", new LuaInterface.LuaCSFunction(GotoSafe));
		L.RegFunction("UpdateMonster", new LuaInterface.LuaCSFunction(UpdateMonster));
		L.RegFunction("UpdateOtherPlayer", new LuaInterface.LuaCSFunction(UpdateOtherPlayer));
		L.RegFunction("ForceSetPosition", new LuaInterface.LuaCSFunction(ForceSetPosition));
		L.RegFunction("ForceSetMyPosition", new LuaInterface.LuaCSFunction(ForceSetMyPosition));
		L.RegFunction("OpenScenePKMonster", new LuaInterface.LuaCSFunction(OpenScenePKMonster));
		L.RegFunction("OpenScenePKMonsterBack", new LuaInterface.LuaCSFunction(OpenScenePKMonsterBack));
		L.RegFunction("OpenScene_GetMyPosition", new LuaInterface.LuaCSFunction(OpenScene_GetMyPosition));
		L.RegFunction("OpenScene_ShowHpEffect", new LuaInterface.LuaCSFunction(OpenScene_ShowHpEffect));
		L.RegFunction("OpenScene_GetUnitName", new LuaInterface.LuaCSFunction(OpenScene_GetUnitName));
		L.RegFunction("OpenScene_ReleaseOthers", new LuaInterface.LuaCSFunction(OpenScene_ReleaseOthers));
		L.RegFunction("SetMyNameRed", new LuaInterface.LuaCSFunction(SetMyNameRed));
		L.RegFunction("SetRankBattleMapID", new LuaInterface.LuaCSFunction(SetRankBattleMapID));
		L.RegFunction("ToSdkEvent", new LuaInterface.LuaCSFunction(ToSdkEvent));
		L.RegFunction("SetLocalPush", new LuaInterface.LuaCSFunction(SetLocalPush));
		L.RegFunction("GetSdkverseion", new LuaInterface.LuaCSFunction(GetSdkverseion));
		L.RegFunction("GetOperators", new LuaInterface.LuaCSFunction(GetOperators));
		L.RegFunction("GetModelinfo", new LuaInterface.LuaCSFunction(GetModelinfo));
		L.RegFunction("GetWifimac", new LuaInterface.LuaCSFunction(GetWifimac));
		L.RegFunction("Getl3gmac", new LuaInterface.LuaCSFunction(Getl3gmac));
		L.RegFunction("GetNetstate", new LuaInterface.LuaCSFunction(GetNetstate));
		L.RegFunction("GetChannelID", new LuaInterface.LuaCSFunction(GetChannelID));
		L.RegFunction("GetSDKUID", new LuaInterface.LuaCSFunction(GetSDKUID));
		L.RegFunction("GetAdjustID", new LuaInterface.LuaCSFunction(GetAdjustID));
		L.RegFunction("GetGoogleAdvertisingID", new LuaInterface.LuaCSFunction(GetGoogleAdvertisingID));
		L.RegFunction("GetIP", new LuaInterface.LuaCSFunction(GetIP));
		L.RegFunction("GetDeviceUniqueIdentifier", new LuaInterface.LuaCSFunction(GetDeviceUniqueIdentifier));
		L.RegFunction("GetDeviceName", new LuaInterface.LuaCSFunction(GetDeviceName));
		L.RegFunction("GetRecruitFriendsInfo", new LuaInterface.LuaCSFunction(GetRecruitFriendsInfo));
		L.RegFunction("GetCurrentLogic", new LuaInterface.LuaCSFunction(GetCurrentLogic));
		L.RegFunction("InitGameSetting", new LuaInterface.LuaCSFunction(InitGameSetting));
		L.RegFunction("SayPaoPao", new LuaInterface.LuaCSFunction(SayPaoPao));
		L.RegFunction("BPadScreen", new LuaInterface.LuaCSFunction(BPadScreen));
		L.RegFunction("CloseSocket", new LuaInterface.LuaCSFunction(CloseSocket));
		L.RegFunction("ShowScreenEffect", new LuaInterface.LuaCSFunction(ShowScreenEffect));
		L.RegFunction("OpenURL", new LuaInterface.LuaCSFunction(OpenURL));
		L.RegFunction("GetGameVersion", new LuaInterface.LuaCSFunction(GetGameVersion));
		L.RegFunction("GetClientIP", new LuaInterface.LuaCSFunction(GetClientIP));
		L.RegFunction("SendErrorMsg", new LuaInterface.LuaCSFunction(SendErrorMsg));
		L.RegFunction("ClientUpdate", new LuaInterface.LuaCSFunction(ClientUpdate));
		L.RegFunction("GonoUpdateRes", new LuaInterface.LuaCSFunction(GonoUpdateRes));
		L.RegFunction("LuaStringContents", new LuaInterface.LuaCSFunction(LuaStringContents));
		L.RegFunction("GetDataTimeInfo", new LuaInterface.LuaCSFunction(GetDataTimeInfo));
		L.RegFunction("FinalIPAddress", new LuaInterface.LuaCSFunction(FinalIPAddress));
		L.RegFunction("StringTrim", new LuaInterface.LuaCSFunction(StringTrim));
		L.RegFunction("StringSub", new LuaInterface.LuaCSFunction(StringSub));
		L.RegFunction("GetStringMD5", new LuaInterface.LuaCSFunction(GetStringMD5));
		L.RegFunction("GetStringEncodeUTF8", new LuaInterface.LuaCSFunction(GetStringEncodeUTF8));
		L.RegFunction("EscapeDataString", new LuaInterface.LuaCSFunction(EscapeDataString));
		L.RegFunction("UnescapeDataString", new LuaInterface.LuaCSFunction(UnescapeDataString));
		L.RegFunction("ShowFrontCamera", new LuaInterface.LuaCSFunction(ShowFrontCamera));
		L.RegFunction("HideFrontCamera", new LuaInterface.LuaCSFunction(HideFrontCamera));
		L.RegFunction("RegisterOnceLocalPush", new LuaInterface.LuaCSFunction(RegisterOnceLocalPush));
		L.RegFunction("CancelLocalPushById", new LuaInterface.LuaCSFunction(CancelLocalPushById));
		L.RegFunction("RegisterRepeatLocalPush", new LuaInterface.LuaCSFunction(RegisterRepeatLocalPush));
		L.RegFunction("NumberToThousand", new LuaInterface.LuaCSFunction(NumberToThousand));
		L.RegFunction("ByteToString", new LuaInterface.LuaCSFunction(ByteToString));
		L.RegFunction("StringToByte", new LuaInterface.LuaCSFunction(StringToByte));
		L.RegFunction("GooglePaySendPostMsg", new LuaInterface.LuaCSFunction(GooglePaySendPostMsg));
		// New is bound to _CreateLuaToGameInterface, which builds a fresh object with new on every
		// call.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateLuaToGameInterface));
		// __tostring reuses the common pattern of pushing the object's ToString() text or nil.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLuaToGameInterface(System.IntPtr L)
	{
		try
		{
			// New takes no arguments at all because a constructor call has no self.
			// LuaToGameInterface.New(x) fails the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaToGameInterface o = new LuaToGameInterface();
			// PushObject hands the new instance to Lua as userdata, and returning 1 reports that
			// single result.
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendMessage(System.IntPtr L)
	{
		try
		{
			// Requires three values: self, a number in slot 2 and a byte buffer in slot 3.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// luaL_checknumber returns a double, and the int cast drops the fraction toward zero,
			// so 1001.9 becomes 1001.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// CheckByteBuffer reads slot 3 as a byte array. It is wrapped in a LuaByteBuffer
			// because that is the type SendMessage takes.
			LuaInterface.LuaByteBuffer arg1 = new LuaInterface.LuaByteBuffer(LuaInterface.ToLua.CheckByteBuffer(L, 3));
			obj.SendMessage(arg0, arg1);
			// Nothing is pushed, so the Lua call produces no value.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToAdjustEvent(System.IntPtr L)
	{
		try
		{
			// Takes self, a number and a string. The number is truncated to int before the call,
			// for example 3.0 to 3 and -2.5 to -2.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.ToAdjustEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetMessageEncryptkey(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Unlike SendMessage, this passes the raw byte[] from CheckByteBuffer straight through
			// with no LuaByteBuffer wrapper, matching a byte[] parameter.
			byte[] arg0 = LuaInterface.ToLua.CheckByteBuffer(L, 2);
			obj.SetMessageEncryptkey(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetNewConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// luaL_checkboolean reads slot 2 as the flag, and the bool goes to SetNewConnect
			// unchanged.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetNewConnect(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetClientSessionState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The state number is cut to int. No range check happens here, so any limits are
			// enforced only inside SetClientSessionState.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetClientSessionState(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BHavePairMsg(System.IntPtr L)
	{
		try
		{
			// Only self is allowed. The bool result is pushed as a Lua boolean, so Lua sees true
			// or false, never nil.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			bool o = obj.BHavePairMsg();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPairMsgReSendTimes(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The int count is pushed with lua_pushinteger, giving Lua an integer value.
			int o = obj.GetPairMsgReSendTimes();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReSendPair(System.IntPtr L)
	{
		try
		{
			// ReSendPair takes no arguments beyond self and pushes nothing. BHavePairMsg and
			// GetPairMsgReSendTimes above are the calls that report back.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.ReSendPair();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowAiState(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results. Any output from ShowAiState happens on the C#
			// side.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.ShowAiState();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetServerVersion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The version is an int result, pushed as a Lua integer.
			int o = obj.GetServerVersion();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckUpdateResource(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Requires exactly self plus one string, which is passed straight to
			// CheckUpdateResource.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.CheckUpdateResource(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RequestChangeLogic(System.IntPtr L)
	{
		try
		{
			// Needs an int in slot 2 and a boolean in slot 3. Slots are read left to right, so a
			// bad slot 2 is reported before slot 3 is examined.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.RequestChangeLogic(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayFactionSkill(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The skill number is truncated to int. The callback pushes nothing back.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.PlayFactionSkill(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WorldObjPositionToScreenObjPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slots 2 and 3 must both be UnityEngine.GameObject. A Transform or other component is
			// rejected by CheckUnityObject.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			// No value returns to Lua, so any effect of the call is on the two GameObjects passed
			// in or elsewhere on the C# side.
			obj.WorldObjPositionToScreenObjPosition(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetHeroSkillFillAmount(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The int id is cut from the Lua number before GetHeroSkillFillAmount sees it.
			float o = obj.GetHeroSkillFillAmount(arg0);
			// The float result is widened to double by lua_pushnumber, so Lua receives an ordinary
			// number.
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetHeroSkillCD(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Although the argument is numeric, the result is a string and is pushed with
			// lua_pushstring.
			string o = obj.GetHeroSkillCD(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UseControlSkill(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Has the same single-int shape as PlayFactionSkill, and returns nothing to Lua.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.UseControlSkill(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetControlHero(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Unlike most Set callbacks here, this one returns a value: the bool from
			// SetControlHero is pushed as one result.
			bool o = obj.SetControlHero(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetPlayerPrefs(System.IntPtr L)
	{
		try
		{
			// Reads both key and value with CheckString. There is no numeric setter in this class,
			// while GetPlayerPrefsInt below reads values back as int.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetPlayerPrefs(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetStringLen(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The string in slot 2 goes to GetStringLen, and its int result is pushed as an
			// integer.
			int o = obj.GetStringLen(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPlayerPrefs(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Returns the stored value as a string. Pair it with SetPlayerPrefs using the same key
			// string.
			string o = obj.GetPlayerPrefs(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlayerPrefsDeleteAll(System.IntPtr L)
	{
		try
		{
			// Takes only self. The callback neither checks nor returns anything about which keys
			// existed.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.PlayerPrefsDeleteAll();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPlayerPrefsInt(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Uses the same single-string key as GetPlayerPrefs, but the result is an int pushed
			// with lua_pushinteger.
			int o = obj.GetPlayerPrefsInt(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ConnectServer(System.IntPtr L)
	{
		try
		{
			// Requires five values: self, three strings in slots 2 to 4, and a number in slot 5
			// truncated to int, so 30.7 becomes 30.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.ConnectServer(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckDataUpdate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes one string after self. Whatever result CheckDataUpdate produces is not pushed
			// to Lua.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.CheckDataUpdate(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetUITextureShader(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 must be a UITexture component itself, not the GameObject that carries it.
			// Slot 3 is a string.
			UITexture arg0 = (UITexture)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UITexture));
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetUITextureShader(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddListIntItem(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 must already be a C# List<int> that Lua holds as userdata. A plain Lua table
			// does not pass this typed CheckObject.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			// The item value is truncated to int before it is handed over with the list.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.AddListIntItem(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IntListToLuaTabel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 must be a C# List<int> userdata, the same kind AddListIntItem accepts.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			LuaInterface.LuaTable o = obj.IntListToLuaTabel(arg0);
			// The LuaTable returned by IntListToLuaTabel is pushed with ToLua.Push as a single
			// value.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StringListToLuaTabel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The string counterpart of IntListToLuaTabel: slot 2 must be a C# List<string>, and
			// one LuaTable comes back.
			System.Collections.Generic.List<string> arg0 = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			LuaInterface.LuaTable o = obj.StringListToLuaTabel(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MathAnd(System.IntPtr L)
	{
		try
		{
			// Needs self plus two numbers. Both are cast to int before the call, so 6.9 and 3.2
			// arrive as 6 and 3.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int o = obj.MathAnd(arg0, arg1);
			// The int from MathAnd is pushed as a Lua integer, giving one result.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MathXOR(System.IntPtr L)
	{
		try
		{
			// Has the same two-int shape as MathAnd, and the operands are truncated the same way.
			// Only the method invoked differs.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int o = obj.MathXOR(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int MathOR(System.IntPtr L)
	{
		try
		{
			// Also takes two truncated ints and pushes one int, here from MathOR.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int o = obj.MathOR(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetHeroShow(System.IntPtr L)
	{
		try
		{
			// Nothing is pushed, so this call yields no value in Lua. The int in slot 2 is the
			// only input.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.GetHeroShow(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetStartGameCamera(System.IntPtr L)
	{
		try
		{
			// Takes only self. The count check rejects any extra argument.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.SetStartGameCamera();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HeroShowBack(System.IntPtr L)
	{
		try
		{
			// HeroShowBack and WorldMapShowBack below share the same self-only, no-result shape.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.HeroShowBack();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int WorldMapShowBack(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.WorldMapShowBack();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HeroMainSceneShow(System.IntPtr L)
	{
		try
		{
			// Requires five values: self, an int in slot 2, strings in slots 3 and 4, and a
			// boolean in slot 5, converted in that order.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			bool arg3 = LuaInterface.LuaDLL.luaL_checkboolean(L, 5);
			obj.HeroMainSceneShow(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetHeroPlayShowAni(System.IntPtr L)
	{
		try
		{
			// Passes no arguments beyond self and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.SetHeroPlayShowAni();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenJingjichang(System.IntPtr L)
	{
		try
		{
			// OpenJingjichang and CloseJingjichang below both take self only and return nothing,
			// so neither reports success back to Lua.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.OpenJingjichang();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseJingjichang(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.CloseJingjichang();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetJingjiChangHero(System.IntPtr L)
	{
		try
		{
			// Requires five values: two ints, then two strings. A string in slot 2 or 3 fails
			// luaL_checknumber.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			string arg3 = LuaInterface.ToLua.CheckString(L, 5);
			// This setter returns a UnityEngine.Vector3, which ToLua.Push converts to tolua's
			// Lua-side Vector3 form.
			UnityEngine.Vector3 o = obj.SetJingjiChangHero(arg0, arg1, arg2, arg3);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddMysteryMerchant(System.IntPtr L)
	{
		try
		{
			// Takes self only and pushes nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.AddMysteryMerchant();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleStageID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The stage id is truncated to int, so 12.0 and 12.8 both become 12.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetBattleStageID(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleSeed(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The seed is cut to int. For doubles beyond int's range, C# does not define the
			// result of this cast in an unchecked context, so keep seeds within int limits.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetBattleSeed(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddMainShowHero(System.IntPtr L)
	{
		try
		{
			// Takes four values: an int in slot 2 and strings in slots 3 and 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			obj.AddMainShowHero(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenWorldMap(System.IntPtr L)
	{
		try
		{
			// Takes self only, and the callback returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.OpenWorldMap();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetTimeScale(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 is narrowed from double to float, so 0.1 is stored as the nearest float. No
			// bounds are checked here.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetTimeScale(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTimeScale(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns the float from GetTimeScale widened to a Lua number. A value set with
			// SetTimeScale comes back at float precision.
			float o = obj.GetTimeScale();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendGameEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// One string after self is passed straight through, and nothing is pushed back.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SendGameEvent(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowWorldStage(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The stage number is cut to int before ShowWorldStage runs.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.ShowWorldStage(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAllData(System.IntPtr L)
	{
		try
		{
			// Takes only self. No completion result comes back to Lua from this call.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.LoadAllData();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetServerTime(System.IntPtr L)
	{
		try
		{
			// Takes two ints after self. Each Lua number is truncated separately before the call.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.SetServerTime(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetServerZone(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The zone comes back as an int pushed with lua_pushinteger.
			int o = obj.GetServerZone();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCurrentServerTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The time is an int result. It is pushed as an integer, not a float.
			int o = obj.GetCurrentServerTime();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetWeekDay(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one int. Its numbering scheme is defined by GetWeekDay.
			int o = obj.GetWeekDay();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTodayLastTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns a string, unlike the int-valued GetTodayLastSecond and GetTodayTimeStamp
			// below.
			string o = obj.GetTodayLastTime();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTodayLastSecond(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and pushes a single int.
			int o = obj.GetTodayLastSecond();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetTodayTimeStamp(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Has the same self-only, one-int shape as GetTodayLastSecond.
			int o = obj.GetTodayTimeStamp();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCurrentMonth(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The month is returned as an int and pushed as a Lua integer.
			int o = obj.GetCurrentMonth();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClinetDay(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Keeps the registered spelling GetClinetDay and returns an int.
			int o = obj.GetClinetDay();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBloomState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Reads slot 2 as a boolean. Passing a number or string fails the check.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetBloomState(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddOtherPlayer(System.IntPtr L)
	{
		try
		{
			// Needs ten stack values: self, then nine arguments taken slot by slot. Ints sit at 2,
			// 3, 5, 6 and 7, strings at 4, 8 and 9, and a HeroAttribute at 10.
			LuaInterface.ToLua.CheckArgsCount(L, 10);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			int arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			string arg6 = LuaInterface.ToLua.CheckString(L, 8);
			string arg7 = LuaInterface.ToLua.CheckString(L, 9);
			// Slot 10 must be a HeroAttribute userdata, such as the one GetAttributeObj pushes. A
			// Lua table is not accepted.
			HeroAttribute arg8 = (HeroAttribute)LuaInterface.ToLua.CheckObject(L, 10, typeof(HeroAttribute));
			obj.AddOtherPlayer(arg0, arg1, arg2, arg3, arg4, arg5, arg6, arg7, arg8);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OtherPlayerMove(System.IntPtr L)
	{
		try
		{
			// Takes four ints after self, each truncated toward zero, so 12.5 becomes 12 and -0.5
			// becomes 0.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.OtherPlayerMove(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OtherPlayerLeave(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Has a single int after self, and returns nothing.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.OtherPlayerLeave(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GotoNpc(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The int in slot 2 is the only input, and nothing comes back.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.GotoNpc(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ChangeShowHero(System.IntPtr L)
	{
		try
		{
			// Takes self only, with no arguments and no result.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.ChangeShowHero();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCityOperationType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one int. SetCityOperationType below takes the same int type.
			int o = obj.GetCityOperationType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ChangeNpcName(System.IntPtr L)
	{
		try
		{
			// Takes an int in slot 2 and a string in slot 3, in that order.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.ChangeNpcName(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CityOpenPata(System.IntPtr L)
	{
		try
		{
			// CityOpenPata, CityClosePata and CityStartPata take self only and push nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.CityOpenPata();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CityClosePata(System.IntPtr L)
	{
		try
		{
			// Has the same self-only shape as CityOpenPata.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.CityClosePata();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CityStartPata(System.IntPtr L)
	{
		try
		{
			// Takes no arguments beyond self and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.CityStartPata();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetPlayerTitile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Keeps the registered spelling SetPlayerTitile and takes one string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetPlayerTitile(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleOperationType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns an int. SetBattleOperationType below takes the same type, so a value read
			// here can be passed straight back.
			int o = obj.GetBattleOperationType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleOperationType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The int is truncated from the Lua number before SetBattleOperationType runs.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetBattleOperationType(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetCityOperationType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Mirrors SetBattleOperationType with a single int, but calls SetCityOperationType.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetCityOperationType(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleModel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes a single int after self and pushes nothing.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetBattleModel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUnitHpSliderValue(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The int id is truncated, and the float result is pushed as a Lua number.
			float o = obj.GetUnitHpSliderValue(arg0);
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUnitDamage_Output(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Takes one int in and gives one int out, pushed with lua_pushinteger.
			int o = obj.GetUnitDamage_Output(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUnitDamage_Take(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Has the same int-to-int shape as GetUnitDamage_Output, but calls GetUnitDamage_Take.
			int o = obj.GetUnitDamage_Take(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAttributeObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and returns a HeroAttribute object.
			HeroAttribute o = obj.GetAttributeObj();
			// The HeroAttribute is pushed as userdata through ToLua.Push. That is the form
			// AddOtherPlayer's slot 10 check accepts.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleBoxRandom(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// Both numbers are cast to int before GetBattleBoxRandom runs, and its int result is
			// pushed.
			int o = obj.GetBattleBoxRandom(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleThiefRandom(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// Has the same two-int-in, one-int-out shape as GetBattleBoxRandom.
			int o = obj.GetBattleThiefRandom(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleStealRandom(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// Uses the same two-int shape again, here calling GetBattleStealRandom.
			int o = obj.GetBattleStealRandom(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleAi(System.IntPtr L)
	{
		try
		{
			// Takes self only, with no arguments and no result.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.SetBattleAi();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleControlModel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes a single int. GetBattleControlModel below returns the same int type.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetBattleControlModel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleControlModel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Pushes the int from GetBattleControlModel as one Lua integer.
			int o = obj.GetBattleControlModel();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartBattle(System.IntPtr L)
	{
		try
		{
			// Takes self only. Nothing is pushed, so Lua gets no value back from this call.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.StartBattle();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleUnitState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns a string built by GetBattleUnitState and pushes it unchanged.
			string o = obj.GetBattleUnitState();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ChangeBattleUnitAtt(System.IntPtr L)
	{
		try
		{
			// Requires three ints after self, each truncated independently.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.ChangeBattleUnitAtt(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleUnitAiState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Reads slot 2 as a boolean before calling SetBattleUnitAiState.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetBattleUnitAiState(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleUnitDecHp(System.IntPtr L)
	{
		try
		{
			// Takes two ints after self and pushes nothing back.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.SetBattleUnitDecHp(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetProfessionPlayResult(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns a single int from GetProfessionPlayResult.
			int o = obj.GetProfessionPlayResult();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddBattleUnitBuff(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes two ints, read from slots 2 and 3 in that order.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.AddBattleUnitBuff(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleTestData(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 must be a boolean, which is passed straight to SetBattleTestData.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetBattleTestData(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetMonsterTotalRound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Pushes the int from GetMonsterTotalRound as one result.
			int o = obj.GetMonsterTotalRound();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SkillGuidBack(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.SkillGuidBack();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SkipGuidToStage2(System.IntPtr L)
	{
		try
		{
			// Has the same self-only shape as SkillGuidBack.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.SkipGuidToStage2();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetBattleTestDataFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes one string, which is passed unchanged to SetBattleTestDataFile.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.SetBattleTestDataFile(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LeaveBossSkill(System.IntPtr L)
	{
		try
		{
			// No arguments beyond self, and nothing is returned.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.LeaveBossSkill();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetUnitDecHpNum(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The argument is an int, but the result is a long.
			long o = obj.GetUnitDecHpNum(arg0);
			// The long is pushed through an overload that accepts long, so it is not narrowed to
			// int here.
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetBattleUnitScreenPositionxy(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The boolean in slot 3 goes along with the int id, and exactly one int comes back per
			// call.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			int o = obj.GetBattleUnitScreenPositionxy(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PauseAllSound(System.IntPtr L)
	{
		try
		{
			// PauseAllSound and ResumeAllSound below both take self only and push nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.PauseAllSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ResumeAllSound(System.IntPtr L)
	{
		try
		{
			// Has the same self-only, no-result shape as PauseAllSound.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.ResumeAllSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AudioSetting(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Requires two booleans in slots 2 and 3, read in that order.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.AudioSetting(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopAllSound(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.StopAllSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int PlaySound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// PlaySound returns an int that is pushed to Lua. StopSound below takes an int of the
			// same type, and StopSoundByName takes a string.
			int o = obj.PlaySound(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The int in slot 2 is truncated from the Lua number and passed to StopSound.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.StopSound(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopSoundByName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes one string after self and returns nothing.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.StopSoundByName(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenHeight(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one int, pushed as a Lua integer.
			int o = obj.GetScreenHeight();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetScreenWidth(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Has the same one-int result as GetScreenHeight, here from GetScreenWidth.
			int o = obj.GetScreenWidth();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPlatformType(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one int from GetPlatformType.
			int o = obj.GetPlatformType();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClientPerformance(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns the string from GetClientPerformance.
			string o = obj.GetClientPerformance();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddRedPoint(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 must be a UnityEngine.GameObject and slot 3 a string.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.AddRedPoint(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetToPK(System.IntPtr L)
	{
		try
		{
			// Requires three ints after self.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.SetToPK(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetGuildIdAndName(System.IntPtr L)
	{
		try
		{
			// Takes an int in slot 2 and a string in slot 3.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SetGuildIdAndName(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GuildUpdateOtherPlayer(System.IntPtr L)
	{
		try
		{
			// Takes five values: ints in slots 2, 3 and 5, and a string in slot 4.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.GuildUpdateOtherPlayer(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GuildPlayBatteryAnimation(System.IntPtr L)
	{
		try
		{
			// Takes self only and pushes nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.GuildPlayBatteryAnimation();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdateMachineHP(System.IntPtr L)
	{
		try
		{
			// Requires four ints after self, each truncated, and returns nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.UpdateMachineHP(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitMachineHp(System.IntPtr L)
	{
		try
		{
			// Has the same four-int shape as UpdateMachineHP, but the method name is spelled
			// InitMachineHp.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.InitMachineHp(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GuildEnterFight(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.GuildEnterFight();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetToSafeRegion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes a single int after self.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetToSafeRegion(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartHandle(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes one int. EndHandle below takes none.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.StartHandle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EndHandle(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.EndHandle();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGuildMyHeroLifeState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one int from GetGuildMyHeroLifeState.
			int o = obj.GetGuildMyHeroLifeState();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGuildCurrentState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one int from GetGuildCurrentState.
			int o = obj.GetGuildCurrentState();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetOpenSceneMapID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The map id is truncated to int before the call.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetOpenSceneMapID(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddMine(System.IntPtr L)
	{
		try
		{
			// Takes six values, with two strings in slots 2 and 3 before three ints in slots 4 to
			// 6. This order differs from the int-first callbacks nearby.
			LuaInterface.ToLua.CheckArgsCount(L, 6);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			obj.AddMine(arg0, arg1, arg2, arg3, arg4);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveMine(System.IntPtr L)
	{
		try
		{
			// Takes two ints after self and pushes nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.RemoveMine(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddMonster(System.IntPtr L)
	{
		try
		{
			// Requires three ints after self.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.AddMonster(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GotoSafe(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.GotoSafe();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdateMonster(System.IntPtr L)
	{
		try
		{
			// Has the same three-int shape as AddMonster, here calling UpdateMonster.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.UpdateMonster(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UpdateOtherPlayer(System.IntPtr L)
	{
		try
		{
			// Takes three ints after self. GuildUpdateOtherPlayer above takes a different set of
			// arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.UpdateOtherPlayer(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ForceSetPosition(System.IntPtr L)
	{
		try
		{
			// Requires four ints after self, each truncated independently.
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.ForceSetPosition(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ForceSetMyPosition(System.IntPtr L)
	{
		try
		{
			// Takes three ints, one fewer than ForceSetPosition.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.ForceSetMyPosition(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScenePKMonster(System.IntPtr L)
	{
		try
		{
			// Takes self only and pushes nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.OpenScenePKMonster();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScenePKMonsterBack(System.IntPtr L)
	{
		try
		{
			// Has the same self-only shape as OpenScenePKMonster.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.OpenScenePKMonsterBack();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScene_GetMyPosition(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The Vector3 result is pushed through ToLua.Push as tolua's Lua-side Vector3.
			UnityEngine.Vector3 o = obj.OpenScene_GetMyPosition();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScene_ShowHpEffect(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.OpenScene_ShowHpEffect();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScene_GetUnitName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The int id is truncated, and the string result is pushed unchanged.
			string o = obj.OpenScene_GetUnitName(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenScene_ReleaseOthers(System.IntPtr L)
	{
		try
		{
			// Takes self only, with no result.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.OpenScene_ReleaseOthers();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetMyNameRed(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Reads slot 2 as a boolean before calling SetMyNameRed.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetMyNameRed(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRankBattleMapID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes a single int after self.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetRankBattleMapID(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ToSdkEvent(System.IntPtr L)
	{
		try
		{
			// Takes an int in slot 2 and a string in slot 3, the same shape as ToAdjustEvent.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.ToSdkEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetLocalPush(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes an int in slot 2 and a boolean in slot 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.SetLocalPush(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSdkverseion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Keeps the registered spelling GetSdkverseion and returns a string.
			string o = obj.GetSdkverseion();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetOperators(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and returns one string.
			string o = obj.GetOperators();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetModelinfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns the string from GetModelinfo.
			string o = obj.GetModelinfo();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetWifimac(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and pushes one string.
			string o = obj.GetWifimac();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Getl3gmac(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Keeps the registered spelling Getl3gmac and returns a string.
			string o = obj.Getl3gmac();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetNetstate(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns the state from GetNetstate as a string, not a number.
			string o = obj.GetNetstate();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetChannelID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The id is returned as a string, so Lua gets text even if it looks numeric.
			string o = obj.GetChannelID();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetSDKUID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns a string from GetSDKUID.
			string o = obj.GetSDKUID();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetAdjustID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and pushes one string.
			string o = obj.GetAdjustID();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGoogleAdvertisingID(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns the string from GetGoogleAdvertisingID.
			string o = obj.GetGoogleAdvertisingID();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetIP(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one string from GetIP. GetClientIP below is a separate call.
			string o = obj.GetIP();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDeviceUniqueIdentifier(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and returns one string.
			string o = obj.GetDeviceUniqueIdentifier();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDeviceName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns the string from GetDeviceName.
			string o = obj.GetDeviceName();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetRecruitFriendsInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The result comes back as a single string.
			string o = obj.GetRecruitFriendsInfo();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetCurrentLogic(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns an int. RequestChangeLogic above takes an int of the same type in slot 2.
			int o = obj.GetCurrentLogic();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitGameSetting(System.IntPtr L)
	{
		try
		{
			// Takes self only and pushes nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.InitGameSetting();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SayPaoPao(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes an int in slot 2 and a string in slot 3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.SayPaoPao(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int BPadScreen(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Pushes the bool from BPadScreen as a Lua boolean.
			bool o = obj.BPadScreen();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseSocket(System.IntPtr L)
	{
		try
		{
			// Takes self only and returns 0 results.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.CloseSocket();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowScreenEffect(System.IntPtr L)
	{
		try
		{
			// Requires four values: a string, a number narrowed to float, and a component in slot
			// 4.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			float arg1 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			// Slot 4 must be a LuaFramework.LuaBehaviour component, not a GameObject.
			LuaFramework.LuaBehaviour arg2 = (LuaFramework.LuaBehaviour)LuaInterface.ToLua.CheckUnityObject(L, 4, typeof(LuaFramework.LuaBehaviour));
			obj.ShowScreenEffect(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OpenURL(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes one string after self, passed unchanged to OpenURL.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.OpenURL(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetGameVersion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns an int. GetServerVersion above is also an int, so the two can be compared
			// directly in Lua.
			int o = obj.GetGameVersion();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetClientIP(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Returns one string from GetClientIP.
			string o = obj.GetClientIP();
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendErrorMsg(System.IntPtr L)
	{
		try
		{
			// Requires three strings in slots 2 to 4 and returns nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			obj.SendErrorMsg(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClientUpdate(System.IntPtr L)
	{
		try
		{
			// Takes self only and pushes nothing.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.ClientUpdate();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GonoUpdateRes(System.IntPtr L)
	{
		try
		{
			// Has the same self-only shape as ClientUpdate.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			obj.GonoUpdateRes();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaStringContents(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			// Takes two strings, and the bool result is pushed as a Lua boolean.
			bool o = obj.LuaStringContents(arg0, arg1);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetDataTimeInfo(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The int in slot 2 is truncated, and the LuaTable result is pushed as one value.
			LuaInterface.LuaTable o = obj.GetDataTimeInfo(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int FinalIPAddress(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Takes one string in and gives one string out.
			string o = obj.FinalIPAddress(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StringTrim(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Passes one string and pushes the string that StringTrim returns.
			string o = obj.StringTrim(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StringSub(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Slots 3 and 4 are cast to int, so 2.9 becomes 2. How they bound the result is up to
			// StringSub.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			string o = obj.StringSub(arg0, arg1, arg2);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetStringMD5(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Passes a single string and pushes the string result unchanged.
			string o = obj.GetStringMD5(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetStringEncodeUTF8(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Takes one string in and gives one string out, from GetStringEncodeUTF8.
			string o = obj.GetStringEncodeUTF8(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int EscapeDataString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// EscapeDataString and UnescapeDataString below share the same string-to-string shape.
			string o = obj.EscapeDataString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnescapeDataString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Passes one string and pushes the string that UnescapeDataString returns.
			string o = obj.UnescapeDataString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowFrontCamera(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes self only and returns nothing.
			obj.ShowFrontCamera();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideFrontCamera(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Has the same self-only shape as ShowFrontCamera.
			obj.HideFrontCamera();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RegisterOnceLocalPush(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 5);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			// Slot 5 is cast to long rather than int, so values above int's range survive. A
			// double holds integers exactly up to 2^53, so 5000000000 passes unchanged.
			long arg3 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			obj.RegisterOnceLocalPush(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CancelLocalPushById(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The int id is truncated before CancelLocalPushById runs.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.CancelLocalPushById(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RegisterRepeatLocalPush(System.IntPtr L)
	{
		try
		{
			// Requires eight values: an int id, two strings, three ints and a long in slot 8.
			LuaInterface.ToLua.CheckArgsCount(L, 8);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			string arg2 = LuaInterface.ToLua.CheckString(L, 4);
			int arg3 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 5);
			int arg4 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			int arg5 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 7);
			// Like RegisterOnceLocalPush, this last slot is read as long so large whole numbers
			// are not cut to int.
			long arg6 = (long)LuaInterface.LuaDLL.luaL_checknumber(L, 8);
			obj.RegisterRepeatLocalPush(arg0, arg1, arg2, arg3, arg4, arg5, arg6);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int NumberToThousand(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// The int is truncated, and the string that NumberToThousand returns is pushed.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string o = obj.NumberToThousand(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ByteToString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Slot 2 is wrapped in a LuaByteBuffer, as SendMessage does with its payload.
			LuaInterface.LuaByteBuffer arg0 = new LuaInterface.LuaByteBuffer(LuaInterface.ToLua.CheckByteBuffer(L, 2));
			string o = obj.ByteToString(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StringToByte(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// StringToByte reverses the types of ByteToString: a string goes in and a
			// LuaByteBuffer comes out.
			LuaInterface.LuaByteBuffer o = obj.StringToByte(arg0);
			// The LuaByteBuffer is pushed with ToLua.Push as a single result.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GooglePaySendPostMsg(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaToGameInterface obj = (LuaToGameInterface)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaToGameInterface));
			// Takes two strings in slots 2 and 3 and returns nothing.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.GooglePaySendPostMsg(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Has no try block. Slot 1 is read as an object without any type check.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Always returns 1, whether a string or nil was pushed.
		return 1;
	}
}
