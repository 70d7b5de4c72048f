-- 公会战场景和天赋大乱斗场景的测试脚本：在 scene_switch.lua 之后载入，
-- 提供两个场景调用的 Lua 函数并记下调用，像游戏的 Lua 一样转发服务器消息
local function record(text)
    table.insert(SceneTest.calls, text)
    print("SceneTest " .. text)
end

SceneTest.teamId = 1

GuildSceneMainUI = {}
function GuildSceneMainUI.GetTeamId() return SceneTest.teamId end
function GuildSceneMainUI.MC2S_GuildEnterBattery() record("GuildEnterBattery") end
function GuildSceneMainUI.MC2S_GuildLeaveBattery() record("GuildLeaveBattery") end
function GuildSceneMainUI.MC2S_GuildMapMove(x, y, z) record("GuildMapMove " .. x .. " " .. y .. " " .. z) end
function Game.OpenGuildSceneMainUI() record("OpenGuildSceneMainUI") end

function SceneTest.SetGuild(id, name)
    LuaToGameInterface.Instance:SetGuildIdAndName(id, name)
end

function SceneTest.GuildUpdate(uid, status, guildName, guildId)
    LuaToGameInterface.Instance:GuildUpdateOtherPlayer(uid, status, guildName, guildId)
end

RankBattleMainUI = {}
function Game.OpenRankBattleMainUI() record("OpenRankBattleMainUI") end
function RankBattleMainUI.MC2S_EnterMap(x, y, z) record("RankEnterMap " .. x .. " " .. y .. " " .. z) end
function RankBattleMainUI.MC2S_Move(x, y, z) record("RankMove " .. x .. " " .. y .. " " .. z) end
function RankBattleMainUI.InSafe() record("InSafe") end
function RankBattleMainUI.LeaveSafe() record("LeaveSafe") end
function RankBattleMainUI.GotoSafeBack() record("GotoSafeBack") end

function SceneTest.RankUpdate(uid, status, targetUid)
    LuaToGameInterface.Instance:UpdateOtherPlayer(uid, status, targetUid)
end

function SceneTest.GotoSafe()
    LuaToGameInterface.Instance:GotoSafe()
end
