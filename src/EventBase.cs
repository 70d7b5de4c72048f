/*
 * Keeps a list of handlers, created on first add, and Execute calls each in the order added with
 * the same argument. Adding a handler that is already in the list does nothing, so each handler is
 * stored once.
 */
using System.Collections.Generic;


/// <summary>
/// 事件响应类基类
/// </summary>
public class EventBase
{
    private List<HandlerEvent> m_HandlerStore;

	public EventBase()
	{

	}
 
    /// <summary>
    /// 添加事件
    /// </summary> 
    public void AddEvent(HandlerEvent handle)
    {
        if (handle == null)
            return;

        if (m_HandlerStore == null)
            m_HandlerStore = new List<HandlerEvent>();

        //相同事件只添加一次
        foreach (HandlerEvent handler in m_HandlerStore)
        {
            if (handler == handle)
                return;
        }

        //添加事件
        m_HandlerStore.Add(handle);
    }

    /// <summary>
    /// 删除事件
    /// </summary> 
    public void DelEvent(HandlerEvent handle)
    {
        if (handle == null)
            return;  
        if (m_HandlerStore == null)
            return;
        m_HandlerStore.Remove(handle);
    }
 
 
    public void Execute(object param)
    {
        if (m_HandlerStore != null)
        {
            // Null entries are skipped; because of the duplicate check in AddEvent, the single
            // Remove in DelEvent drops every copy.
            for (int i = 0; i < m_HandlerStore.Count; i++)
            {
                if (m_HandlerStore[i] != null)
                    m_HandlerStore[i](param);
            }
        }
    }

}
