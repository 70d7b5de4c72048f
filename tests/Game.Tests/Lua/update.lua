-- The update calls Lua makes at start (CheckUpdateResource, CheckDataUpdate, GonoUpdateRes, LoadAllData)
-- and the UpdateLogic / LoginUI answers C# calls back, kept in UpdateTest for the test to read.
UpdateTest = { resVersion = 1, tips = {}, progress = {}, clientTips = {}, httpErrors = {} }
UpdateLogic = UpdateLogic or {}
LoginUI = LoginUI or {}

function Game.GetResVersion()
    return UpdateTest.resVersion
end

function UpdateLogic.CheckResourceOK()
    UpdateTest.resourceOK = true
end

function UpdateLogic.ClientVersionTip(state)
    table.insert(UpdateTest.clientTips, state)
end

function UpdateLogic.CheckHttpError(info)
    table.insert(UpdateTest.httpErrors, info)
end

function LoginUI.CheckDataOK()
    UpdateTest.dataOK = true
end

function UpdateLogic.LoadDataOK()
    UpdateTest.dataLoaded = true
end

if not UpdateTestListening then
    UpdateTestListening = true
    local events = LuaEventManager.Instance
    events:AddEventListener(10001, function(tip) table.insert(UpdateTest.tips, tip) end)
    events:AddEventListener(10002, function(progress) table.insert(UpdateTest.progress, progress) end)
    events:AddEventListener(10004, function(info) UpdateTest.httpEvent = true end)
end

function UpdateTest.CheckResource(url)
    UpdateTest.resourceOK = false
    LuaToGameInterface.Instance:CheckUpdateResource(url)
end

function UpdateTest.CheckData(url)
    UpdateTest.dataOK = false
    LuaToGameInterface.Instance:CheckDataUpdate(url)
end

function UpdateTest.GoOn()
    LuaToGameInterface.Instance:GonoUpdateRes()
end

function UpdateTest.LoadData()
    UpdateTest.dataLoaded = false
    LuaToGameInterface.Instance:LoadAllData()
end
