/// <summary>
/// Exposes the LuaEventManager event hub to Lua: a constructor, adding and removing listeners,
/// event and server-message dispatch, and message pairing, with Singleton&lt;LuaEventManager&gt; as
/// its Lua base class. Each method callback checks the argument count and takes self from slot 1
/// with a type check. It then converts the remaining arguments, forwards them to the instance, and
/// returns zero results. Event types and message ids arrive as Lua numbers truncated to int, so
/// senders and listeners must agree on integer ids.
/// </summary>
public class LuaEventManagerWrap
{
	public LuaEventManagerWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaEventManager), typeof(Singleton<LuaEventManager>), null);
		L.RegFunction("AddEventListener", new LuaInterface.LuaCSFunction(LuaEventManagerWrap.AddEventListener));
		L.RegFunction("RemoveEventListener", new LuaInterface.LuaCSFunction(LuaEventManagerWrap.RemoveEventListener));
		L.RegFunction("SendEvent", new LuaInterface.LuaCSFunction(LuaEventManagerWrap.SendEvent));
		L.RegFunction("SendEventServerMessage", new LuaInterface.LuaCSFunction(LuaEventManagerWrap.SendEventServerMessage));
		L.RegFunction("RegisterMsgPair", new LuaInterface.LuaCSFunction(LuaEventManagerWrap.RegisterMsgPair));
		// New is the Lua-side constructor, mapped to _CreateLuaEventManager.
		L.RegFunction("New", new LuaInterface.LuaCSFunction(LuaEventManagerWrap._CreateLuaEventManager));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaEventManagerWrap.Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateLuaEventManager(System.IntPtr L)
	{
		int result;
		try
		{
			// lua_gettop gives the argument count. Only zero arguments builds an instance, so
			// LuaEventManager.New(1) takes the error branch.
			int num = LuaInterface.LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				LuaEventManager obj = new LuaEventManager();
				LuaInterface.ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				// luaL_throw raises a Lua error with this message instead of pushing an object.
				result = LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaEventManager.New");
			}
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddEventListener(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaEventManager luaEventManager = (LuaEventManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaEventManager));
			int eventType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The listener is kept as a LuaFunction reference, so the Lua closure stays reachable
			// from C# while it is registered.
			LuaInterface.LuaFunction callBack = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaEventManager.AddEventListener(eventType, callBack);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RemoveEventListener(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaEventManager luaEventManager = (LuaEventManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaEventManager));
			int eventtype = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Removal passes an event type and function; how they are matched to an added listener
			// is decided inside LuaEventManager.
			LuaInterface.LuaFunction callback = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaEventManager.RemoveEventListener(eventtype, callback);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendEvent(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaEventManager luaEventManager = (LuaEventManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaEventManager));
			int eventtype = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// ToVarObject takes any Lua value without a type check, so the payload may be nil, a
			// number, a string, a table or userdata, and receivers must handle each.
			object objMsg = LuaInterface.ToLua.ToVarObject(L, 3);
			luaEventManager.SendEvent(eventtype, objMsg);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SendEventServerMessage(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaEventManager luaEventManager = (LuaEventManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaEventManager));
			int msgId = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// Slot 3 must be a C# MemoryStream already pushed to Lua; a Lua string or table is
			// rejected here.
			System.IO.MemoryStream msg = (System.IO.MemoryStream)LuaInterface.ToLua.CheckObject(L, 3, typeof(System.IO.MemoryStream));
			luaEventManager.SendEventServerMessage(msgId, msg);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int RegisterMsgPair(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaEventManager luaEventManager = (LuaEventManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaEventManager));
			// Both ids are truncated separately, so 3.7 and 5 become 3 and 5.
			int targetType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			int msgType = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			luaEventManager.RegisterMsgPair(targetType, msgType);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// A null object pushes nil, and exactly one value is returned either way.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}
}
