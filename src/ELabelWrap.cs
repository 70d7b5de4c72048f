/// <summary>
/// Exposes the ELabel MonoBehaviour to Lua through ToLua-style callbacks. Register declares the Lua
/// class and binds each Lua-visible name to one of the static functions below. Each callback takes
/// its target ELabel from stack slot 1 and its value from slot 2, reads or writes one member, and
/// returns how many values it pushed. Exceptions are caught and handed to toluaL_exception, which
/// turns them into Lua errors. Some names have a getter only and some a setter only, so the Lua
/// surface is narrower than the fields the callbacks touch.
/// </summary>
public class ELabelWrap {
	public ELabelWrap() {
	}
	/// <summary>
	/// BeginClass and EndClass bracket the registrations, so every RegFunction and RegVar call
	/// between them lands on the ELabel class, with MonoBehaviour as its Lua base. A null getter
	/// makes a name write-only from Lua, and a null setter makes it read-only.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(ELabel), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("RegisterEquipmentFunc", new LuaInterface.LuaCSFunction(RegisterEquipmentFunc));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(Lua_ToString));
		L.RegVar("mLabel", new LuaInterface.LuaCSFunction(get_mLabel), new LuaInterface.LuaCSFunction(set_mLabel));
		L.RegVar("mSprite", new LuaInterface.LuaCSFunction(get_mSprite), new LuaInterface.LuaCSFunction(set_mSprite));
		// estring, isme, isEquipment, equipmentStr and equipmentQuality register only a setter, so
		// Lua can assign them but has no getter for them here.
		L.RegVar("estring", null, new LuaInterface.LuaCSFunction(set_estring));
		// offsetX, offsety and padding register only a getter, so Lua has no setter for them.
		L.RegVar("offsetX", new LuaInterface.LuaCSFunction(get_offsetX), null);
		L.RegVar("offsety", new LuaInterface.LuaCSFunction(get_offsety), null);
		L.RegVar("wight", new LuaInterface.LuaCSFunction(get_wight), new LuaInterface.LuaCSFunction(set_wight));
		L.RegVar("padding", new LuaInterface.LuaCSFunction(get_padding), null);
		L.RegVar("isme", null, new LuaInterface.LuaCSFunction(set_isme));
		L.RegVar("isEquipment", null, new LuaInterface.LuaCSFunction(set_isEquipment));
		L.RegVar("equipmentStr", null, new LuaInterface.LuaCSFunction(set_equipmentStr));
		L.RegVar("equipmentQuality", null, new LuaInterface.LuaCSFunction(set_equipmentQuality));
		L.EndClass();
	}
	/// <summary>
	/// Every callback carries MonoPInvokeCallback because ahead-of-time compiled runtimes such as
	/// IL2CPP need it before a static method can be handed to native Lua as a function pointer.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int RegisterEquipmentFunc(System.IntPtr L) {
		try {
			// Takes exactly two arguments, the ELabel (passed as self by a colon call) and a Lua
			// function. CheckObject and CheckLuaFunction raise when either slot has the wrong
			// type.
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			ELabel obj = (ELabel)LuaInterface.ToLua.CheckObject(L, 1, typeof(ELabel));
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 2);
			obj.RegisterEquipmentFunc(func);
			// Returns zero because nothing is pushed back to Lua.
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used here instead of a checked read, so nil on either side becomes null
			// rather than an error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// The comparison goes through UnityEngine.Object's overloaded ==, so a destroyed
			// object compares equal to nil, not only by reference.
			bool o = obj == arg0;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L) {
		// Runs without a try block and pushes nil when slot 1 yields null. Either way exactly one
		// value is returned.
		object obj = LuaInterface.ToLua.ToObject(L, 1);
		if (obj != null) {
			LuaInterface.LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else {
			LuaInterface.LuaDLL.lua_pushnil(L);
		}
		return 1;
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mLabel(System.IntPtr L) {
		// o is declared outside the try so the catch can tell whether self was nil. For example,
		// if Lua indexes a nil value, o stays null, the cast yields null, and reading mLabel
		// throws. The catch then reports "attempt to index mLabel on a nil value" instead of the
		// raw exception message.
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			UnityEngine.GameObject ret = obj.mLabel;
			// Pushes the GameObject as a ToLua userdata so Lua receives the Unity object itself.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mLabel on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_mSprite(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			UnityEngine.GameObject ret = obj.mSprite;
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mSprite on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_offsetX(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			int ret = obj.offsetX;
			// The int is pushed as a Lua integer. The other integer getters follow the same path.
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index offsetX on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_offsety(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			int ret = obj.offsety;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index offsety on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_wight(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			int ret = obj.wight;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wight on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_padding(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			int ret = obj.padding;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index padding on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mLabel(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			// CheckUnityObject raises when slot 2 is not a GameObject, so a wrong type never
			// reaches the field.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.mLabel = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mLabel on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_mSprite(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.mSprite = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index mSprite on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_estring(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			// CheckString raises when slot 2 cannot be read as a string.
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			obj.estring = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index estring on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_wight(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			// luaL_checknumber returns a double, and the int cast truncates toward zero. For
			// example, 3.7 stores 3 and -2.5 stores -2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.wight = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index wight on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isme(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			// luaL_checkboolean requires a boolean in slot 2, so a value that Lua would merely
			// treat as truthy is not accepted here.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.isme = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isme on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_isEquipment(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			// The setter only stores the flag. Any effect it has depends on ELabel's own code.
			obj.isEquipment = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index isEquipment on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_equipmentStr(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The string is stored as given; this callback does not validate or trim it.
			obj.equipmentStr = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equipmentStr on a nil value" : e.Message);
		}
	}
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_equipmentQuality(System.IntPtr L) {
		object o = null;
		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			ELabel obj = (ELabel)o;
			// Same conversion as wight. A fractional quality such as 2.9 is stored as 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.equipmentQuality = arg0;
			return 0;
		}
		catch(System.Exception e) {
			// As in the other setters, a nil self is reported with the member name rather than the
			// exception text.
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index equipmentQuality on a nil value" : e.Message);
		}
	}
}
