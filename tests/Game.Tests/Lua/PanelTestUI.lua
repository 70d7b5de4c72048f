-- 测试面板 PanelTestUI 的脚本模块：面板上的 LuaBehaviour 按面板名调用这里的函数
PanelTestUI = {}
PanelTestUI.log = {}

local this = PanelTestUI

local function log(s)
    this.log[#this.log + 1] = s
    print("[PanelTestUI] " .. s)
end

function PanelTestUI.Awake(obj)
    this.gameObject = obj
    this.behaviour = obj:GetComponent("LuaBehaviour")
    local title = obj.transform:Find("Title")
    if title ~= nil then
        this.title = title:GetComponent("UILabel").text
    end
    local button = obj.transform:Find("BtnOk")
    if button ~= nil then
        this.behaviour:AddClick(button.gameObject, this.OnClickOk)
        this.behaviour:AddPress(button.gameObject, this.OnPressOk)
    end
    local input = obj.transform:Find("Input")
    if input ~= nil then
        this.behaviour:AddInputOnSubmitListener(input:GetComponent("UIInput"), this.OnSubmit)
    end
    log("Awake " .. tostring(this.title))
end

function PanelTestUI.Start()
    log("Start")
end

function PanelTestUI.OnShow()
    log("OnShow")
end

function PanelTestUI.OnHide()
    log("OnHide")
end

function PanelTestUI.OnClickOk(go)
    log("click " .. go.name)
end

function PanelTestUI.OnPressOk(go, pressed)
    log("press " .. tostring(pressed))
end

function PanelTestUI.OnSubmit(input)
    log("submit " .. input.value)
end

function PanelTestUI.OnDestroy()
    log("OnDestroy")
end
