/// <summary>
/// ToLua binding that exposes AppConst to scripts. Register opens a class table, adds a New
/// constructor, __tostring and one property per constant, then closes it. Each getter pushes one
/// value and returns 1, the number of results given back to Lua. Only LuaBundleMode has a setter,
/// so the other properties are read-only from scripts. Every wrapper except Lua_ToString turns a C#
/// exception into a Lua error through toluaL_exception rather than letting it propagate.
/// </summary>
public class LuaFramework_AppConstWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.AppConst), typeof(System.Object), null);
		L.RegFunction("New", new LuaInterface.LuaCSFunction(_CreateAppConst));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("LuaBundleMode", new LuaInterface.LuaCSFunction(get_LuaBundleMode), new LuaInterface.LuaCSFunction(set_LuaBundleMode));
		// Passing null as the setter leaves no way to assign the property from Lua.
		L.RegVar("LuaByteMode", new LuaInterface.LuaCSFunction(get_LuaByteMode), null);
		L.RegVar("TimerInterval", new LuaInterface.LuaCSFunction(get_TimerInterval), null);
		L.RegVar("AppName", new LuaInterface.LuaCSFunction(get_AppName), null);
		L.RegVar("LuaTempDir", new LuaInterface.LuaCSFunction(get_LuaTempDir), null);
		L.RegVar("AppPrefix", new LuaInterface.LuaCSFunction(get_AppPrefix), null);
		L.RegVar("FrameworkRoot", new LuaInterface.LuaCSFunction(get_FrameworkRoot), null);
		L.EndClass();
	}

	/// <summary>
	/// MonoPInvokeCallback marks this static method as a native callback for Lua, which
	/// ahead-of-time compiled platforms need.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateAppConst(System.IntPtr L)
	{
		try
		{
			// New takes no arguments; passing any raises a Lua error through the catch below.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			LuaFramework.AppConst o = new LuaFramework.AppConst();
			LuaInterface.ToLua.PushObject(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LuaBundleMode(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.AppConst.LuaBundleMode);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_LuaBundleMode(System.IntPtr L)
	{
		try
		{
			// The new value is read from stack slot 2 and must be a boolean.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			LuaFramework.AppConst.LuaBundleMode = arg0;
			// Returning 0 means the assignment gives no results back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LuaByteMode(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushboolean(L, LuaFramework.AppConst.LuaByteMode);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_TimerInterval(System.IntPtr L)
	{
		try
		{
			// TimerInterval is pushed as a Lua integer.
			LuaInterface.LuaDLL.lua_pushinteger(L, LuaFramework.AppConst.TimerInterval);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AppName(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.AppName);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_LuaTempDir(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.LuaTempDir);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_AppPrefix(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.AppPrefix);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_FrameworkRoot(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushstring(L, LuaFramework.AppConst.FrameworkRoot);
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
		// A null object yields nil rather than a string.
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
