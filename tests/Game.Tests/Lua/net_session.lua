-- 网络会话测试脚本：像游戏的 Lua 一样连接 Game.GameServerIP:Game.GameServerPort、发送消息，
-- 通过 LuaEventManager 监听连上、断开和服务器回复（缓冲区以字符串到达）
if NetTest == nil then
    NetTest = { events = {} }

    local events = LuaEventManager.Instance

    local function record(text)
        table.insert(NetTest.events, text)
        print("NetTest " .. text)
    end

    events:AddEventListener(1, function(buffer) record("connect") end)        -- C2C_Connect
    events:AddEventListener(2, function(buffer) record("disconnect") end)     -- C2C_Disconnect
    events:AddEventListener(102, function(buffer) record("reply:" .. buffer) end) -- S2C_EnterGame
    events:AddEventListener(124, function(buffer) record("chat:" .. buffer) end)  -- S2C_Chat
    events:RegisterMsgPair(101, 102)                                          -- C2S_EnterGame
end

NetTest.events = {}

function NetTest.Connect()
    LuaToGameInterface.Instance:ConnectServer(Game.GameServerIP .. ":" .. Game.GameServerPort, "account", "key", 7)
end

function NetTest.Send(id, text)
    LuaToGameInterface.Instance:SendMessage(id, text)
end

function NetTest.Events()
    return table.concat(NetTest.events, ",")
end
