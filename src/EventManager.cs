/*
 * Routes named UI events to their handlers. Each name gets its own EventBase the first time a
 * listener is added. Removing a listener or triggering an event under an unknown name does
 * nothing. Entries stay in the dictionary even after their last handler is removed.
 */
using System.Collections.Generic;

/// <summary>
/// 界面事件管理（如场景加载进度 "UpdateProgress"）：按名字登记监听，TriggerEvent 时立即调用
/// </summary>
public class EventManager : Singleton<EventManager>
{
    /// <summary>
    /// Names are case-sensitive keys, with one EventBase per name.
    /// </summary>
    private Dictionary<string, EventBase> m_Listeners = new Dictionary<string, EventBase>();

    public void AddEventListener(string eventName, HandlerEvent handle)
    {
        EventBase eventBase;
        if (!m_Listeners.TryGetValue(eventName, out eventBase))
        {
            eventBase = new EventBase();
            // The EventBase is created lazily, so the first listener for a name creates its entry.
            m_Listeners.Add(eventName, eventBase);
        }
        eventBase.AddEvent(handle);
    }

    public void RemoveEventListener(string eventName, HandlerEvent handle)
    {
        EventBase eventBase;
        if (m_Listeners.TryGetValue(eventName, out eventBase))
        {
            eventBase.DelEvent(handle);
        }
    }

    public void TriggerEvent(string eventName, object param)
    {
        EventBase eventBase;
        if (m_Listeners.TryGetValue(eventName, out eventBase))
        {
            eventBase.Execute(param);
        }
    }
}
