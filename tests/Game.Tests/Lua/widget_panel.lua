-- From Lua: a panel's script starts its widgets as soon as the panel opens.
WidgetPanel = {}

local function widget(panel, path, component)
    return UnityEngine.GameObject.Find("UIRoot_uipkg/Camera/UIParent/" .. panel .. "/" .. path):GetComponent(component)
end

-- The count-down ring and the skill CD label of a skill button.
function WidgetPanel.OpenCountDown()
    LuaFramework.LuaHelper.GetPanelManager():CreatePanel("WidgetCDUI", function()
        WidgetPanel.ring = widget("WidgetCDUI", "Ring", "CountDownSprite")
        WidgetPanel.cd = widget("WidgetCDUI", "SkillCD", "SkillCDLabelMono")
        WidgetPanel.ring:StartCountDown(2)
        WidgetPanel.cd.CDTime = 2.5
    end)
end

-- A number label that rolls to the aim given when the panel opens.
function WidgetPanel.OpenCount(aim)
    LuaFramework.LuaHelper.GetPanelManager():CreatePanel("WidgetCountUI", function()
        local count = widget("WidgetCountUI", "Count", "UILabelCount")
        count.Speed = 4
        count.AimNum = aim
    end)
end
