/// <summary>
/// Exposes TalkingDataManager to Lua through ToLua. Register declares the class with MonoBehaviour
/// as its base and binds each Lua name to a static callback. Each callback checks the argument
/// count, reads its arguments from the Lua stack, forwards them to the TalkingDataManager method of
/// the same name and returns how many values it pushed back. Instance methods take the object at
/// index 1, as a Lua colon call passes it. Only GetInstance, __eq and __tostring push a result.
/// Exceptions inside a callback are caught and handed to toluaL_exception, which reports them to
/// Lua as errors; Lua_ToString has no such handler.
/// </summary>
public class TalkingDataManagerWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// All RegFunction calls must sit between BeginClass and EndClass, since they fill the
		// class table that BeginClass opens and EndClass closes.
		L.BeginClass(typeof(TalkingDataManager), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("GetInstance", new LuaInterface.LuaCSFunction(GetInstance));
		L.RegFunction("TalkingDataStart", new LuaInterface.LuaCSFunction(TalkingDataStart));
		L.RegFunction("TDEnd", new LuaInterface.LuaCSFunction(TDEnd));
		L.RegFunction("TDSetAccount", new LuaInterface.LuaCSFunction(TDSetAccount));
		L.RegFunction("TDSetAccountName", new LuaInterface.LuaCSFunction(TDSetAccountName));
		L.RegFunction("TDSetGameServer", new LuaInterface.LuaCSFunction(TDSetGameServer));
		L.RegFunction("TDSetLevel", new LuaInterface.LuaCSFunction(TDSetLevel));
		L.RegFunction("TDOnChargeRequest", new LuaInterface.LuaCSFunction(TDOnChargeRequest));
		L.RegFunction("TDOnChargeSuccess", new LuaInterface.LuaCSFunction(TDOnChargeSuccess));
		L.RegFunction("TDOnReward", new LuaInterface.LuaCSFunction(TDOnReward));
		L.RegFunction("TDOnPurchase", new LuaInterface.LuaCSFunction(TDOnPurchase));
		L.RegFunction("TDOnUse", new LuaInterface.LuaCSFunction(TDOnUse));
		L.RegFunction("TDOnBegin", new LuaInterface.LuaCSFunction(TDOnBegin));
		L.RegFunction("TDOnCompleted", new LuaInterface.LuaCSFunction(TDOnCompleted));
		L.RegFunction("TDOnFailed", new LuaInterface.LuaCSFunction(TDOnFailed));
		L.RegFunction("AddEvent", new LuaInterface.LuaCSFunction(AddEvent));
		L.RegFunction("ClearEventDic", new LuaInterface.LuaCSFunction(ClearEventDic));
		L.RegFunction("TDOnEvent", new LuaInterface.LuaCSFunction(TDOnEvent));
		// __eq and __tostring are Lua metamethods, so Lua's == and tostring() on a
		// TalkingDataManager reach op_Equality and Lua_ToString.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute lets the native Lua runtime call this static method on ahead-of-time compiled
	/// platforms; the int returned tells Lua how many results sit on the stack.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int GetInstance(System.IntPtr L)
	{
		try
		{
			// GetInstance is called with a dot rather than a colon, so no instance argument is
			// expected and any argument makes the call fail.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			TalkingDataManager o = TalkingDataManager.GetInstance();
			// The instance is left on the stack as the single result, hence the return of 1.
			LuaInterface.ToLua.Push(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			// A failing C# call becomes a Lua error instead of an exception escaping into the
			// native caller.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TalkingDataStart(System.IntPtr L)
	{
		try
		{
			// The count of 3 includes the instance: mgr:TalkingDataStart(a, b) passes mgr, a and
			// b.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			// CheckObject rejects anything at index 1 that is not a TalkingDataManager, for
			// example a string passed by a dot call where the instance belongs.
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.TalkingDataStart(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDEnd(System.IntPtr L)
	{
		try
		{
			// Only the instance is expected, so the count is 1.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			obj.TDEnd();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDSetAccount(System.IntPtr L)
	{
		try
		{
			// Two slots: the instance and one string.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDSetAccount(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDSetAccountName(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDSetAccountName(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDSetGameServer(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDSetGameServer(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDSetLevel(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			// luaL_checknumber yields a double and the cast truncates toward zero, so a Lua value
			// of 12.9 arrives as level 12 and -1.5 as -1.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.TDSetLevel(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnChargeRequest(System.IntPtr L)
	{
		try
		{
			// Seven slots: the instance plus the six values forwarded to TDOnChargeRequest in this
			// order.
			LuaInterface.ToLua.CheckArgsCount(L, 7);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			// The numbers at index 4 and 6 are narrowed from double to float, so 123456789 arrives
			// as 123456792.
			float arg2 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			string arg3 = LuaInterface.ToLua.CheckString(L, 5);
			float arg4 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 6);
			string arg5 = LuaInterface.ToLua.CheckString(L, 7);
			obj.TDOnChargeRequest(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnChargeSuccess(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDOnChargeSuccess(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnReward(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			// Unlike the int and float parameters elsewhere, this number is passed on as the full
			// double.
			double arg0 = LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.TDOnReward(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnPurchase(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 4);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Both numbers are truncated to int, so 2.7 and 1.2 arrive as 2 and 1.
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 4);
			obj.TDOnPurchase(arg0, arg1, arg2);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnUse(System.IntPtr L)
	{
		try
		{
			// Three slots: the instance, a string and a number truncated to int.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			int arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.TDOnUse(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnBegin(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDOnBegin(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnCompleted(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDOnCompleted(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnFailed(System.IntPtr L)
	{
		try
		{
			// TDOnFailed takes one more string than TDOnBegin and TDOnCompleted, so its count is
			// 3.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.TDOnFailed(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int AddEvent(System.IntPtr L)
	{
		try
		{
			// The instance plus two strings, both forwarded unchanged.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.AddEvent(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int ClearEventDic(System.IntPtr L)
	{
		try
		{
			// ClearEventDic takes nothing besides the instance.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			obj.ClearEventDic();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int TDOnEvent(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			TalkingDataManager obj = (TalkingDataManager)LuaInterface.ToLua.CheckObject(L, 1, typeof(TalkingDataManager));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.TDOnEvent(arg0);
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
			// ToObject does no type check, so the cast throws for a value that is not a
			// UnityEngine.Object and the catch turns that into a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object obj2 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, so two references to destroyed objects
			// also compare equal.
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
		// Unlike the other callbacks, this one has no exception handler; it pushes the object's
		// ToString() text, or nil when index 1 holds no object, and returns 1 either way.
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
