/*
 * Registers the Lua and panel managers with AppFacade under fixed names, only after
 * Util.CheckEnvironment succeeds.
 */
using LuaFramework;
using System.Net.Sockets;

public class StartUpCommand : ControllerCommand
{
    public override void Execute(IMessage message)
    {
        if(!Util.CheckEnvironment())
        {
            return;
        }

        AppFacade.Instance.AddManager<LuaManager>("LuaScriptMgr");
        AppFacade.Instance.AddManager<PanelManager>("PanelManager");
    }
}
