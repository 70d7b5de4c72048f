// Stand-in for ToLua's ToLua helper class: reads and pushes values on the Lua state a callback was given.
using System;
using KeraLua;

namespace LuaInterface
{
    public static class ToLua
    {
        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = LuaState.LuaOf(L).GetTop();
            if (n != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", n));
            }
        }

        public static object ToObject(IntPtr L, int stackPos)
        {
            return LuaState.Get(L).ToObject(LuaState.LuaOf(L), stackPos);
        }

        public static object ToVarObject(IntPtr L, int stackPos)
        {
            return LuaState.Get(L).ToVar(LuaState.LuaOf(L), stackPos);
        }

        public static object CheckObject(IntPtr L, int stackPos, Type type)
        {
            Lua l = LuaState.LuaOf(L);
            if (l.IsNoneOrNil(stackPos))
            {
                return null;
            }
            object o = LuaState.Get(L).ToObject(l, stackPos);
            if (o == null || !type.IsInstanceOfType(o))
            {
                throw ArgError(l, stackPos, type.FullName, o);
            }
            return o;
        }

        public static object CheckUnityObject(IntPtr L, int stackPos, Type type)
        {
            object o = CheckObject(L, stackPos, type);
            UnityEngine.Object u = o as UnityEngine.Object;
            return u == null ? null : o;
        }

        public static string CheckString(IntPtr L, int stackPos)
        {
            Lua l = LuaState.LuaOf(L);
            if (l.IsNoneOrNil(stackPos))
            {
                return null;
            }
            if (!l.IsStringOrNumber(stackPos))
            {
                throw ArgError(l, stackPos, "string");
            }
            return l.ToString(stackPos, false);
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int stackPos)
        {
            Lua l = LuaState.LuaOf(L);
            if (l.IsNoneOrNil(stackPos))
            {
                return null;
            }
            if (!l.IsFunction(stackPos))
            {
                throw ArgError(l, stackPos, "function");
            }
            return (LuaFunction)LuaState.Get(L).ToRef(l, stackPos, true);
        }

        public static void Push(IntPtr L, object obj)
        {
            LuaState.Get(L).Push(LuaState.LuaOf(L), obj);
        }

        public static void PushObject(IntPtr L, object obj)
        {
            LuaState.Get(L).PushObject(LuaState.LuaOf(L), obj);
        }

        internal static LuaTable CheckLuaTable(IntPtr L, int stackPos)
        {
            Lua l = LuaState.LuaOf(L);
            if (l.IsNoneOrNil(stackPos))
            {
                return null;
            }
            if (!l.IsTable(stackPos))
            {
                throw ArgError(l, stackPos, "table");
            }
            return (LuaTable)LuaState.Get(L).ToRef(l, stackPos, false);
        }

        internal static LuaException ArgError(Lua l, int stackPos, string expected, object got = null)
        {
            string actual = got != null ? got.GetType().FullName : l.TypeName(stackPos);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, actual));
        }
    }
}
