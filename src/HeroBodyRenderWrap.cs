/// <summary>
/// Exposes three HeroBodyRender methods to Lua, plus equality and tostring, under a class whose Lua
/// base is MonoBehaviour. Register binds each Lua name to a static callback. Each callback reads
/// its arguments from the Lua stack, calls the component, and returns the count of values it pushed
/// back. Exceptions are caught and passed to toluaL_exception so they surface as Lua errors instead
/// of escaping into native code.
/// </summary>
public class HeroBodyRenderWrap
{
	public HeroBodyRenderWrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass and EndClass must bracket every RegFunction, because names registered between
		// them become members of the HeroBodyRender class table.
		L.BeginClass(typeof(HeroBodyRender), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetRenderHero", new LuaInterface.LuaCSFunction(HeroBodyRenderWrap.SetRenderHero));
		L.RegFunction("SetRenderHeroWin", new LuaInterface.LuaCSFunction(HeroBodyRenderWrap.SetRenderHeroWin));
		L.RegFunction("SetTalkHero", new LuaInterface.LuaCSFunction(HeroBodyRenderWrap.SetTalkHero));
		// __eq and __tostring are Lua metamethods, so == and tostring() on a HeroBodyRender in Lua
		// route to the callbacks below.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(HeroBodyRenderWrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(HeroBodyRenderWrap.Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRenderHero(System.IntPtr L)
	{
		int result;
		try
		{
			// Stack slot 1 is the component itself, the self of a colon call, so exactly four
			// values are required; any other count raises a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			HeroBodyRender heroBodyRender = (HeroBodyRender)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeroBodyRender));
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua 2.9
			// arrives as level 2.
			int level = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string avatar = LuaInterface.ToLua.CheckString(L, 3);
			string occupation = LuaInterface.ToLua.CheckString(L, 4);
			heroBodyRender.SetRenderHero(level, avatar, occupation);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetRenderHeroWin(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			HeroBodyRender heroBodyRender = (HeroBodyRender)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeroBodyRender));
			int level = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string avatar = LuaInterface.ToLua.CheckString(L, 3);
			string occupation = LuaInterface.ToLua.CheckString(L, 4);
			heroBodyRender.SetRenderHeroWin(level, avatar, occupation);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetTalkHero(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			HeroBodyRender heroBodyRender = (HeroBodyRender)LuaInterface.ToLua.CheckObject(L, 1, typeof(HeroBodyRender));
			int level = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string bubbleImgName = LuaInterface.ToLua.CheckString(L, 3);
			string speak = LuaInterface.ToLua.CheckString(L, 4);
			heroBodyRender.SetTalkHero(level, bubbleImgName, speak);
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object lhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object rhs = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed component compares equal to nil; an
			// argument that is not a Unity object fails the cast and becomes a Lua error.
			bool b = lhs == rhs;
			LuaInterface.LuaDLL.lua_pushboolean(L, b);
			result = 1;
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
		// There is no try block here: a null object pushes nil, and exactly one value is returned
		// either way.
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
