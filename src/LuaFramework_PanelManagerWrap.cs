/// <summary>
/// Exposes LuaFramework.PanelManager to Lua through tolua. Register builds the class table once,
/// and after that each static callback unpacks the Lua stack, calls the matching PanelManager
/// method and pushes any result back. The instance methods expect the manager in stack slot 1, so
/// Lua must call them with colon syntax, as in mgr:ClosePanel(name). Each callback returns how many
/// values it left on the stack: 0 for void methods, and 1 for GetPanelState, __eq and __tostring.
/// C# exceptions raised inside the try blocks become Lua errors instead of escaping into native
/// code.
/// </summary>
public class LuaFramework_PanelManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Declaring Manager as the base lets tolua resolve inherited members through the base
		// registration. Every RegFunction call attaches to the class opened here, so all of them
		// must stay between BeginClass and EndClass.
		L.BeginClass(typeof(LuaFramework.PanelManager), typeof(Manager), null);
		// The string is the key that Lua code indexes and the delegate is the callback it reaches.
		// Renaming the C# callback leaves scripts working, but changing the string breaks every
		// script that uses the old name.
		L.RegFunction("CreatePanel", new LuaInterface.LuaCSFunction(CreatePanel));
		L.RegFunction("CreateTipPanel", new LuaInterface.LuaCSFunction(CreateTipPanel));
		L.RegFunction("CreateCameraRender", new LuaInterface.LuaCSFunction(CreateCameraRender));
		L.RegFunction("CloseOther", new LuaInterface.LuaCSFunction(CloseOther));
		// The Lua-visible name keeps the exact casing ForceCLosePanel, which matches the C#
		// method, so scripts have to use that spelling.
		L.RegFunction("ForceCLosePanel", new LuaInterface.LuaCSFunction(ForceCLosePanel));
		L.RegFunction("ClosePanel", new LuaInterface.LuaCSFunction(ClosePanel));
		L.RegFunction("HideEffectObj", new LuaInterface.LuaCSFunction(HideEffectObj));
		L.RegFunction("HidePanel", new LuaInterface.LuaCSFunction(HidePanel));
		L.RegFunction("ShowPanel", new LuaInterface.LuaCSFunction(ShowPanel));
		L.RegFunction("CloseAllPanel", new LuaInterface.LuaCSFunction(CloseAllPanel));
		L.RegFunction("CloseAllPanelNotLoading", new LuaInterface.LuaCSFunction(CloseAllPanelNotLoading));
		L.RegFunction("GetPanelState", new LuaInterface.LuaCSFunction(GetPanelState));
		// Binding __eq routes Lua's == on two of these values through op_Equality, so the
		// comparison is not a raw userdata identity check.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		// __tostring lets Lua's tostring() and print show the wrapped object's C# ToString() text.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreatePanel(System.IntPtr L)
	{
		try
		{
			// lua_gettop counts every passed value, including self, and that count alone picks the
			// overload. mgr:CreatePanel("Bag") gives 2, and mgr:CreatePanel("Bag", onDone) gives
			// 3.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
				// Slot 2 is read as the panel name. If CheckString rejects the value, the call
				// aborts before CreatePanel runs.
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				obj.CreatePanel(arg0);
				return 0;
			}
			else if (count == 3)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				// Slot 3 must hold a Lua function. It is wrapped as a LuaFunction reference and
				// passed to the two-argument overload, and PanelManager decides what happens to
				// it.
				LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
				obj.CreatePanel(arg0, arg1);
				return 0;
			}
			else
			{
				// Any other count, such as 1 (self only) or 4, matches no overload and is reported
				// as a Lua error that names the method.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PanelManager.CreatePanel");
			}
		}
		catch (System.Exception e)
		{
			// Exceptions from the argument checks or from PanelManager itself are converted to a
			// Lua error here, so the C# frames unwind normally before control goes back to Lua.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateTipPanel(System.IntPtr L)
	{
		try
		{
			// Uses the same count-based choice as CreatePanel: 2 values means a name only, and 3
			// means a name plus a Lua callback in slot 3.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				obj.CreateTipPanel(arg0);
				return 0;
			}
			else if (count == 3)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
				obj.CreateTipPanel(arg0, arg1);
				return 0;
			}
			else
			{
				// Reached for any count other than 2 or 3. The error text names CreateTipPanel so
				// a failing script can be traced.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PanelManager.CreateTipPanel");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CreateCameraRender(System.IntPtr L)
	{
		try
		{
			// CreateCameraRender uses the same 2-or-3 dispatch. Any other count falls through to
			// the luaL_throw branch below.
			int count = LuaInterface.LuaDLL.lua_gettop(L);
			if (count == 2)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				obj.CreateCameraRender(arg0);
				return 0;
			}
			else if (count == 3)
			{
				LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
				string arg0 = LuaInterface.ToLua.CheckString(L, 2);
				LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
				obj.CreateCameraRender(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: LuaFramework.PanelManager.CreateCameraRender");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseOther(System.IntPtr L)
	{
		try
		{
			// CheckArgsCount requires exactly 2 values, self and a name. Extra trailing arguments
			// raise an error instead of being ignored.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.CloseOther(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ForceCLosePanel(System.IntPtr L)
	{
		try
		{
			// Has the same shape as ClosePanel below: exactly self plus one string. Only the
			// PanelManager method that gets called differs.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ForceCLosePanel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClosePanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Returns 0 because nothing is pushed, so a Lua caller that assigns the result gets
			// nil.
			obj.ClosePanel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HideEffectObj(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			// CheckUnityObject requires slot 2 to be a UnityEngine.Transform. Any value that is
			// not a Transform, a GameObject included, is rejected.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			obj.HideEffectObj(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int HidePanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// HidePanel and ShowPanel below unpack their arguments the same way. Whatever hidden
			// or shown state results is kept inside PanelManager, not in this callback.
			obj.HidePanel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ShowPanel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.ShowPanel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseAllPanel(System.IntPtr L)
	{
		try
		{
			// CloseAllPanel takes only self, so calling it with any argument fails the count
			// check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			obj.CloseAllPanel();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int CloseAllPanelNotLoading(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			// Like CloseAllPanel, this passes no arguments. Which panels are left open is decided
			// entirely by PanelManager.
			obj.CloseAllPanelNotLoading();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetPanelState(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.PanelManager obj = (LuaFramework.PanelManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(LuaFramework.PanelManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The bool from GetPanelState is pushed as a Lua boolean, so Lua always gets true or
			// false.
			bool o = obj.GetPanelState(arg0);
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// Returning 1 tells Lua there is exactly one result on the stack above the arguments.
			return 1;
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
			// Both operands are cast to UnityEngine.Object. A value of another type throws
			// InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Uses UnityEngine.Object's overloaded ==, so the result follows Unity's rules, under
			// which a destroyed object compares equal to null.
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
		// Lua_ToString has no try block. It only reads slot 1 and pushes exactly one value.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// Nil is pushed when slot 1 yields no object, so tostring still gets a result instead
			// of failing.
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		return 1;
	}
}
