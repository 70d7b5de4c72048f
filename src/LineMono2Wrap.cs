/// <summary>
/// Binds LineMono2 for Lua: two parameterless methods, equality and tostring metamethods, and three
/// read-write fields, isDrawLine, offset_x and offset_y. Lua reads of a field call its getter and
/// assignments call its setter. Method callbacks check self's type with CheckObject. Field
/// accessors instead take self with ToObject and a plain cast, and keep the raw object so their
/// error path can tell a nil receiver from other failures. Each callback returns the count of
/// values pushed.
/// </summary>
public class LineMono2Wrap
{
	public LineMono2Wrap()
	{
	}

	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LineMono2), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("Snapshot", new LuaInterface.LuaCSFunction(LineMono2Wrap.Snapshot));
		L.RegFunction("Clear", new LuaInterface.LuaCSFunction(LineMono2Wrap.Clear));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(LineMono2Wrap.op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LineMono2Wrap.Lua_ToString));
		// Each RegVar pairs a getter with a setter, which makes these three fields both readable
		// and assignable from Lua.
		L.RegVar("isDrawLine", new LuaInterface.LuaCSFunction(LineMono2Wrap.get_isDrawLine), new LuaInterface.LuaCSFunction(LineMono2Wrap.set_isDrawLine));
		L.RegVar("offset_x", new LuaInterface.LuaCSFunction(LineMono2Wrap.get_offset_x), new LuaInterface.LuaCSFunction(LineMono2Wrap.set_offset_x));
		L.RegVar("offset_y", new LuaInterface.LuaCSFunction(LineMono2Wrap.get_offset_y), new LuaInterface.LuaCSFunction(LineMono2Wrap.set_offset_y));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Snapshot(System.IntPtr L)
	{
		int result;
		try
		{
			// Only self is expected, so a call such as line:Snapshot(x) with an extra argument is
			// rejected as a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LineMono2 lineMono = (LineMono2)LuaInterface.ToLua.CheckObject(L, 1, typeof(LineMono2));
			lineMono.Snapshot();
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Clear(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LineMono2 lineMono = (LineMono2)LuaInterface.ToLua.CheckObject(L, 1, typeof(LineMono2));
			lineMono.Clear();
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
			// Unity's overloaded == is used here too, so a destroyed LineMono2 equals nil.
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

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_isDrawLine(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// obj is assigned before the cast so the catch can still see it. If slot 1 is nil, the
			// cast gives null and reading the field throws. The catch then replaces the text with
			// "attempt to index isDrawLine on a nil value".
			obj = LuaInterface.ToLua.ToObject(L, 1);
			// A value that is not a LineMono2 fails this cast; because obj is then non-null, the
			// exception's own message is reported.
			LineMono2 lineMono = (LineMono2)obj;
			bool isDrawLine = lineMono.isDrawLine;
			LuaInterface.LuaDLL.lua_pushboolean(L, isDrawLine);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isDrawLine on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_offset_x(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LineMono2 lineMono = (LineMono2)obj;
			float num = lineMono.offset_x;
			// The float is widened to double for Lua, so 0.1f comes back as about 0.100000001, not
			// exactly 0.1.
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index offset_x on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_offset_y(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LineMono2 lineMono = (LineMono2)obj;
			float num = lineMono.offset_y;
			LuaInterface.LuaDLL.lua_pushnumber(L, (double)num);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index offset_y on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_isDrawLine(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LineMono2 lineMono = (LineMono2)obj;
			// The new value is read from slot 2 and checked as a Lua boolean before the field is
			// touched, so a failed check leaves isDrawLine unchanged.
			bool flag = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			lineMono.isDrawLine = flag;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index isDrawLine on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_offset_x(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LineMono2 lineMono = (LineMono2)obj;
			// The Lua double is narrowed to float, so digits beyond about seven significant
			// figures are lost on assignment.
			float offset_x = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			lineMono.offset_x = offset_x;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index offset_x on a nil value");
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_offset_y(System.IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = LuaInterface.ToLua.ToObject(L, 1);
			LineMono2 lineMono = (LineMono2)obj;
			// The same narrowing applies here; a value read back through get_offset_y may differ
			// slightly from the one assigned.
			float offset_y = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			lineMono.offset_y = offset_y;
			result = 0;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, (obj != null) ? e.Message : "attempt to index offset_y on a nil value");
		}
		return result;
	}
}
