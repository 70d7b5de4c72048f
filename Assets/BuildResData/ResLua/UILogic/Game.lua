-- 游戏脚本入口：脚本虚拟机启动后 C# 调用 Game.OnInitOK
Game = {}

-- 服务器地址（本机）
Game.GameServerIP = "127.0.0.1"
Game.GameServerPort = 9000
Game.UpdateServerUrl = "http://127.0.0.1:8080/"

function Game.OnInitOK()
    print("Game.OnInitOK")
end
