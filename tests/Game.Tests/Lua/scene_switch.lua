-- 场景切换测试脚本：像游戏的 Lua 一样请求切换场景、添加和移动其他玩家，
-- 并提供场景调用的 Lua 函数，记下调用和读条进度
if SceneTest == nil then
    SceneTest = {}
    LuaEventManager.Instance:AddEventListener(10002, function(value)  -- Event_LoadingProgressbar
        SceneTest.progress = value
    end)
end

SceneTest.calls = {}
SceneTest.progress = 0

local function record(text)
    table.insert(SceneTest.calls, text)
    print("SceneTest " .. text)
end

function SceneTest.Calls()
    return table.concat(SceneTest.calls, ",")
end

function SceneTest.Change(step)
    LuaToGameInterface.Instance:RequestChangeLogic(step, true)
end

function SceneTest.Battle(stage)
    LuaToGameInterface.Instance:SetBattleStageID(stage)
    SceneTest.Change(2)
end

function SceneTest.AddOther(uid, x, y, z)
    LuaToGameInterface.Instance:AddOtherPlayer(uid, 1001, "other", x, y, z, "", "", HeroAttribute.New())
end

function SceneTest.MoveOther(uid, x, y, z)
    LuaToGameInterface.Instance:OtherPlayerMove(uid, x, y, z)
end

function SceneTest.OtherLeave(uid)
    LuaToGameInterface.Instance:OtherPlayerLeave(uid)
end

function Game.ShowLoading2() record("ShowLoading2") end
function Game.CloseLoading2() record("CloseLoading2") end
function Game.ShowLogin() record("ShowLogin") end
function Game.ChangeMainOK() record("ChangeMainOK") end
function Game.SetBattleSceneID(id) record("SetBattleSceneID " .. id) end
function Game.HaveSeverStageData(id) return true end
function Game.OpenCityUI() record("OpenCityUI") end

function Game.GetMyHeroShowInfo()
    local info = HeroAttribute.New()
    info.UID = 1
    info.HeroID = 1001
    info.Name = "me"
    return info
end

function Game.GetMyTeamData()
    return { Game.GetMyHeroShowInfo() }
end

CityUI = {}
function CityUI.MC2S_EnterMap(x, y, z) record("EnterMap " .. x .. " " .. y .. " " .. z) end
function CityUI.MC2S_Move(x, y, z) record("Move " .. x .. " " .. y .. " " .. z) end

if SceneTest.tips == nil then
    SceneTest.tips = 0
    LuaEventManager.Instance:AddEventListener(10001, function(text)   -- Event_LoadingUITip
        SceneTest.tips = SceneTest.tips + 1
    end)
end

function SceneTest.SetControl(mode)
    LuaToGameInterface.Instance:SetCityOperationType(mode)
    return LuaToGameInterface.Instance:GetCityOperationType()
end

PlayerInfo = PlayerInfo or {}
function PlayerInfo.GetID() return 1 end
function Game.OpenOpenSceneMainUI() record("OpenOpenSceneMainUI") end
OpenSceneMainUI = {}
function OpenSceneMainUI.MC2S_EnterMap(x, y, z) record("OpenEnterMap " .. x .. " " .. y .. " " .. z) end
function OpenSceneMainUI.MC2S_Move(x, y, z) record("OpenMove " .. x .. " " .. y .. " " .. z) end

function SceneTest.ForceMyPosition(x, y, z)
    LuaToGameInterface.Instance:ForceSetMyPosition(x, y, z)
end
