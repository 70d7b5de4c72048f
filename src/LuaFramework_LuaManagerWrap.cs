/// <summary>
/// ToLua binding for LuaManager, with Manager as its base class, so scripts can call its methods on
/// an instance. Each wrapper for a LuaManager method reads the instance from slot 1 with
/// CheckObject. All of them except CallFunction first check an exact argument count that includes
/// the instance. Each wrapper returns 0 or 1, the number of values pushed, and passes exceptions to
/// toluaL_exception so they surface as Lua errors. The __eq and __tostring entries give LuaManager
/// values equality and string conversion in Lua.
/// </summary>
public class LuaFramework_LuaManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		L.BeginClass(typeof(LuaFramework.LuaManager), typeof(Manager), null);
		L.RegFunction("GetLuaState", new LuaInterface.LuaCSFunction(GetLuaState));
		L.RegFunction("OnResourceInited", new LuaInterface.LuaCSFunction(OnResourceInited));
		L.RegFunction("InitStart", new LuaInterface.LuaCSFunction(InitStart));
		L.RegFunction("InitLuaBundleOK", new LuaInterface.LuaCSFunction(InitLuaBundleOK));
		L.RegFunction("ReLoadLuabundle", new LuaInterface.LuaCSFunction(ReLoadLuabundle));
		L.RegFunction("ReloadVersion", new LuaInterface.LuaCSFunction(ReloadVersion));
		L.RegFunction("loadLuaIndex", new LuaInterface.LuaCSFunction(loadLuaIndex));
		L.RegFunction("DoFile", new LuaInterface.LuaCSFunction(DoFile));
		L.RegFunction("DoString", new LuaInterface.LuaCSFunction(DoString));
		L.RegFunction("CallFunction", new LuaInterface.LuaCSFunction(CallFunction));
		L.RegFunction("LuaGC", new LuaInterface.LuaCSFunction(LuaGC));
		L.RegFunction("Close", new LuaInterface.LuaCSFunction(Close));
		// Binding op_Equality as __eq makes == between two such values in Lua use
		// UnityEngine.Object equality instead of raw identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetLuaState(System.IntPtr L)
	{
		try
		{
			// One argument means the instance alone, as in mgr:GetLuaState().
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// If slot 1 is not a LuaManager, CheckObject fails and the call ends as a Lua error.
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			LuaInterface.LuaState o = obj.GetLuaState();
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int OnResourceInited(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.OnResourceInited();
			// Returning 0 after a call with no result pushes nothing back to Lua.
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitStart(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.InitStart();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int InitLuaBundleOK(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.InitLuaBundleOK();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReLoadLuabundle(System.IntPtr L)
	{
		try
		{
			// Two arguments: the instance and a Lua function.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			// DelegateFactory wraps the Lua function in a System.Action so the C# side can invoke
			// it like any delegate.
			System.Action arg0 = (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), LuaInterface.ToLua.CheckLuaFunction(L, 2));
			obj.ReLoadLuabundle(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ReloadVersion(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.ReloadVersion();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int loadLuaIndex(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.loadLuaIndex();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DoFile(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			object[] o = obj.DoFile(arg0);
			// DoFile's object[] result is pushed as one value, the array, not spread into separate
			// Lua results.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int DoString(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			object[] o = obj.DoString(arg0);
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CallFunction(System.IntPtr L)
	{
		try
		{
			// CallFunction accepts a variable number of arguments, so there is no CheckArgsCount;
			// lua_gettop gives the total, including the instance and the name.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The remaining count-2 values from slot 3 onward become the parameter array; for
			// mgr:CallFunction("M.f", 1, 2) the top is 4, so slots 3 and 4 give {1, 2}.
			object[] arg1 = LuaInterface.ToLua.ToParamsObject(L, 3, count - 2);
			object[] o = obj.CallFunction(arg0, arg1);
			// As with DoFile, the whole result array is pushed as a single value.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int LuaGC(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.LuaGC();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int Close(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaManager obj = (LuaFramework.LuaManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.LuaManager));
			obj.Close();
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
			// The casts throw for a value that is not a UnityEngine.Object, and the catch turns
			// that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's == also treats a destroyed object as equal to null.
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
		// Slot 1 is converted with ToString, or nil is pushed when it holds no object.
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
