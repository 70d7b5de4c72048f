/// <summary>
/// Exposes UnityEngine.Component to Lua. Register opens a class entry for Component with
/// UnityEngine.Object as its base, attaches one method, the equality and string metamethods and
/// three properties, then closes the entry, so every RegFunction and RegVar call has to sit between
/// BeginClass and EndClass. Each callback reads its receiver and arguments from the Lua stack,
/// calls the Unity member, pushes any result and returns how many values it pushed. Except for
/// Lua_ToString, each body catches C# exceptions and hands them to toluaL_exception, so they
/// surface as Lua errors instead of escaping into native code.
/// </summary>
public class UnityEngine_ComponentWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Component), typeof(UnityEngine.Object), null);
		L.RegFunction("GetComponent", new LuaInterface.LuaCSFunction(GetComponent));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// A null setter makes gameObject read-only from Lua; of the three properties, only name
		// gets a setter here.
		L.RegVar("gameObject", new LuaInterface.LuaCSFunction(get_gameObject), null);
		L.RegVar("transform", new LuaInterface.LuaCSFunction(get_transform), null);
		L.RegVar("name", new LuaInterface.LuaCSFunction(get_name), new LuaInterface.LuaCSFunction(set_name));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets these static methods be handed to native Lua as callbacks under
	/// ahead-of-time compilation such as IL2CPP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetComponent(System.IntPtr L)
	{
		try
		{
			// The count includes the receiver, so comp:GetComponent("Rigidbody") leaves 2 values:
			// the component at index 1 and the string at index 2. The Type branch is tested before
			// the string branch, and anything else, such as a missing argument, falls through to
			// luaL_throw.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2 && LuaInterface.ToLua.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(System.Type)))
			{
				UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Component));
				System.Type arg0 = (System.Type)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Type));
				// Unity returns null when the component's GameObject carries no component of that
				// type.
				UnityEngine.Component o = obj.GetComponent(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.ToLua.CheckTypes(L, 1, typeof(UnityEngine.Component), typeof(string)))
			{
				UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Component));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				UnityEngine.Component o = obj.GetComponent(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.Component.GetComponent");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_gameObject(System.IntPtr L)
	{
		try
		{
			// Getters use ToObject without a type check, so an object of another type fails the
			// cast with InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.gameObject);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_transform(System.IntPtr L)
	{
		try
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.transform);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_name(System.IntPtr L)
	{
		try
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.LuaDLL.lua_pushstring(L, obj.name);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_name(System.IntPtr L)
	{
		try
		{
			UnityEngine.Component obj = (UnityEngine.Component)LuaInterface.ToLua.ToObject(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.name = arg0;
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
