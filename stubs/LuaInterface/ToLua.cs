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

        public static LuaTable CheckLuaTable(IntPtr L, int stackPos)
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

        // The rest of the arguments from stackPos on, for a params object[] parameter.
        public static object[] ToParamsObject(IntPtr L, int stackPos, int count)
        {
            object[] list = new object[count < 0 ? 0 : count];
            for (int i = 0; i < list.Length; i++)
            {
                list[i] = ToVarObject(L, stackPos + i);
            }
            return list;
        }

        // Lua strings carry bytes: the buffer comes back as the string's raw bytes.
        public static byte[] CheckByteBuffer(IntPtr L, int stackPos)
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
            return l.ToBuffer(stackPos, false);
        }

        // Unity's math structs travel as Lua tables with their fields (x, y, z, w / r, g, b, a).
        public static UnityEngine.Vector2 ToVector2(IntPtr L, int stackPos)
        {
            float[] v = Fields(L, stackPos, "x", "y");
            return new UnityEngine.Vector2(v[0], v[1]);
        }

        public static UnityEngine.Vector3 ToVector3(IntPtr L, int stackPos)
        {
            float[] v = Fields(L, stackPos, "x", "y", "z");
            return new UnityEngine.Vector3(v[0], v[1], v[2]);
        }

        public static UnityEngine.Vector4 ToVector4(IntPtr L, int stackPos)
        {
            float[] v = Fields(L, stackPos, "x", "y", "z", "w");
            return new UnityEngine.Vector4(v[0], v[1], v[2], v[3]);
        }

        public static UnityEngine.Quaternion ToQuaternion(IntPtr L, int stackPos)
        {
            float[] v = Fields(L, stackPos, "x", "y", "z", "w");
            return new UnityEngine.Quaternion(v[0], v[1], v[2], v[3]);
        }

        public static UnityEngine.Color ToColor(IntPtr L, int stackPos)
        {
            float[] v = Fields(L, stackPos, "r", "g", "b", "a");
            return new UnityEngine.Color(v[0], v[1], v[2], v[3]);
        }

        // Picks an overload: true when each value from begin on can be passed as the given type.
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            Lua l = LuaState.LuaOf(L);
            for (int i = 0; i < types.Length; i++)
            {
                if (!CheckType(l, L, begin + i, types[i]))
                {
                    return false;
                }
            }
            return true;
        }

        private static bool CheckType(Lua l, IntPtr L, int pos, Type t)
        {
            LuaType lt = l.Type(pos);
            if (t == typeof(object))
            {
                return true;
            }
            if (t == typeof(string))
            {
                return lt == LuaType.String || lt == LuaType.Nil;
            }
            if (t == typeof(bool))
            {
                return lt == LuaType.Boolean;
            }
            if (t.IsPrimitive || t.IsEnum)
            {
                return lt == LuaType.Number;
            }
            if (t == typeof(byte[]) || t == typeof(LuaByteBuffer))
            {
                return lt == LuaType.String || lt == LuaType.Nil;
            }
            if (t == typeof(LuaFunction) || typeof(Delegate).IsAssignableFrom(t))
            {
                return lt == LuaType.Function || lt == LuaType.Nil;
            }
            if (t == typeof(LuaTable) || t.Namespace == "UnityEngine" && t.IsValueType)
            {
                return lt == LuaType.Table;
            }
            if (lt == LuaType.Nil)
            {
                return !t.IsValueType;
            }
            object o = ToObject(L, pos);
            return o != null && t.IsInstanceOfType(o);
        }

        private static float[] Fields(IntPtr L, int stackPos, params string[] names)
        {
            Lua l = LuaState.LuaOf(L);
            if (!l.IsTable(stackPos))
            {
                throw ArgError(l, stackPos, "table");
            }
            float[] values = new float[names.Length];
            for (int i = 0; i < names.Length; i++)
            {
                l.GetField(stackPos, names[i]);
                values[i] = (float)l.ToNumber(-1);
                l.Pop(1);
            }
            return values;
        }

        internal static LuaException ArgError(Lua l, int stackPos, string expected, object got = null)
        {
            string actual = got != null ? got.GetType().FullName : l.TypeName(stackPos);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", stackPos, expected, actual));
        }
    }
}
