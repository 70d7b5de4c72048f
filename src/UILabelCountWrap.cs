/*
 * Binds the UILabelCount component into Lua through ToLua. Register declares it as a class
 * deriving from MonoBehaviour and attaches equality, string conversion and the AimNum and Speed
 * properties, each backed by a static callback below. Every callback reads the component from Lua
 * stack slot 1, pushes any result and returns how many values it pushed. A caught exception is
 * passed to toluaL_exception, which turns it into a Lua error.
 */
using System;
using LuaInterface;

public class UILabelCountWrap
{
	public static void Register(LuaState L)
	{
		// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar
		// between them attaches to the UILabelCount table.
		L.BeginClass(typeof(UILabelCount), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("__eq", new LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(Lua_ToString));
		L.RegVar("AimNum", new LuaCSFunction(get_AimNum), new LuaCSFunction(set_AimNum));
		L.RegVar("Speed", new LuaCSFunction(get_Speed), new LuaCSFunction(set_Speed));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == for UnityEngine.Object is used, so a destroyed component and
			// nil compare equal.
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
	static int get_AimNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelCount obj2 = (UILabelCount)obj;
			int ret = obj2.AimNum;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil first argument casts to null without error and fails only at the property
			// read, so the message is replaced with a nil-index one; any other failure keeps its
			// own message.
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index AimNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Speed(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelCount obj2 = (UILabelCount)obj;
			int ret = obj2.Speed;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Speed on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_AimNum(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelCount obj2 = (UILabelCount)obj;
			// The Lua number arrives as a double and the cast truncates toward zero: 7.9 becomes 7
			// and -7.9 becomes -7.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj2.AimNum = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index AimNum on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Speed(IntPtr L)
	{
		object obj = null;

		try
		{
			obj = ToLua.ToObject(L, 1);
			UILabelCount obj2 = (UILabelCount)obj;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj2.Speed = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj == null ? "attempt to index Speed on a nil value" : e.Message);
		}
	}
}
