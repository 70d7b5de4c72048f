/// <summary>
/// Exposes SkillCDLabelMono to Lua: IsInCD as a method, CDTime as a read-write property, plus __eq
/// and __tostring. Each callback takes the object from stack slot 1 and returns the number of
/// values it pushes. Exceptions are turned into Lua errors.
/// </summary>
public class SkillCDLabelMonoWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(SkillCDLabelMono), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("IsInCD", new LuaInterface.LuaCSFunction(IsInCD));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// The same name is given a getter and a setter, so Lua can read and assign CDTime.
		L.RegVar("CDTime", new LuaInterface.LuaCSFunction(get_CDTime), new LuaInterface.LuaCSFunction(set_CDTime));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int IsInCD(System.IntPtr L)
	{
		try
		{
			// IsInCD takes only self and pushes a single boolean.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SkillCDLabelMono obj = (SkillCDLabelMono)LuaInterface.ToLua.CheckObject(L, 1, typeof(SkillCDLabelMono));
			bool o = obj.IsInCD();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_CDTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			// ToObject does not check the type, so a wrong or nil receiver is caught by the
			// handler below.
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillCDLabelMono obj = (SkillCDLabelMono)o;
			float ret = obj.CDTime;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			// When the receiver was nil, Lua gets its usual "attempt to index" message instead of
			// the C# exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CDTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_CDTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SkillCDLabelMono obj = (SkillCDLabelMono)o;
			// Lua numbers are doubles and are narrowed to float for CDTime.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.CDTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CDTime on a nil value" : e.Message);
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
			// Unity's Object equality, so two destroyed objects, or a destroyed object and nil,
			// compare equal.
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
		// tostring of nil yields nil.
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
