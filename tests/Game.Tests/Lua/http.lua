-- A panel's HTTP GET with a Lua callback, the error report and the purchase forward,
-- as the game's Lua calls them.
HttpTest = {}

function HttpTest.Get(behaviour, url)
    behaviour:HttpRequest(url, function(text)
        HttpTest.got = text
    end)
end

function HttpTest.SendError(url, key, msg)
    LuaToGameInterface.Instance:SendErrorMsg(url, key, msg)
end

function HttpTest.Purchase(url, data)
    LuaToGameInterface.Instance:GooglePaySendPostMsg(url, data)
end
