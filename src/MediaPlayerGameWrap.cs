/// <summary>
/// Exposes MediaPlayerGame to Lua as a MonoBehaviour subclass: Register binds each Lua name to a
/// static callback. Each callback reads its arguments from the Lua stack, calls the C# member and
/// returns how many values it pushed back. Exceptions are turned into Lua errors by
/// toluaL_exception, so they do not leave the callback. Register must run on a LuaState before Lua
/// code uses these names.
/// </summary>
public class MediaPlayerGameWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(MediaPlayerGame), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("LoadAndPlay", new LuaInterface.LuaCSFunction(LoadAndPlay));
		L.RegFunction("StopAndUnLoad", new LuaInterface.LuaCSFunction(StopAndUnLoad));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LoadAndPlay(System.IntPtr L)
	{
		try
		{
			// Argument 1 is the object itself (self in a colon call), so LoadAndPlay takes exactly
			// two: self and the string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			MediaPlayerGame obj = (MediaPlayerGame)LuaInterface.ToLua.CheckObject(L, 1, typeof(MediaPlayerGame));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.LoadAndPlay(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int StopAndUnLoad(System.IntPtr L)
	{
		try
		{
			// Only self is passed, so any extra argument is rejected.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			MediaPlayerGame obj = (MediaPlayerGame)LuaInterface.ToLua.CheckObject(L, 1, typeof(MediaPlayerGame));
			obj.StopAndUnLoad();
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
			// This is UnityEngine.Object equality, so a destroyed object compares equal to nil.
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

		// A nil receiver yields nil instead of a string.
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
