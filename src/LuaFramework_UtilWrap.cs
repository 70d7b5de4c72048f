/// <summary>
/// Exposes the static helpers of LuaFramework.Util to Lua. Register opens the class with no base
/// type. Because every exposed method is static, the method callbacks read no self object: their
/// arguments start at slot 1, and Lua calls them with dot syntax, as in Util.md5(s). Each callback
/// returns the number of values it pushed, and exceptions become Lua errors through
/// toluaL_exception.
/// </summary>
public class LuaFramework_UtilWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Passing null as the base means tolua resolves no inherited members for this class.
		L.BeginClass(typeof(LuaFramework.Util), null, null);
		L.RegFunction("CallMethod", new LuaInterface.LuaCSFunction(CallMethod));
		L.RegFunction("ClearMemory", new LuaInterface.LuaCSFunction(ClearMemory));
		L.RegFunction("Int", new LuaInterface.LuaCSFunction(Int));
		L.RegFunction("CheckEnvironment", new LuaInterface.LuaCSFunction(CheckEnvironment));
		L.RegFunction("md5", new LuaInterface.LuaCSFunction(md5));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallMethod(System.IntPtr L)
	{
		try
		{
			// CallMethod takes a variable number of values, so the total count is read first to
			// size the trailing-argument array.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			// Everything after the two strings is packed into one object array of count - 2 values
			// starting at slot 3. For example, CallMethod("a", "b", 1, true) gives count 4 and a
			// two-element array.
			object[] arg2 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
			object[] o = LuaFramework.Util.CallMethod(arg0, arg1, arg2);
			// The object array returned by Util.CallMethod is pushed as a single value, so Lua
			// always receives one result, however many elements it holds.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearMemory(System.IntPtr L)
	{
		try
		{
			// ClearMemory takes no arguments at all. Passing any value makes CheckArgsCount fail
			// before Util.ClearMemory runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.Util.ClearMemory();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Int(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// ToVarObject accepts any Lua value as a plain object and leaves the conversion to
			// Util.Int. The int result is pushed back with lua_pushinteger.
			object arg0 = LuaInterface.ToLua.ToVarObject(L, 1);
			int o = LuaFramework.Util.Int(arg0);
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CheckEnvironment(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			bool o = LuaFramework.Util.CheckEnvironment();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int md5(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// Slot 1 must be a string, and the string returned by Util.md5 is pushed unchanged.
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string o = LuaFramework.Util.md5(arg0);
			LuaInterface.LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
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
