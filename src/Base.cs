/*
 * Gives subclasses the Lua script manager: it is fetched from AppFacade under the "LuaScriptMgr"
 * key on first use and then cached.
 */
using UnityEngine;
using LuaFramework;

/// <summary>
/// 框架组件基类：提供脚本管理器的访问
/// </summary>
public class Base : MonoBehaviour
{
    private LuaManager m_LuaMgr;

    protected LuaManager LuaManager
    {
        get
        {
            // The lookup runs again only while the field is still null.
            if (m_LuaMgr == null)
            {
                m_LuaMgr = AppFacade.Instance.GetManager<LuaManager>("LuaScriptMgr");
            }
            return m_LuaMgr;
        }
    }
}
