-- 脚本通过 PanelManager 打开、隐藏、显示、关闭面板 PanelTestUI
require "PanelTestUI"

PanelTest = {}

local panelMgr = LuaFramework.LuaHelper.GetPanelManager()

function PanelTest.Open()
    panelMgr:CreatePanel("PanelTestUI", function()
        PanelTestUI.log[#PanelTestUI.log + 1] = "opened"
    end)
end

function PanelTest.Hide()
    panelMgr:HidePanel("PanelTestUI")
    return panelMgr:GetPanelState("PanelTestUI")
end

function PanelTest.Show()
    panelMgr:ShowPanel("PanelTestUI")
    return panelMgr:GetPanelState("PanelTestUI")
end

function PanelTest.Close()
    panelMgr:ClosePanel("PanelTestUI")
end

function PanelTest.Log()
    return table.concat(PanelTestUI.log, ",")
end

PanelTest.Open()
