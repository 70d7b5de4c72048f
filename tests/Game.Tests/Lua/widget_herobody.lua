-- From Lua: the hero preview of a panel shows the hero on its HeroBodyRender.
function WidgetShowHero(render, heroID)
    render:SetRenderHero(heroID, "", "")
end

function WidgetShowTalkHero(render, heroID)
    render:SetTalkHero(heroID, "", "")
end
