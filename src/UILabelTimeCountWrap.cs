/*
 * Exposes the UILabelTimeCount component to Lua through ToLua. Register names it as a
 * MonoBehaviour-derived class and binds four count-control methods, equality, string conversion,
 * and the startTime, showTime and BBattleCountDown fields. Method callbacks check the argument
 * count and the component's type before invoking anything. Property callbacks read slot 1 without
 * a type check and only map a nil target to a readable message. Every callback returns the number
 * of values it left on the Lua stack: one for getters, equality and ToString, and zero for setters
 * and methods.
 */
using System;
using LuaInterface;

public class UILabelTimeCountWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UILabelTimeCount), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CountDownStart", new LuaCSFunction(CountDownStart));
		L.RegFunction("CountStart", new LuaCSFunction(CountStart));
		L.RegFunction("CountStop", new LuaCSFunction(CountStop));
		L.RegFunction("CountResume", new LuaCSFunction(CountResume));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("startTime", new LuaCSFunction(get_startTime), new LuaCSFunction(set_startTime));
		L.RegVar("showTime", new LuaCSFunction(get_showTime), new LuaCSFunction(set_showTime));
		L.RegVar("BBattleCountDown", new LuaCSFunction(get_BBattleCountDown), new LuaCSFunction(set_BBattleCountDown));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountDownStart(IntPtr L)
	{
		try
		{
			// The count includes the component itself, so a Lua colon call such as
			// label:CountDownStart(30) passes exactly two values; any other count raises a Lua
			// error.
			ToLua.CheckArgsCount(L, 2);
			// CheckObject, unlike the ToObject used by the property callbacks, rejects a value
			// that is not a UILabelTimeCount before the method is invoked.
			UILabelTimeCount obj = (UILabelTimeCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeCount));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CountDownStart(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountStart(IntPtr L)
	{
		try
		{
			// Only the component is expected, so CountStart, CountStop and CountResume are called
			// with no extra Lua arguments.
			ToLua.CheckArgsCount(L, 1);
			UILabelTimeCount obj = (UILabelTimeCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeCount));
			obj.CountStart();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountStop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UILabelTimeCount obj = (UILabelTimeCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeCount));
			obj.CountStop();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int CountResume(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UILabelTimeCount obj = (UILabelTimeCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeCount));
			obj.CountResume();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed component compares equal to nil.
			bool o = obj == obj2;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int Lua_ToString(IntPtr L)
	{
		object obj = ToLua.ToObject(L, 1);

		// A null object yields nil rather than calling ToString on it.
		if (obj != null)
		{
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaDLL.lua_pushnil(L);
		}

		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_startTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelTimeCount obj2 = (UILabelTimeCount)obj;
			float ret = obj2.startTime;
			// startTime is a float and is widened into a Lua number, so no precision is lost on
			// the way out.
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index startTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_showTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelTimeCount obj2 = (UILabelTimeCount)obj;
			int ret = obj2.showTime;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_BBattleCountDown(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelTimeCount obj2 = (UILabelTimeCount)obj;
			bool ret = obj2.BBattleCountDown;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BBattleCountDown on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_startTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelTimeCount obj2 = (UILabelTimeCount)obj;
			// Narrowing the double from Lua to float can round: 0.1 comes back from get_startTime
			// as the float nearest 0.1, not exactly 0.1.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj2.startTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index startTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_showTime(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelTimeCount obj2 = (UILabelTimeCount)obj;
			// showTime is an int, so fractional input is truncated toward zero: 12.6 stores 12.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj2.showTime = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index showTime on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_BBattleCountDown(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelTimeCount obj2 = (UILabelTimeCount)obj;
			// The value must be a Lua boolean; a number or nil here is rejected by the check
			// rather than coerced.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj2.BBattleCountDown = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index BBattleCountDown on a nil value" : e.Message);
		}
	}
}
