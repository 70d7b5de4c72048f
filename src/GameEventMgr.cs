/*
 * Keeps one EventBase per event name. RegisterEvent creates it on first use and adds the handler,
 * while UnRegisterEvent and ExecuteEvent only look it up and do nothing for a name that was never
 * registered. ExecuteEvent passes param to the handlers before it returns.
 */
using System.Collections.Generic;

/// <summary>
/// 游戏内事件管理：按字符串事件名登记处理函数，ExecuteEvent 时立即依次调用
/// </summary>
public class GameEventMgr : Singleton<GameEventMgr>
{
    private Dictionary<string, EventBase> m_EventTable = new Dictionary<string, EventBase>();

    /// <summary>
    /// 同一事件的同一处理函数只登记一次
    /// </summary>
    public void RegisterEvent(string eventName, HandlerEvent handle)
    {
        EventBase eventBase;
        if (!m_EventTable.TryGetValue(eventName, out eventBase))
        {
            eventBase = new EventBase();
            m_EventTable.Add(eventName, eventBase);
        }
        eventBase.AddEvent(handle);
    }

    public void UnRegisterEvent(string eventName, HandlerEvent handle)
    {
        EventBase eventBase;
        // The table entry is not removed here, even if DelEvent leaves it with no handlers.
        if (m_EventTable.TryGetValue(eventName, out eventBase))
        {
            eventBase.DelEvent(handle);
        }
    }

    /// <summary>
    /// 没有登记的事件什么也不做
    /// </summary>
    public void ExecuteEvent(string eventName, object param)
    {
        EventBase eventBase;
        if (m_EventTable.TryGetValue(eventName, out eventBase))
        {
            eventBase.Execute(param);
        }
    }
}
