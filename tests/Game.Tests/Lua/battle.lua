-- 战斗测试：Lua 一侧给出我方队伍、关卡数据，记下 C# 发来的调用
BattleLog = {}
BattleMuscleHero = false

local function log(text)
    BattleLog[#BattleLog + 1] = text
end

function Game.GetMyTeamData()
    local hero = HeroAttribute.New()
    hero.UID = 50001
    hero.HeroID = 1001
    hero.BTeamLader = true
    hero.Level = 1
    hero.EAID_MaxHP = 1000
    hero.EAID_Attack = 100
    hero.EAID_Defense = 20
    hero.EAID_Hit = 100
    hero.EAID_Dodge = 50
    hero.EAID_MoveSpeed = 50
    if BattleMuscleHero then
        local muscle = HeroAttribute.New()
        muscle.UID = 50002
        muscle.HeroID = 1005
        muscle.Level = 1
        muscle.EAID_MaxHP = 1000
        muscle.EAID_Attack = 100
        muscle.EAID_Hit = 100
        muscle.EAID_MoveSpeed = 50
        return { hero, muscle }
    end
    return { hero }
end

function Game.HaveSeverStageData(id) return true end
function Game.GetMainLineTalkID(id) return 0 end
function Game.GetProfessionSkillValue1(id) return 300 end
function Game.GetProfessionSkillEnValue(id) return 5000 end

function Game.ShowBattleUI() log("battle ui") end

BattleUI = BattleUI or {}
function BattleUI.AddGlodNum(num) log("gold " .. tostring(num)) end
function BattleUI.AddDropItemNum(id) log("item " .. tostring(id)) end
function BattleUI.SetHeroState(uid, state) log("hero " .. tostring(uid) .. " state " .. tostring(state)) end
function BattleUI.BAddProfessionNum(t) log("profession " .. tostring(t)) return true end

-- 三星目标：C# 通过 LuaEventManager 发来 11001+槽位
BattleSSS = {}
function BattleSSS.Slot1(v) BattleSSS[1] = v end
function BattleSSS.Slot2(v) BattleSSS[2] = v end
function BattleSSS.Slot3(v) BattleSSS[3] = v end
function Game.BattleResult(id) log("result " .. tostring(id)) end

-- 进入战斗：登记三星和胜负事件，设模式和关卡，请求切到战斗逻辑（eLogicStep.Logic_Battle = 2）
function Game.StartBattle(stage, mode)
    local events = LuaEventManager.Instance
    events:AddEventListener(11001, BattleSSS.Slot1)
    events:AddEventListener(11002, BattleSSS.Slot2)
    events:AddEventListener(11003, BattleSSS.Slot3)
    events:AddEventListener(10500, Game.BattleResult)
    local game = LuaToGameInterface.Instance
    game:SetBattleModel(mode)
    game:SetBattleStageID(stage)
    game:RequestChangeLogic(2, false)
end

-- 战斗界面的职业大招按钮
function BattleUI.PlayProfessionSkill(profession)
    LuaToGameInterface.Instance:PlayFactionSkill(profession)
end
function BattleUI.HideOtherProfession(id) log("hide professions but " .. tostring(id)) end
function BattleUI.ShowAllProfession() log("show professions") end

-- 战斗测试统计开关和报告目录
function Game.SetBattleTest(folder)
    local game = LuaToGameInterface.Instance
    game:SetBattleTestDataFile(folder)
    game:SetBattleTestData(true)
end
function BattleUI.OpenBox(r) log("box") end
function Game.GetLootConfigDataID(id) return { 931101, 931102 } end
