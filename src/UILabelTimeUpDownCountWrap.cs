/*
 * Makes the UILabelTimeUpDownCount component callable from Lua through ToLua. Register declares it
 * as a MonoBehaviour-derived class and binds eight methods plus equality and string conversion,
 * with no properties. Each method callback checks the exact argument count and that slot 1 is a
 * UILabelTimeUpDownCount. It then converts slot 2 when there is one, forwards the call to the
 * component and returns zero because nothing is pushed back. Failures become Lua errors through
 * toluaL_exception.
 */
using System;
using LuaInterface;

public class UILabelTimeUpDownCountWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UILabelTimeUpDownCount), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("SetTimeUp", new LuaCSFunction(SetTimeUp));
		L.RegFunction("SetTipString", new LuaCSFunction(SetTipString));
		L.RegFunction("SetTimeDown", new LuaCSFunction(SetTimeDown));
		L.RegFunction("AddTime", new LuaCSFunction(AddTime));
		L.RegFunction("SetOnlySecond", new LuaCSFunction(SetOnlySecond));
		L.RegFunction("SetOnlyMinute", new LuaCSFunction(SetOnlyMinute));
		L.RegFunction("SetMax", new LuaCSFunction(SetMax));
		// The Lua-side name keeps the spelling RegiserTimeFunc, so Lua code must call it by that
		// exact name.
		L.RegFunction("RegiserTimeFunc", new LuaCSFunction(RegiserTimeFunc));
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeUp(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			// The argument is truncated to int before SetTimeUp sees it: 59.9 becomes 59.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetTimeUp(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTipString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			// The text is read from slot 2 as a C# string and passed to SetTipString unchanged.
			string arg0 = ToLua.CheckString(L, 2);
			obj.SetTipString(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetTimeDown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetTimeDown(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int AddTime(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			// AddTime receives the truncated int, so a negative value such as -5.5 arrives as -5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.AddTime(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnlySecond(IntPtr L)
	{
		try
		{
			// SetOnlySecond and SetOnlyMinute take only the component, so an extra Lua argument
			// makes the call fail the count check.
			ToLua.CheckArgsCount(L, 1);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			obj.SetOnlySecond();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetOnlyMinute(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			obj.SetOnlyMinute();
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int SetMax(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SetMax(arg0);
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int RegiserTimeFunc(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UILabelTimeUpDownCount obj = (UILabelTimeUpDownCount)ToLua.CheckObject(L, 1, typeof(UILabelTimeUpDownCount));
			// CheckLuaFunction requires slot 2 to hold a Lua function and wraps it as a
			// LuaFunction, which is handed to the component as is.
			LuaFunction arg0 = ToLua.CheckLuaFunction(L, 2);
			obj.RegiserTimeFunc(arg0);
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
			// Unity's overloaded == applies, so comparing a destroyed component with nil from Lua
			// yields true.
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

		// A null in slot 1 makes __tostring return nil instead of a string.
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
}
