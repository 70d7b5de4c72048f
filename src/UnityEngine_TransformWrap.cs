/// <summary>
/// Binds UnityEngine.Transform to Lua with Component as its base type. It covers hierarchy
/// navigation (GetChild, Find, FindChild, parent, childCount), placement (localPosition,
/// localScale, position), the gameObject and name members, GetComponent and the two metamethods.
/// Methods check the receiver and the argument count or types before calling Unity. Property
/// accessors take the receiver with ToObject and let a failed cast or a Unity exception reach the
/// catch block, which reports it as a Lua error. Vector3 values cross the boundary through
/// ToLua.Push and ToLua.ToVector3.
/// </summary>
public class UnityEngine_TransformWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.Transform), typeof(UnityEngine.Component), null);
		L.RegFunction("GetChild", new LuaInterface.LuaCSFunction(GetChild));
		L.RegFunction("Find", new LuaInterface.LuaCSFunction(Find));
		L.RegFunction("FindChild", new LuaInterface.LuaCSFunction(FindChild));
		L.RegFunction("GetComponent", new LuaInterface.LuaCSFunction(GetComponent));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("parent", new LuaInterface.LuaCSFunction(get_parent), new LuaInterface.LuaCSFunction(set_parent));
		L.RegVar("childCount", new LuaInterface.LuaCSFunction(get_childCount), null);
		L.RegVar("localPosition", new LuaInterface.LuaCSFunction(get_localPosition), new LuaInterface.LuaCSFunction(set_localPosition));
		L.RegVar("localScale", new LuaInterface.LuaCSFunction(get_localScale), new LuaInterface.LuaCSFunction(set_localScale));
		L.RegVar("position", new LuaInterface.LuaCSFunction(get_position), new LuaInterface.LuaCSFunction(set_position));
		L.RegVar("gameObject", new LuaInterface.LuaCSFunction(get_gameObject), null);
		L.RegVar("name", new LuaInterface.LuaCSFunction(get_name), new LuaInterface.LuaCSFunction(set_name));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetChild(System.IntPtr L)
	{
		try
		{
			// This takes the receiver plus an index: t:GetChild(0) returns the first child. Valid
			// indices run from 0 to childCount - 1, and Unity throws for any other index, which
			// becomes a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Transform));
			// The double is truncated toward zero, so GetChild(1.9) reads child 1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Transform o = obj.GetChild(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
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
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Transform));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Transform.Find looks among direct children by name, or follows a path such as
			// "Panel/Button" one level per segment, and gives null when nothing matches.
			UnityEngine.Transform o = obj.Find(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int FindChild(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Transform));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// FindChild is Unity's older name for the same lookup as Find, so the two bindings
			// return the same result for the same name.
			UnityEngine.Transform o = obj.FindChild(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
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
			// A Type argument is matched before a string argument. With any other count or types,
			// the call ends in luaL_throw, whose message names Transform.GetComponent.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2 && LuaInterface.ToLua.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(System.Type)))
			{
				UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Transform));
				System.Type arg0 = (System.Type)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Type));
				UnityEngine.Component o = obj.GetComponent(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && LuaInterface.ToLua.CheckTypes(L, 1, typeof(UnityEngine.Transform), typeof(string)))
			{
				UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.CheckObject(L, 1, typeof(UnityEngine.Transform));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				UnityEngine.Component o = obj.GetComponent(arg0);
				LuaInterface.ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: UnityEngine.Transform.GetComponent");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_parent(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			// A root transform has a null parent.
			LuaInterface.ToLua.Push(L, obj.parent);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_parent(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			// CheckUnityObject validates that the value at index 2 is a Transform, unlike the
			// unchecked ToObject used for the receiver.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			// Unity's parent setter keeps the world position, rotation and scale and adjusts the
			// local values; assigning null makes the transform a root.
			obj.parent = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_childCount(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			// This counts only direct children: a transform with two children that each have three
			// children reports 2.
			LuaInterface.LuaDLL.lua_pushinteger(L, obj.childCount);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_localPosition(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			// localPosition is relative to the parent; for a root transform it equals position.
			LuaInterface.ToLua.Push(L, obj.localPosition);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_localPosition(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			// ToVector3 reads the Lua vector at index 2 into a C# struct. Because Vector3 is a
			// value type, this setter is the only path by which a changed vector reaches the
			// transform.
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.localPosition = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_localScale(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			// localScale is relative to the parent, so a child with localScale (1,1,1) under a
			// parent scaled (2,2,2) appears at twice its size.
			LuaInterface.ToLua.Push(L, obj.localScale);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_localScale(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			obj.localScale = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int get_position(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.position);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int set_position(System.IntPtr L)
	{
		try
		{
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Vector3 arg0 = LuaInterface.ToLua.ToVector3(L, 2);
			// Setting position takes world coordinates, and Unity derives localPosition from them.
			// With a parent at (5,0,0) and no rotation or scaling, t.position = (6,0,0) gives a
			// localPosition of (1,0,0).
			obj.position = arg0;
			return 0;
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
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			LuaInterface.ToLua.Push(L, obj.gameObject);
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
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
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
			UnityEngine.Transform obj = (UnityEngine.Transform)LuaInterface.ToLua.ToObject(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// This renames the GameObject itself, since a component shares its GameObject's name.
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
			// Unity's == on UnityEngine.Object makes two Lua references to the same Transform
			// compare equal, and a destroyed Transform equals null.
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
