/// <summary>
/// Binds CountDownSprite to Lua. Register declares the class with MonoBehaviour as its base. It
/// exposes two methods, equality, tostring and a read-only IsCountDown. Each callback reads its
/// arguments from the Lua stack, with the object at index 1, and calls the C# member. It returns
/// how many values it pushed. Exceptions become Lua errors through toluaL_exception.
/// </summary>
public class CountDownSpriteWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(CountDownSprite), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("StartCountDown", new LuaInterface.LuaCSFunction(StartCountDown));
		L.RegFunction("Update", new LuaInterface.LuaCSFunction(Update));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		// The setter is null, so IsCountDown can be read from Lua but not assigned.
		L.RegVar("IsCountDown", new LuaInterface.LuaCSFunction(get_IsCountDown), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StartCountDown(System.IntPtr L)
	{
		try
		{
			// The count includes the object itself, so StartCountDown takes exactly one real
			// argument.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CountDownSprite obj = (CountDownSprite)LuaInterface.ToLua.CheckObject(L, 1, typeof(CountDownSprite));
			// The Lua number is read as a double and narrowed to float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.StartCountDown(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Update(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CountDownSprite obj = (CountDownSprite)LuaInterface.ToLua.CheckObject(L, 1, typeof(CountDownSprite));
			obj.Update();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_IsCountDown(System.IntPtr L)
	{
		// o is declared outside the try block so the catch can tell a nil receiver apart from
		// other failures.
		object o = null;

		try
		{
			// ToObject does not check the type. A wrong type fails on the cast, and its message is
			// reported.
			o = LuaInterface.ToLua.ToObject(L, 1);
			CountDownSprite obj = (CountDownSprite)o;
			bool ret = obj.IsCountDown;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsCountDown on a nil value" : e.Message);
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
			// This uses Unity's overloaded ==, so a destroyed object compares equal to nil.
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
		// There is no try here. Nil gives nil, and any other object gives its ToString text.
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
