/// <summary>
/// Binds UnityEngine.GameObject to Lua with UnityEngine.Object as its base type. Register lists
/// three methods (SetActive, GetComponent and the static Find), the two metamethods and six
/// properties, of which layer, tag and name can also be assigned. Instance methods expect the
/// receiver at stack index 1, which a Lua colon call supplies, while Find is static and takes its
/// one argument at index 1. Methods validate input with CheckArgsCount, CheckTypes and CheckObject,
/// whereas property accessors fetch the receiver with an unchecked ToObject and rely on the cast
/// and the catch block.
/// </summary>
public class UnityEngine_GameObjectWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.GameObject), typeof(UnityEngine.Object), null);
		L.RegFunction("SetActive", new LuaInterface.LuaCSFunction(SetActive));
		L.RegFunction("GetComponent", new LuaInterface.LuaCSFunction(GetComponent));
		L.RegFunction("Find", new LuaInterface.LuaCSFunction(Find));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("transform", new LuaInterface.LuaCSFunction(get_transform), null);
		L.RegVar("layer", new LuaInterface.LuaCSFunction(get_layer), new LuaInterface.LuaCSFunction(set_layer));
		L.RegVar("tag", new LuaInterface.LuaCSFunction(get_tag), new LuaInterface.LuaCSFunction(set_tag));
		L.RegVar("activeSelf", new LuaInterface.LuaCSFunction(get_activeSelf), null);
		L.RegVar("activeInHierarchy", new LuaInterface.LuaCSFunction(get_activeInHierarchy), null);
		L.RegVar("name", new LuaInterface.LuaCSFunction(get_name), new LuaInterface.LuaCSFunction(set_name));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int SetActive(System.IntPtr L)
	{
		try
		{
			// Exactly two values are required: go:SetActive(false) passes the GameObject and the
			// flag, while go:SetActive() or extra arguments fail here.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetActive(arg0);
			// Zero tells Lua that the call returns nothing.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetComponent(System.IntPtr L)
	{
		try
		{
			// A Type argument is tried first and a string second; the string form asks Unity for
			// the component by its type name.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2 && LuaInterface.ToLua.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(System.Type)))
			{
				UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				System.Type arg0 = (System.Type)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Type));
				UnityEngine.Component o = obj.GetComponent(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.ToLua.CheckTypes(L, 1, typeof(UnityEngine.GameObject), typeof(string)))
			{
				UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.GameObject));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				UnityEngine.Component o = obj.GetComponent(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.GameObject.GetComponent");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Find(System.IntPtr L)
	{
		try
		{
			// Exactly one argument is allowed: GameObject.Find("UI/Panel") works, but a colon call
			// such as GameObject:Find("UI/Panel") also passes the class table and is rejected by
			// the count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			// Unity's Find searches only active objects, accepts a path with '/' separators and
			// gives null when nothing matches.
			UnityEngine.GameObject o = UnityEngine.GameObject.Find(arg0);
			LuaInterface.ToLua.Push(L, o);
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
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.transform);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_layer(System.IntPtr L)
	{
		try
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			// layer is the layer index as an integer, not a bit mask; the mask for it is 1 <<
			// layer.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.layer);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_layer(System.IntPtr L)
	{
		try
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			// luaL_checknumber yields a double, and the cast truncates toward zero, so 8.9 becomes
			// layer 8 and -0.5 becomes 0. Nothing here checks the value against Unity's layer
			// range of 0 to 31.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.layer = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_tag(System.IntPtr L)
	{
		try
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.LuaDLL.lua_pushstring(L, obj.tag);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_tag(System.IntPtr L)
	{
		try
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Unity throws when the tag is not defined in the project's tag list, and the catch
			// converts that into a Lua error.
			obj.tag = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activeSelf(System.IntPtr L)
	{
		try
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			// activeSelf is the object's own flag. It stays true for a child whose parent is
			// inactive, while activeInHierarchy for that child is false.
			LuaInterface.LuaDLL.lua_pushboolean(L, obj.activeSelf);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_activeInHierarchy(System.IntPtr L)
	{
		try
		{
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.LuaDLL.lua_pushboolean(L, obj.activeInHierarchy);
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
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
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
			UnityEngine.GameObject obj = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 1);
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
		// When index 1 yields no object, this pushes nil rather than raising an error; otherwise
		// the text is the object's C# ToString result.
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
