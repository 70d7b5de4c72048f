-- From Lua: a chat line with an emoticon and a clickable equipment name on an ELabel.
function WidgetELabelFill(label, text)
    label.wight = 300
    label.isme = true
    label.isEquipment = true
    label.equipmentStr = "Sword"
    label.equipmentQuality = 3
    label:RegisterEquipmentFunc(function(go)
        WidgetELabelClicked = go
    end)
    label.estring = text
    return label.offsetX, label.offsety, label.wight
end
