-- 脚本调用 LuaToGameInterface，并登记 C# 经 GameToLuaInterface 和 LuaEventManager 调用的函数
local game = LuaToGameInterface.Instance
local events = LuaEventManager.Instance

Bridge = {}

-- 字符串、位运算和 MD5
Bridge.md5 = game:GetStringMD5("abc")
Bridge.band = game:MathAnd(12, 10)
Bridge.bxor = bit.bxor(12, 10)
Bridge.trim = game:StringTrim("  hello  ")
Bridge.sub = game:StringSub("hello world", 6, 3)
Bridge.thousand = game:NumberToThousand(1234567)
Bridge.bytes = game:ByteToString(game:StringToByte("1+2+250"))

-- 时间和存档
game:SetServerTime(1700000000, 9)
Bridge.serverTime = game:GetCurrentServerTime()
Bridge.zone = game:GetServerZone()
game:SetPlayerPrefs("bridge.key", "value")
Bridge.prefs = game:GetPlayerPrefs("bridge.key")

-- 场景和战斗
Bridge.logic = game:GetCurrentLogic()
game:SetBattleSeed(7)
Bridge.box = game:GetBattleBoxRandom(1, 100)
game:SetTimeScale(0.5)
Bridge.timeScale = game:GetTimeScale()
game:SetTimeScale(1)

-- 英雄属性
local hero = HeroAttribute.New()
hero.HeroID = 1001
hero.Name = "Ann"
hero.BTeamLader = true
Bridge.hero = hero.Name .. ":" .. hero.HeroID .. ":" .. tostring(hero.BTeamLader)

-- C# 调用的函数
Bridge.tips = {}
function Game.ShowMessageBoxTip(info)
    Bridge.tips[#Bridge.tips + 1] = info
end

function Game.HaveSeverStageData(id)
    return id == 3
end

-- 事件：每个监听者都收到，服务器消息作为一个字节串
Bridge.events = {}
events:AddEventListener(1001, function(data) Bridge.events[#Bridge.events + 1] = "a:" .. data end)
events:AddEventListener(1001, function(data) Bridge.events[#Bridge.events + 1] = "b:" .. data end)
events:AddEventListener(2001, function(buffer)
    Bridge.events[#Bridge.events + 1] = "msg:" .. table.concat({string.byte(buffer, 1, -1)}, "+")
end)

return Bridge
