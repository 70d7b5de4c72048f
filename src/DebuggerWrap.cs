/// <summary>
/// Exposes the static Debugger logging methods to Lua, with no base class. Log accepts a message
/// alone or a message followed by any number of extra values. LogWarning and LogError take exactly
/// one string. Errors are reported back to Lua instead of escaping into native code.
/// </summary>
public class DebuggerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(Debugger), null, null);
		L.RegFunction("Log", new LuaInterface.LuaCSFunction(Log));
		L.RegFunction("LogWarning", new LuaInterface.LuaCSFunction(LogWarning));
		L.RegFunction("LogError", new LuaInterface.LuaCSFunction(LogError));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Log(System.IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of arguments, which decides which Debugger.Log overload
			// is used.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count >= 2)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				// Arguments 2 through count are packed into an array of count-1 items. For
				// example, three arguments give a two-item array.
				object[] arg1 = LuaInterface.ToLua.ToParamsObject(L, 2, count - 1);
				Debugger.Log(arg0, arg1);
				return 0;
			}
			else if (count == 1)
			{
				string arg0 = LuaInterface.ToLua.CheckString(L, 1);
				Debugger.Log(arg0);
				return 0;
			}
			else
			{
				// A call with no arguments raises a Lua error instead of logging.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: Debugger.Log");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogWarning(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is required, and it must be a string.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Debugger.LogWarning(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LogError(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			Debugger.LogError(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Nil gives nil; any other value pushes its ToString text.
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
