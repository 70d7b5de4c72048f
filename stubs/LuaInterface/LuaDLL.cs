// Stand-in for ToLua's LuaDLL and its small companions (LuaCSFunction, LuaIndexes, LuaGCOptions, MonoPInvokeCallbackAttribute), acting on a KeraLua (Lua 5.4) state.
using System;
using KeraLua;

namespace LuaInterface
{
    public delegate int LuaCSFunction(IntPtr L);

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        /// <summary>
        /// The type argument is ignored and the attribute has no effect here; in Unity it marks a
        /// static method as a native callback for AOT builds.
        /// </summary>
        public MonoPInvokeCallbackAttribute(Type type)
        {
        }
    }

    public static class LuaIndexes
    {
        /// <summary>
        /// KeraLua's Lua 5.4 registry pseudo-index, not the Lua 5.1 value that ToLua's own LuaDLL
        /// defines.
        /// </summary>
        public const int LUA_REGISTRYINDEX = (int)LuaRegistry.Index;
    }

    public enum LuaGCOptions
    {
        /// <summary>
        /// Only the full-collection option exists in this stub; ToLua's enum lists the other lua_gc
        /// options as well.
        /// </summary>
        LUA_GCCOLLECT = 2
    }

    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return LuaState.LuaOf(L).GetTop();
        }

        public static void lua_pushnil(IntPtr L)
        {
            LuaState.LuaOf(L).PushNil();
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            LuaState.LuaOf(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            LuaState.LuaOf(L).PushInteger(n);
        }

        public static void lua_pushnumber(IntPtr L, double n)
        {
            LuaState.LuaOf(L).PushNumber(n);
        }

        public static void lua_pushstring(IntPtr L, string str)
        {
            Lua l = LuaState.LuaOf(L);
            if (str == null)
            {
                l.PushNil();
            }
            else
            {
                l.PushString(str);
            }
        }

        public static double luaL_checknumber(IntPtr L, int stackPos)
        {
            Lua l = LuaState.LuaOf(L);
            if (!l.IsNumber(stackPos))
            {
                throw ToLua.ArgError(l, stackPos, "number");
            }
            return l.ToNumber(stackPos);
        }

        public static bool luaL_checkboolean(IntPtr L, int stackPos)
        {
            Lua l = LuaState.LuaOf(L);
            if (l.Type(stackPos) != LuaType.Boolean)
            {
                throw ToLua.ArgError(l, stackPos, "boolean");
            }
            return l.ToBoolean(stackPos);
        }

        // Errors never long-jump through managed frames: the callback returns (marker, message)
        // and the Lua-side wrapper of every registered function raises the error.
        public static int luaL_throw(IntPtr L, string message)
        {
            Lua l = LuaState.LuaOf(L);
            LuaState.Get(L).PushErrorMarker(l);
            l.PushString(message);
            return 2;
        }

        public static int toluaL_exception(IntPtr L, Exception e, string msg = null)
        {
            return luaL_throw(L, msg ?? e.Message);
        }

        // The native C modules of the original (pb, sproto, protobuf, lpeg, LuaSocket, cjson) are
        // not available: each opener leaves an empty module table; bit gets real functions.
        public static int luaopen_pb(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_sproto_core(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_protobuf_c(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_lpeg(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_socket_core(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_cjson(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_cjson_safe(IntPtr L)
        {
            return EmptyModule(L);
        }

        public static int luaopen_bit(IntPtr L)
        {
            Lua l = LuaState.LuaOf(L);
            l.LoadString("local m = {tobit = function(x) x = math.floor(x) & 0xffffffff return x >= 0x80000000 and x - 0x100000000 or x end}\n"
                + "local t = m.tobit\n"
                + "m.band = function(a, ...) for _, v in ipairs({...}) do a = a & v end return t(a) end\n"
                + "m.bor = function(a, ...) for _, v in ipairs({...}) do a = a | v end return t(a) end\n"
                + "m.bxor = function(a, ...) for _, v in ipairs({...}) do a = a ~ v end return t(a) end\n"
                + "m.bnot = function(a) return t(~a) end\n"
                + "m.lshift = function(a, n) return t(a << (n & 31)) end\n"
                + "m.rshift = function(a, n) return t((a & 0xffffffff) >> (n & 31)) end\n"
                + "m.arshift = function(a, n) return t(t(a) >> (n & 31)) end\n"
                + "bit = m return m", "bit");
            l.Call(0, 1);
            return 1;
        }

        private static int EmptyModule(IntPtr L)
        {
            LuaState.LuaOf(L).NewTable();
            return 1;
        }
    }
}
