/*
 * Exposes the HeroAttribute class to Lua scripts through the ToLua binding layer, so scripts can
 * create instances and read or write each listed data member as if it were a Lua field. Register
 * runs once per LuaState and ties every Lua-visible name to one of the static callbacks below.
 * Each callback takes the raw native state pointer, reads the target object from stack slot 1
 * (and, for setters, the new value from slot 2), and returns how many values it pushed back.
 * Getters push one result, setters push none, and every failure becomes a Lua error instead of a
 * C# exception escaping into native code.
 */
using LuaInterface;

/// <summary>
/// Stateless holder for the registration routine and the callbacks; nothing here keeps data between
/// calls, so all per-object state lives in the HeroAttribute instance found on the Lua stack.
/// </summary>
public class HeroAttributeWrap
{
	/// <summary>
	/// Builds the Lua-side class table for HeroAttribute on the given state. The names passed as
	/// strings are the exact keys Lua code must use, spelling included, so renaming a C# member
	/// does not change the Lua name unless the string here is edited as well. A new member needs
	/// its own RegVar line plus a matching get_ and set_ callback.
	/// </summary>
	public static void Register(LuaInterface.LuaState L)
	{
		// Opens the class definition and sets System.Object as its base; every RegFunction and
		// RegVar that follows attaches to this class until EndClass, so the calls must stay
		// between these two.
		L.BeginClass(typeof(HeroAttribute), typeof(System.Object));
		// Lua constructs instances with HeroAttribute.New(), which lands in _CreateHeroAttribute.
		L.RegFunction("New", _CreateHeroAttribute);
		// Metamethod used when Lua converts an instance to text, for example via tostring() or
		// print, routed to the C# ToString of the object.
		L.RegFunction("__tostring", Lua_ToString);
		// Each RegVar pairs a Lua field name with a getter and a setter, so reading obj.UID in Lua
		// calls get_UID and assigning obj.UID = 5 calls set_UID with the value in slot 2.
		L.RegVar("UID", get_UID, set_UID);
		L.RegVar("BTeamLader", get_BTeamLader, set_BTeamLader);
		L.RegVar("HeroID", get_HeroID, set_HeroID);
		L.RegVar("LeftWeapon", get_LeftWeapon, set_LeftWeapon);
		L.RegVar("RightWeapon", get_RightWeapon, set_RightWeapon);
		L.RegVar("LeftWeaponSkillID", get_LeftWeaponSkillID, set_LeftWeaponSkillID);
		L.RegVar("RightWeaponSkillID", get_RightWeaponSkillID, set_RightWeaponSkillID);
		// The EAID_ entries through EAID_ProfessionSkillPCT all carry integer values in both
		// directions.
		L.RegVar("EAID_MaxHP", get_EAID_MaxHP, set_EAID_MaxHP);
		L.RegVar("EAID_Attack", get_EAID_Attack, set_EAID_Attack);
		L.RegVar("EAID_Defense", get_EAID_Defense, set_EAID_Defense);
		L.RegVar("EAID_Hit", get_EAID_Hit, set_EAID_Hit);
		L.RegVar("EAID_Dodge", get_EAID_Dodge, set_EAID_Dodge);
		L.RegVar("EAID_Crit", get_EAID_Crit, set_EAID_Crit);
		L.RegVar("EAID_CritResis", get_EAID_CritResis, set_EAID_CritResis);
		L.RegVar("EAID_DamagePlus", get_EAID_DamagePlus, set_EAID_DamagePlus);
		L.RegVar("EAID_DamageMinus", get_EAID_DamageMinus, set_EAID_DamageMinus);
		L.RegVar("EAID_MoveSpeed", get_EAID_MoveSpeed, set_EAID_MoveSpeed);
		L.RegVar("EAID_CritRate", get_EAID_CritRate, set_EAID_CritRate);
		L.RegVar("EAID_ExAttackThief", get_EAID_ExAttackThief, set_EAID_ExAttackThief);
		L.RegVar("EAID_ExAttackGunner", get_EAID_ExAttackGunner, set_EAID_ExAttackGunner);
		L.RegVar("EAID_ExAttackMachine", get_EAID_ExAttackMachine, set_EAID_ExAttackMachine);
		L.RegVar("EAID_ExAttackNinja", get_EAID_ExAttackNinja, set_EAID_ExAttackNinja);
		L.RegVar("EAID_ExAttackMuscle", get_EAID_ExAttackMuscle, set_EAID_ExAttackMuscle);
		L.RegVar("EAID_ExAttackActor", get_EAID_ExAttackActor, set_EAID_ExAttackActor);
		L.RegVar("EAID_ExAttackPharmacist", get_EAID_ExAttackPharmacist, set_EAID_ExAttackPharmacist);
		L.RegVar("EAID_ExAttackFighter", get_EAID_ExAttackFighter, set_EAID_ExAttackFighter);
		L.RegVar("EAID_StealHp", get_EAID_StealHp, set_EAID_StealHp);
		L.RegVar("EAID_ProfessionSkillPCT", get_EAID_ProfessionSkillPCT, set_EAID_ProfessionSkillPCT);
		L.RegVar("Level", get_Level, set_Level);
		L.RegVar("Name", get_Name, set_Name);
		L.RegVar("SID", get_SID, set_SID);
		L.RegVar("HPPCt", get_HPPCt, set_HPPCt);
		L.RegVar("BRedName", get_BRedName, set_BRedName);
		L.RegVar("CurrentHp", get_CurrentHp, set_CurrentHp);
		L.RegVar("BossMaxHP", get_BossMaxHP, set_BossMaxHP);
		L.RegVar("Serverid", get_Serverid, set_Serverid);
		L.RegVar("TitleStr", get_TitleStr, set_TitleStr);
		// The only member whose value is a collection: a List<int> is handed to Lua as an object
		// rather than as a number, string or boolean.
		L.RegVar("BuffList", get_BuffList, set_BuffList);
		// Closes the class opened by BeginClass; registrations after this point would no longer
		// belong to HeroAttribute.
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a callback that native code invokes through a function
	/// pointer, which ahead-of-time compiled platforms need for every method handed to the Lua
	/// library. Creates a new HeroAttribute with its parameterless constructor and pushes it as the
	/// single return value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int _CreateHeroAttribute(System.IntPtr L)
	{
		try
		{
			// Number of values Lua passed; calling HeroAttribute.New() with a dot passes none, so
			// this is 0 in the supported form.
			int count = LuaDLL.lua_gettop(L);

			// Only the zero-argument form is accepted. A call written HeroAttribute:New() passes
			// the class table itself, giving a count of 1, and falls into the error branch just
			// like any explicit arguments would.
			if (count == 0)
			{
				HeroAttribute obj = new HeroAttribute();
				// The new object is pushed onto the Lua stack, and the 1 returned tells Lua that
				// one value is the result.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				// Raises a Lua error naming the constructor, so the script sees a clear message
				// instead of getting nil back.
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: HeroAttribute.New");
			}
		}
		catch(System.Exception e)
		{
			// Any C# exception thrown by the constructor or the push is turned into a Lua error
			// here, so it never unwinds through the native caller.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// Handles the __tostring metamethod: converts the object in slot 1 with its C# ToString, or
	/// returns nil when slot 1 holds no object, and always returns exactly one value. Unlike the
	/// other callbacks it has no try block.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int Lua_ToString(System.IntPtr L)
	{
		// Slot 1 is the value tostring was applied to.
		object obj = ToLua.ToObject(L, 1);

		if (obj != null)
		{
			// Whatever text ToString yields for this object is returned to Lua as a string.
			LuaDLL.lua_pushstring(L, obj.ToString());
		}
		else
		{
			// A nil result keeps the metamethod's single return value even when there is no
			// object.
			LuaDLL.lua_pushnil(L);
		}

		// Both branches push exactly one value, so the count is fixed at 1.
		return 1;
	}

	/// <summary>
	/// Getter pattern repeated by every get_ callback below: fetch the object from slot 1, cast it,
	/// read one member, push it, return 1. Only the member read and the push call differ, chosen by
	/// the member's C# type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_UID(System.IntPtr L)
	{
		// Declared outside the try so the catch can tell whether the object lookup itself produced
		// nothing.
		object o = null;

		try
		{
			// For a field read such as obj.UID, ToLua places the indexed object in slot 1.
			o = ToLua.ToObject(L, 1);
			// A null o passes this cast, and the member access on the next line then throws a
			// NullReferenceException; an object of another type throws InvalidCastException here
			// instead.
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.UID;
			// Integers go back to Lua as integers; the same push serves every int member in this
			// file.
			LuaDLL.lua_pushinteger(L, ret);
			// One value pushed, so Lua receives exactly one result for the field read.
			return 1;
		}
		catch (System.Exception e)
		{
			// Chooses the error text: if slot 1 gave null, Lua sees the familiar "attempt to index
			// UID on a nil value" wording; otherwise, say a wrong-typed object caused an
			// InvalidCastException, the exception's own message is passed through.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Same pattern as get_UID, but the member is a bool.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BTeamLader(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			bool ret = obj.BTeamLader;
			// A bool member is pushed as a Lua boolean, so scripts get true or false, not 1 or 0.
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BTeamLader on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter; identical in shape to get_UID apart from the member read and the name in its
	/// nil message.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HeroID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.HeroID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeroID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String getter; the member's text is returned through lua_pushstring.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LeftWeapon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string ret = obj.LeftWeapon;
			// Strings go back to Lua as Lua strings; the same push is used for RightWeapon, Name
			// and TitleStr.
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeftWeapon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String getter for RightWeapon, matching get_LeftWeapon.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RightWeapon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string ret = obj.RightWeapon;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RightWeapon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter; this and get_RightWeaponSkillID follow the get_UID pattern.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_LeftWeaponSkillID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.LeftWeaponSkillID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeftWeaponSkillID on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_RightWeaponSkillID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.RightWeaponSkillID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RightWeaponSkillID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// First of the EAID_ integer getters; each one reads its own member and names that member in
	/// its nil-object message, which is the only place these callbacks differ.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_MaxHP(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_MaxHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_MaxHP on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_Attack(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_Attack;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Attack on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_Defense(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_Defense;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Defense on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_Hit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_Hit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Hit on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_Dodge(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_Dodge;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Dodge on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_Crit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_Crit;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Crit on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for EAID_CritResis; the Lua field name and the C# member name match exactly.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_CritResis(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_CritResis;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_CritResis on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_DamagePlus(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_DamagePlus;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_DamagePlus on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_DamageMinus(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_DamageMinus;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_DamageMinus on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_MoveSpeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_MoveSpeed;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_MoveSpeed on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_CritRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_CritRate;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_CritRate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The EAID_ExAttack getters from here through EAID_ExAttackFighter differ only in the member
	/// they read.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackThief(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackThief;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackThief on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackGunner(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackGunner;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackGunner on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackMachine(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackMachine;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackMachine on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackNinja(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackNinja;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackNinja on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackMuscle(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackMuscle;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackMuscle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackActor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackActor;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackActor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackPharmacist(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackPharmacist;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackPharmacist on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ExAttackFighter(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ExAttackFighter;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackFighter on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for EAID_StealHp; same get_UID shape.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_StealHp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_StealHp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_StealHp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for EAID_ProfessionSkillPCT; the last of the EAID_ group.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_EAID_ProfessionSkillPCT(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.EAID_ProfessionSkillPCT;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ProfessionSkillPCT on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for Level.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Level(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.Level;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Level on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String getter for Name; the value is pushed with lua_pushstring like the weapon getters.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string ret = obj.Name;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for SID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_SID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.SID;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for HPPCt; the name is used exactly as registered in Register.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_HPPCt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.HPPCt;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HPPCt on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean getter for BRedName, pushed as a Lua boolean like get_BTeamLader.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BRedName(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			bool ret = obj.BRedName;
			LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BRedName on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for CurrentHp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_CurrentHp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.CurrentHp;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CurrentHp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for BossMaxHP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BossMaxHP(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.BossMaxHP;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BossMaxHP on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer getter for Serverid.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_Serverid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int ret = obj.Serverid;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Serverid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String getter for TitleStr.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_TitleStr(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string ret = obj.TitleStr;
			LuaDLL.lua_pushstring(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TitleStr on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Returns the BuffList member, the only getter that hands Lua an object reference instead of a
	/// plain value.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int get_BuffList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			System.Collections.Generic.List<int> ret = obj.BuffList;
			// Pushed with the same PushObject call the constructor uses, so Lua receives the list
			// as an object value, not as a number, string or boolean.
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffList on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Setter pattern repeated by every set_ callback below: fetch the object from slot 1, read and
	/// convert the new value from slot 2, assign it, return 0. The conversion call depends on the
	/// member's C# type.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_UID(System.IntPtr L)
	{
		object o = null;

		try
		{
			// For an assignment such as obj.UID = 7, ToLua places the object in slot 1 and the
			// assigned value in slot 2.
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			// The value is read as a Lua number and the C# cast truncates toward zero, so
			// assigning 3.9 stores 3 and -2.5 stores -2. Every int setter in this file converts
			// this way.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.UID = arg0;
			// A setter pushes nothing, so it reports zero results.
			return 0;
		}
		catch (System.Exception e)
		{
			// Same message choice as the getters: a null object gives the nil-index wording, any
			// other failure passes on the exception's message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index UID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter; slot 2 is read with luaL_checkboolean instead of a number conversion.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BTeamLader(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			// The bool is taken from slot 2 as is; no integer truncation applies here.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.BTeamLader = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BTeamLader on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for HeroID; same flow as set_UID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HeroID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.HeroID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HeroID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter; slot 2 is read with ToLua.CheckString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LeftWeapon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			// The checked string from slot 2 becomes the new LeftWeapon; RightWeapon, Name and
			// TitleStr use the same call.
			string arg0 = ToLua.CheckString(L, 2);
			obj.LeftWeapon = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeftWeapon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter for RightWeapon, matching set_LeftWeapon.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_RightWeapon(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.RightWeapon = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RightWeapon on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter; the assigned number is truncated toward zero before it is stored.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_LeftWeaponSkillID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.LeftWeaponSkillID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index LeftWeaponSkillID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for RightWeaponSkillID, same as set_LeftWeaponSkillID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_RightWeaponSkillID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.RightWeaponSkillID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index RightWeaponSkillID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// First of the EAID_ integer setters; each truncates the Lua number the same way, so assigning
	/// 12.7 to EAID_MaxHP stores 12.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_MaxHP(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_MaxHP = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_MaxHP on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_Attack(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_Attack = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Attack on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_Defense(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_Defense = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Defense on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_Hit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_Hit = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Hit on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_Dodge(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_Dodge = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Dodge on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for EAID_Crit.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_Crit(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_Crit = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_Crit on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_CritResis(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_CritResis = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_CritResis on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_DamagePlus(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_DamagePlus = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_DamagePlus on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_DamageMinus(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_DamageMinus = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_DamageMinus on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_MoveSpeed(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_MoveSpeed = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_MoveSpeed on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for EAID_CritRate; a fractional value such as 0.5 would be stored as 0 by the
	/// truncating cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_CritRate(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_CritRate = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_CritRate on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// The EAID_ExAttack setters from here through EAID_ExAttackFighter differ only in the member
	/// they assign.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackThief(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackThief = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackThief on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackGunner(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackGunner = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackGunner on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackMachine(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackMachine = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackMachine on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackNinja(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackNinja = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackNinja on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackMuscle(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackMuscle = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackMuscle on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackActor(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackActor = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackActor on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackPharmacist(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackPharmacist = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackPharmacist on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ExAttackFighter(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ExAttackFighter = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ExAttackFighter on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for EAID_StealHp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_StealHp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_StealHp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_StealHp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for EAID_ProfessionSkillPCT; fractional values are truncated like those of
	/// every other int setter.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_EAID_ProfessionSkillPCT(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.EAID_ProfessionSkillPCT = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EAID_ProfessionSkillPCT on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for Level.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Level(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Level = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Level on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter for Name, reading slot 2 with CheckString.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Name(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.Name = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Name on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for SID.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_SID(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.SID = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SID on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for HPPCt; a value like 99.9 becomes 99 after the cast.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_HPPCt(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.HPPCt = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index HPPCt on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Boolean setter for BRedName, read with luaL_checkboolean like set_BTeamLader.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BRedName(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			obj.BRedName = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BRedName on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for CurrentHp.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_CurrentHp(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.CurrentHp = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CurrentHp on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for BossMaxHP.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BossMaxHP(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.BossMaxHP = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BossMaxHP on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Integer setter for Serverid.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_Serverid(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Serverid = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Serverid on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// String setter for TitleStr.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_TitleStr(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			string arg0 = ToLua.CheckString(L, 2);
			obj.TitleStr = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index TitleStr on a nil value" : e.Message);
		}
	}

	/// <summary>
	/// Replaces the BuffList member with a list object supplied from Lua, the only setter that
	/// takes an object instead of a primitive.
	/// </summary>
	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	static int set_BuffList(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			HeroAttribute obj = (HeroAttribute)o;
			// Slot 2 is checked against List<int> before the cast, so the value must be a list
			// object of that type, such as one obtained from the BuffList getter.
			System.Collections.Generic.List<int> arg0 = (System.Collections.Generic.List<int>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<int>));
			// The member is replaced with the list object passed from Lua, not filled with its
			// elements.
			obj.BuffList = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			// A null object in slot 1 gives the nil-index message; a failed list check or cast
			// passes on the exception's own message.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index BuffList on a nil value" : e.Message);
		}
	}
}
