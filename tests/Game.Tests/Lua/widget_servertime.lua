-- From Lua: server time getters and local pushes through LuaToGameInterface.
local game = LuaToGameInterface.Instance
-- 2024-03-01 06:00:30 UTC as server seconds (counted from 1999-12-31 00:00 UTC), zone +8.
local serverNow = 1709272830 - 946598400
game:SetServerTime(serverNow, 8)
local info = game:GetDataTimeInfo(serverNow)
local result = {
    zone = game:GetServerZone(),
    week = game:GetWeekDay(),
    month = game:GetCurrentMonth(),
    lastTime = game:GetTodayLastTime(),
    date = info[1] .. "-" .. info[2] .. "-" .. info[3] .. " " .. info[4] .. ":" .. info[5],
}
game:RegisterRepeatLocalPush(50, "lua", "weekly", 9, 0, 0, 604800000)
game:RegisterOnceLocalPush(51, "", "offline", 60)
game:CancelLocalPushById(51)
return result.zone .. "|" .. result.week .. "|" .. result.month .. "|" .. result.lastTime .. "|" .. result.date
