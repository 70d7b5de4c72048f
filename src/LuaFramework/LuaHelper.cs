/*
 * Gives scripts and game code the PanelManager registered with AppFacade.
 */
namespace LuaFramework
{
    /// <summary>
    /// 给脚本和游戏代码取管理器
    /// </summary>
    public static class LuaHelper
    {
        public static PanelManager GetPanelManager()
        {
            return AppFacade.Instance.GetManager<PanelManager>("PanelManager");
        }
    }
}
