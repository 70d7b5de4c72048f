/*
 * Keeps, per integer event id, an ordered list of Lua callbacks and calls each one with a payload.
 * SendEvent passes any object, while SendEventServerMessage first copies a stream into a
 * LuaByteBuffer. RegisterMsgPair only forwards ids to the client session.
 */
using LuaInterface;
using System.Collections.Generic;
using System.IO;

public class LuaEventManager : Singleton<LuaEventManager>
{
    /// <summary>
    /// Event id to listeners in registration order; an id's entry is dropped once its last listener
    /// is removed.
    /// </summary>
    Dictionary<int, List<LuaFunction>> registedEvent = new Dictionary<int, List<LuaFunction>>();

    public void AddEventListener(int eventID, LuaFunction func)
    {
        if (registedEvent.ContainsKey(eventID))
        {
            for (int i = 0; i < registedEvent[eventID].Count; ++i)
            {
                // Functions are compared with ==, so registering the same function twice for one
                // id keeps only one entry.
                if (registedEvent[eventID][i] == func)
                {
                    return;
                }
            }
            registedEvent[eventID].Add(func);
        }
        else
        {
            List<LuaFunction> l = new List<LuaFunction>();
            l.Add(func);
            registedEvent.Add(eventID, l);
        }
    }

    public void RemoveEventListener(int eventID, LuaFunction func)
    {
        if (registedEvent.ContainsKey(eventID))
        {
            List<LuaFunction> list = registedEvent[eventID];
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] == func)
                {
                    list.RemoveAt(i);
                    break;
                }
            }
            // Removing the empty list keeps ContainsKey meaning that the id has at least one
            // listener.
            if (list.Count == 0)
            {
                registedEvent.Remove(eventID);
            }
            else
            {
                registedEvent[eventID] = list;
            }

        }
    }

    public void SendEvent(int eventID, object data = null)
    {
        if (registedEvent.ContainsKey(eventID))
        {
            List<LuaFunction> list = registedEvent[eventID];
            for (int i = 0; i < list.Count; ++i)
            {
                LuaFunction func = list[i];
                if (func != null)
                {
                    func.Call(data);
                }
                // A listener that removed itself moved the next one into its place.
                if (i >= list.Count || list[i] != func)
                {
                    // Example: with listeners A, B, C, if B removes itself at i = 1, then list[1]
                    // is C, so i goes back to 0 and the loop's ++i calls C at index 1.
                    --i;
                }
            }
        }
    }

    public void SendEventServerMessage(int msgID, MemoryStream stream)
    {
        if (registedEvent.ContainsKey(msgID))
        {
            List<LuaFunction> list = registedEvent[msgID];
            stream.Position = 0;
            // One buffer is built and the same instance is passed to every listener.
            LuaByteBuffer b = new LuaByteBuffer(stream.ToArray());
            for (int i = 0; i < list.Count; ++i)
            {
                if (list[i] != null)
                {
                    list[i].Call(b);
                }
            }
			
        }
    }


    public void RegisterMsgPair(int requestMsgID, int replyMsgID)
    {
        // Unchecked casts wrap ids outside 0 to 65535; for example, 65536 becomes 0.
        Singleton<ClientSession>.Instance.RegisterMsgPair((ushort)requestMsgID, (ushort)replyMsgID);
    }
}
