/// <summary>
/// Exposes UIWidget to Lua with UIRect as its base type, adding __eq, __tostring and four
/// read-write properties. Each property is a getter and setter pair registered through RegVar, and
/// each callback reads the widget from stack slot 1. Getters push one value and return 1, while
/// setters read slot 2, assign it and return 0, following the Lua rule that the return value counts
/// pushed results. Any exception, such as a failed cast or a nil widget, goes to toluaL_exception.
/// </summary>
public class UIWidgetWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UIWidget), typeof(UIRect), null);
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("color", new LuaInterface.LuaCSFunction(get_color), new LuaInterface.LuaCSFunction(set_color));
		L.RegVar("alpha", new LuaInterface.LuaCSFunction(get_alpha), new LuaInterface.LuaCSFunction(set_alpha));
		L.RegVar("width", new LuaInterface.LuaCSFunction(get_width), new LuaInterface.LuaCSFunction(set_width));
		L.RegVar("height", new LuaInterface.LuaCSFunction(get_height), new LuaInterface.LuaCSFunction(set_height));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_color(System.IntPtr L)
	{
		try
		{
			// A non-UIWidget argument fails the cast and nil gives a null reference; both
			// exceptions go to the catch.
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.color);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_color(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			// Slot 2 is read with ToColor, so Lua passes a Color value rather than separate
			// numbers.
			UnityEngine.Color arg0 = LuaInterface.ToLua.ToColor(L, 2);
			obj.color = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_alpha(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			// The float alpha is pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, obj.alpha);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_alpha(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			// luaL_checknumber raises a Lua error when slot 2 is not a number, and the result is
			// narrowed to float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.alpha = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_width(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.width);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_width(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			// The cast truncates toward zero, so 10.7 sets width 10 and -3.9 sets -3.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.width = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_height(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.height);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_height(System.IntPtr L)
	{
		try
		{
			UIWidget obj = (UIWidget)LuaInterface.ToLua.ToObject(L, 1);
			// The height is truncated the same way as width.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.height = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// The overloaded == treats a destroyed widget as equal to null.
			bool o = obj == obj2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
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
		// This callback has no try block; a nil first argument pushes nil instead of text.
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
