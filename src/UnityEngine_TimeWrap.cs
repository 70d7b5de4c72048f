/// <summary>
/// Exposes UnityEngine.Time's static clock values to Lua as properties of a class entry whose base
/// is System.Object; only timeScale has a setter. Every accessor ignores the receiver and pushes or
/// writes the static Unity value. Floats are widened to Lua numbers, and frameCount is pushed as a
/// Lua integer.
/// </summary>
public class UnityEngine_TimeWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Time), typeof(System.Object), null);
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("time", new LuaInterface.LuaCSFunction(get_time), null);
		L.RegVar("deltaTime", new LuaInterface.LuaCSFunction(get_deltaTime), null);
		L.RegVar("realtimeSinceStartup", new LuaInterface.LuaCSFunction(get_realtimeSinceStartup), null);
		L.RegVar("timeScale", new LuaInterface.LuaCSFunction(get_timeScale), new LuaInterface.LuaCSFunction(set_timeScale));
		L.RegVar("frameCount", new LuaInterface.LuaCSFunction(get_frameCount), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_time(System.IntPtr L)
	{
		try
		{
			// time is the time in seconds at the start of the current frame, scaled by timeScale,
			// so it stops advancing while timeScale is 0.
			LuaInterface.LuaDLL.lua_pushnumber(L, UnityEngine.Time.time);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_deltaTime(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushnumber(L, UnityEngine.Time.deltaTime);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_realtimeSinceStartup(System.IntPtr L)
	{
		try
		{
			// realtimeSinceStartup is unaffected by timeScale, which makes it the value to use for
			// timers that must keep running while the game is paused.
			LuaInterface.LuaDLL.lua_pushnumber(L, UnityEngine.Time.realtimeSinceStartup);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_timeScale(System.IntPtr L)
	{
		try
		{
			LuaInterface.LuaDLL.lua_pushnumber(L, UnityEngine.Time.timeScale);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_timeScale(System.IntPtr L)
	{
		try
		{
			// Index 1 holds the receiver and is ignored because the property is static. The Lua
			// number is narrowed to float, so Time.timeScale = 0.5 halves deltaTime and the rate
			// at which time advances.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Time.timeScale = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_frameCount(System.IntPtr L)
	{
		try
		{
			// frameCount counts frames since startup as an int, so it is pushed as an integer
			// rather than as a float.
			LuaInterface.LuaDLL.lua_pushinteger(L, UnityEngine.Time.frameCount);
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
