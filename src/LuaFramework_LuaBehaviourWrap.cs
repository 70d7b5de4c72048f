/// <summary>
/// Exposes LuaFramework.LuaBehaviour to Lua through ToLua, so scripts can call its update, asset,
/// texture, input, timer and HTTP methods and compare or print instances. Register is called once
/// with a LuaState and binds each Lua name to a static callback. Each callback follows the same
/// path: it checks the exact argument count, reads the behaviour from stack slot 1 and the
/// remaining arguments from slots 2 and 3, forwards them to the matching LuaBehaviour method, and
/// returns how many values it pushed back. Any exception in the callbacks that use try becomes a
/// Lua error instead of escaping into native code.
/// </summary>
public class LuaFramework_LuaBehaviourWrap
{
	/// <summary>
	/// Must run while the LuaState is open. Every RegFunction call has to fall between BeginClass
	/// and EndClass, because those two calls open and close the table that the functions are stored
	/// in.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Registers LuaBehaviour with Base as its parent in the Lua type table, so members bound
		// for Base can also be looked up from a LuaBehaviour instance.
		L.BeginClass(typeof(LuaFramework.LuaBehaviour), typeof(Base));
		// The string is the name Lua scripts call, for example behaviour:ReigsterUpdate(fn), so it
		// must keep this exact spelling even where it differs from usual English.
		L.RegFunction("ReigsterUpdate", new LuaInterface.LuaCSFunction(ReigsterUpdate));
		L.RegFunction("RemoveUpdate", new LuaInterface.LuaCSFunction(RemoveUpdate));
		L.RegFunction("OnInit", new LuaInterface.LuaCSFunction(OnInit));
		L.RegFunction("LoadAsset", new LuaInterface.LuaCSFunction(LoadAsset));
		L.RegFunction("AddResource", new LuaInterface.LuaCSFunction(AddResource));
		L.RegFunction("SetUITextureNow", new LuaInterface.LuaCSFunction(SetUITextureNow));
		L.RegFunction("SetUITexture", new LuaInterface.LuaCSFunction(SetUITexture));
		L.RegFunction("SetUITexturePerfect", new LuaInterface.LuaCSFunction(SetUITexturePerfect));
		L.RegFunction("SetRenderMainTexture", new LuaInterface.LuaCSFunction(SetRenderMainTexture));
		L.RegFunction("SetUITextureByUrl", new LuaInterface.LuaCSFunction(SetUITextureByUrl));
		L.RegFunction("AddClick", new LuaInterface.LuaCSFunction(AddClick));
		L.RegFunction("AddPress", new LuaInterface.LuaCSFunction(AddPress));
		L.RegFunction("AddDragOut", new LuaInterface.LuaCSFunction(AddDragOut));
		L.RegFunction("AddDragEnd", new LuaInterface.LuaCSFunction(AddDragEnd));
		L.RegFunction("AddOnDrag", new LuaInterface.LuaCSFunction(AddOnDrag));
		// The input listeners take a UIInput rather than a GameObject as their target. The rest of
		// the registration follows the same name-to-callback pattern.
		L.RegFunction("AddInputOnSubmitListener",
			new LuaInterface.LuaCSFunction(AddInputOnSubmitListener));
		L.RegFunction("AddInputOnChangeListener",
			new LuaInterface.LuaCSFunction(AddInputOnChangeListener));
		L.RegFunction("MonoBehaviourInvoke", new LuaInterface.LuaCSFunction(MonoBehaviourInvoke));
		L.RegFunction("RemoveClick", new LuaInterface.LuaCSFunction(RemoveClick));
		L.RegFunction("ClearClick", new LuaInterface.LuaCSFunction(ClearClick));
		L.RegFunction("HttpRequest", new LuaInterface.LuaCSFunction(HttpRequest));
		// Binding __eq makes Lua's == operator on two wrapped objects call op_Equality instead of
		// comparing userdata identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		// Binding __tostring lets tostring() and print() in Lua show the C# object's ToString
		// text.
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the static method as callable from native Lua code, which AOT targets
	/// such as IL2CPP need in order to build a native entry point for it.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int ReigsterUpdate(System.IntPtr L)
	{
		try
		{
			// Requires exactly two arguments: the behaviour itself (passed implicitly by a colon
			// call) and the function. A call with one or three arguments throws here, and the
			// throw becomes a Lua error.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Slot 1 holds self, and the check rejects any userdata that is not a LuaBehaviour
			// before the cast.
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			luaBehaviour.ReigsterUpdate(luafunc);
			// Returns zero because nothing was pushed, so Lua receives no return values.
			return 0;
		}
		catch (System.Exception e)
		{
			// Turns the C# exception into a Lua error on this state. The value it returns is
			// handed straight back to Lua as the result count.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int RemoveUpdate(System.IntPtr L)
	{
		try
		{
			// Takes only self, since the call clears whatever update function is registered on
			// this instance.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			luaBehaviour.RemoveUpdate();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int OnInit(System.IntPtr L)
	{
		try
		{
			// Takes only self, so Lua can start the behaviour's initialization on demand.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			luaBehaviour.OnInit();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int LoadAsset(System.IntPtr L)
	{
		try
		{
			// Takes three arguments in the order self, url and callback. For example,
			// behaviour:LoadAsset("ui/panel", fn) has 3 arguments and passes this check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			string url = LuaInterface.ToLua.CheckString(L, 2);
			// The callback is wrapped as a LuaFunction reference, which lets LuaBehaviour call it
			// later, after this stack frame has returned.
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.LoadAsset(url, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddResource(System.IntPtr L)
	{
		try
		{
			// Takes two arguments, self and a url string, and no callback.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			string url = LuaInterface.ToLua.CheckString(L, 2);
			luaBehaviour.AddResource(url);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int SetUITextureNow(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			// CheckUnityObject checks that slot 2 holds a UITexture before the cast. A GameObject
			// passed here fails the check instead of being converted.
			UITexture t = (UITexture) LuaInterface.ToLua.CheckUnityObject(L, 2, typeof (UITexture));
			string url = LuaInterface.ToLua.CheckString(L, 3);
			luaBehaviour.SetUITextureNow(t, url);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int SetUITexture(System.IntPtr L)
	{
		try
		{
			// Has the same three-argument form (self, UITexture, url) as SetUITextureNow. The two
			// differ only in which LuaBehaviour method receives the arguments.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UITexture t = (UITexture) LuaInterface.ToLua.CheckUnityObject(L, 2, typeof (UITexture));
			string url = LuaInterface.ToLua.CheckString(L, 3);
			luaBehaviour.SetUITexture(t, url);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int SetUITexturePerfect(System.IntPtr L)
	{
		try
		{
			// Also takes self, UITexture and url, and forwards them to SetUITexturePerfect.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UITexture t = (UITexture) LuaInterface.ToLua.CheckUnityObject(L, 2, typeof (UITexture));
			string url = LuaInterface.ToLua.CheckString(L, 3);
			luaBehaviour.SetUITexturePerfect(t, url);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int SetRenderMainTexture(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			// Unlike the UITexture setters, this takes a GameObject in slot 2, so a UITexture
			// component passed from Lua is rejected here.
			UnityEngine.GameObject gameObject = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			string url = LuaInterface.ToLua.CheckString(L, 3);
			luaBehaviour.SetRenderMainTexture(gameObject, url);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int SetUITextureByUrl(System.IntPtr L)
	{
		try
		{
			// Takes the same three arguments as the other UITexture setters.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UITexture t = (UITexture) LuaInterface.ToLua.CheckUnityObject(L, 2, typeof (UITexture));
			string url = LuaInterface.ToLua.CheckString(L, 3);
			luaBehaviour.SetUITextureByUrl(t, url);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddClick(System.IntPtr L)
	{
		try
		{
			// The click, press and drag registrars all share this shape: self, a target GameObject
			// in slot 2 and a Lua callback in slot 3.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UnityEngine.GameObject go = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddClick(go, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddPress(System.IntPtr L)
	{
		try
		{
			// Has the same argument layout as AddClick and forwards the pair to AddPress.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UnityEngine.GameObject go = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddPress(go, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddDragOut(System.IntPtr L)
	{
		try
		{
			// Uses the GameObject-plus-callback layout again and forwards to AddDragOut.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UnityEngine.GameObject go = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddDragOut(go, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddDragEnd(System.IntPtr L)
	{
		try
		{
			// Forwards the target and callback to AddDragEnd after the same three-argument check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UnityEngine.GameObject go = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddDragEnd(go, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddOnDrag(System.IntPtr L)
	{
		try
		{
			// Forwards the target and callback to AddOnDrag after the same three-argument check.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UnityEngine.GameObject go = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddOnDrag(go, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddInputOnSubmitListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			// The target must be a UIInput component, so passing its GameObject fails this check.
			UIInput input = (UIInput) LuaInterface.ToLua.CheckUnityObject(L, 2, typeof (UIInput));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddInputOnSubmitListener(input, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int AddInputOnChangeListener(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			// Uses the same UIInput-plus-callback layout as the submit listener.
			UIInput input = (UIInput) LuaInterface.ToLua.CheckUnityObject(L, 2, typeof (UIInput));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.AddInputOnChangeListener(input, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int MonoBehaviourInvoke(System.IntPtr L)
	{
		try
		{
			// The argument order is self, function, delay, so the callback comes before the number
			// here, unlike the url-first methods.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			// luaL_checknumber returns a double, and it raises a Lua error if slot 3 is not a
			// number. The cast narrows the value to float, so 0.1 arrives as the nearest float
			// value and not exactly 0.1.
			float t = (float) LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			luaBehaviour.MonoBehaviourInvoke(luafunc, t);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int RemoveClick(System.IntPtr L)
	{
		try
		{
			// Takes self and the GameObject whose click binding is removed. No callback is needed
			// to identify the binding.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			UnityEngine.GameObject go = (UnityEngine.GameObject) LuaInterface.ToLua.CheckUnityObject(L, 2,
				typeof (UnityEngine.GameObject));
			luaBehaviour.RemoveClick(go);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int ClearClick(System.IntPtr L)
	{
		try
		{
			// Takes only self, because it clears every click binding on this behaviour at once.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			luaBehaviour.ClearClick();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int HttpRequest(System.IntPtr L)
	{
		try
		{
			// Takes self, a url string and a callback, in the same order as LoadAsset.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			LuaFramework.LuaBehaviour luaBehaviour = (LuaFramework.LuaBehaviour) LuaInterface.ToLua.CheckObject(
				L, 1, typeof (LuaFramework.LuaBehaviour));
			string url = LuaInterface.ToLua.CheckString(L, 2);
			LuaInterface.LuaFunction luafunc = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			luaBehaviour.HttpRequest(url, luafunc);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int op_Equality(System.IntPtr L)
	{
		try
		{
			// Lua passes both operands of == to __eq, so exactly two are expected.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject reads the slot without a type check. A wrapped value that is not a
			// UnityEngine.Object makes this cast throw, and the catch turns that into a Lua error.
			UnityEngine.Object o1 = (UnityEngine.Object) LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object o2 = (UnityEngine.Object) LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which compares by object identity and
			// also treats a destroyed object as equal to null.
			bool o = o1 == o2;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// Returns one because the boolean was pushed as Lua's single result.
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof (LuaInterface.LuaCSFunction))]
	private static int Lua_ToString(System.IntPtr L)
	{
		// Unlike the other callbacks, this one has no try/catch and no argument count check, and
		// it reads only slot 1.
		object obj = LuaInterface.ToLua.ToObject(L, 1);

		// A null object pushes nil instead of calling ToString, so tostring() never dereferences
		// null here.
		if (obj != null)
		{
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			LuaInterface.LuaDLL.lua_pushnil(L);
		}

		// Either branch pushes exactly one value, so the count is always one.
		return 1;
	}
}
