// Stand-in for ToLua's LuaState: a real Lua 5.4 state (KeraLua) with ToLua's binder API, file loading and C#/Lua value translation.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Lua half of the runtime: error marker check, class lookup with inheritance, the
        // require searcher and print. Registered C# functions are called through wrap(f), which
        // raises a Lua error when f returns (mark, message).
        private const string Bootstrap = @"
local gc, tostr, searcher, cprint = ...
local rawget, rawset, rawequal, getmetatable, setmetatable = rawget, rawset, rawequal, getmetatable, setmetatable
local error, tostring, type, select = error, tostring, type, select
local MARK = {}
local function check(a, ...)
    if rawequal(a, MARK) then error((...), 2) end
    return a, ...
end
local function wrap(f) return function(...) return check(f(...)) end end
local function lookup(cls, self, k)
    while cls do
        local v = rawget(cls, k)
        if v ~= nil then return v end
        local g = rawget(cls, '.get')
        g = g and rawget(g, k)
        if g then return g(self) end
        cls = rawget(cls, '.base')
    end
    return nil
end
local function findset(cls, k)
    while cls do
        local s = rawget(cls, '.set')
        s = s and rawget(s, k)
        if s then return s end
        cls = rawget(cls, '.base')
    end
    return nil
end
local function index(self, k) return lookup(getmetatable(self), self, k) end
local function newindex(self, k, v)
    local s = findset(getmetatable(self), k)
    if s == nil then error('field or property ' .. tostring(k) .. ' does not exist', 2) end
    s(self, v)
end
local static = {
    __index = function(t, k) return lookup(t, t, k) end,
    __newindex = function(t, k, v)
        local s = findset(t, k)
        if s then s(t, v) else rawset(t, k, v) end
    end,
}
local function newclass()
    return setmetatable({__index = index, __newindex = newindex, __gc = gc, ['.ud'] = true, ['.get'] = {}, ['.set'] = {}}, static)
end
local function findname(name)
    local t = _G
    for part in name:gmatch('[^%.]+') do
        local tt = type(t)
        if tt ~= 'table' and tt ~= 'userdata' then return nil end
        t = t[part]
    end
    return t
end
local function traceback(msg)
    return debug.traceback(type(msg) == 'string' and msg or tostring(msg), 2)
end
table.insert(package.searchers, 2, wrap(searcher))
print = function(...)
    local t = {}
    for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end
    cprint(table.concat(t, '\t'))
end
return {
    mark = MARK, wrap = wrap, newclass = newclass, findname = findname, traceback = traceback,
    objmt = {__index = index, __newindex = newindex, __gc = gc, __tostring = wrap(tostr), ['.ud'] = true},
    ubox = setmetatable({}, {__mode = 'v'}), refmap = {},
}";

        private static readonly Dictionary<IntPtr, LuaState> states = new Dictionary<IntPtr, LuaState>();

        internal Lua L;
        private readonly List<KeraLua.LuaFunction> keep = new List<KeraLua.LuaFunction>();
        private readonly Dictionary<int, object> objects = new Dictionary<int, object>();
        private readonly Dictionary<object, int> objectIds = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
        private readonly Dictionary<int, WeakReference> refCache = new Dictionary<int, WeakReference>();
        private readonly ConcurrentQueue<int> releasedRefs = new ConcurrentQueue<int>();
        private readonly Dictionary<Type, int> classRefs = new Dictionary<Type, int>();
        private readonly Dictionary<Type, Type> classBases = new Dictionary<Type, Type>();
        private readonly int markRef, wrapRef, newClassRef, findRef, tracebackRef, objMtRef, uboxRef, refMapRef;
        private int nextObjectId;

        public LuaState()
        {
            L = new Lua(true);
            L.Encoding = Encoding.UTF8;
            states[L.Handle] = this;
            L.LoadString(Bootstrap, "=tolua");
            L.PushCFunction(Trampoline(Gc));
            L.PushCFunction(Trampoline(ObjectToString));
            L.PushCFunction(Trampoline(Searcher));
            L.PushCFunction(Trampoline(Print));
            L.Call(4, 1);
            markRef = FieldRef("mark");
            wrapRef = FieldRef("wrap");
            newClassRef = FieldRef("newclass");
            findRef = FieldRef("findname");
            tracebackRef = FieldRef("traceback");
            objMtRef = FieldRef("objmt");
            uboxRef = FieldRef("ubox");
            refMapRef = FieldRef("refmap");
            L.Pop(1);
        }

        public void Start()
        {
            // Only a log line here, as the constructor has already set up the runtime; ToLua's
            // Start loads its own Lua-side base libraries at this point.
            Debugger.Log("LuaState start");
        }

        public void AddSearchPath(string fullPath)
        {
            LuaFileUtils.Instance.AddSearchPath(fullPath);
        }

        public object[] DoFile(string fileName)
        {
            byte[] buffer = LuaFileUtils.Instance.ReadFile(fileName);
            if (buffer == null)
            {
                throw new LuaException("cannot open " + fileName);
            }
            return DoBuffer(buffer, "@" + (LuaFileUtils.Instance.FindFile(fileName) ?? fileName));
        }

        public object[] DoString(string chunk, string chunkName = "LuaState.DoString")
        {
            return DoBuffer(Encoding.UTF8.GetBytes(chunk), chunkName);
        }

        public LuaFunction GetFunction(string name, bool beLogMiss = true)
        {
            int oldTop = L.GetTop();
            L.RawGetInteger(LuaRegistry.Index, tracebackRef);
            L.RawGetInteger(LuaRegistry.Index, findRef);
            L.PushString(name);
            LuaFunction func = null;
            if (L.PCall(1, 1, oldTop + 1) == LuaStatus.OK && L.Type(-1) == LuaType.Function)
            {
                func = (LuaFunction)ToRef(L, -1, true);
            }
            L.SetTop(oldTop);
            if (func == null && beLogMiss)
            {
                Debugger.Log("Lua function {0} not exists", name);
            }
            return func;
        }

        public int LuaGC(LuaGCOptions what, int data)
        {
            Collect(L);
            return L.GarbageCollector((LuaGC)what, data);
        }

        public void LuaSetTop(int newTop)
        {
            L.SetTop(newTop);
        }

        public void LuaGetField(int index, string key)
        {
            L.GetField(index, key);
        }

        public void LuaSetField(int index, string key)
        {
            L.SetField(index, key);
        }

        // Runs a luaopen_* function and leaves its module on the stack.
        public void OpenLibs(LuaCSFunction open)
        {
            L.PushCFunction(Trampoline(open));
            L.Call(0, 1);
        }

        public void BeginModule(string name)
        {
            if (name == null)
            {
                L.PushGlobalTable();
                return;
            }
            L.PushString(name);
            L.RawGet(-2);
            if (!L.IsTable(-1))
            {
                L.Pop(1);
                L.NewTable();
                L.PushString(name);
                L.PushCopy(-2);
                L.RawSet(-4);
            }
        }

        public void EndModule()
        {
            L.Pop(1);
        }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            L.RawGetInteger(LuaRegistry.Index, newClassRef);
            L.Call(0, 1);
            L.PushCopy(-1);
            classRefs[t] = L.Ref(LuaRegistry.Index);
            classBases[t] = baseType;
            L.PushString(name ?? ClassName(t));
            L.PushCopy(-2);
            L.RawSet(-4);
        }

        // Links every class to the nearest registered class along its base chain.
        public void EndClass()
        {
            L.Pop(1);
            foreach (KeyValuePair<Type, Type> pair in classBases)
            {
                Type b = pair.Value;
                while (b != null && !classRefs.ContainsKey(b))
                {
                    b = b.BaseType;
                }
                L.RawGetInteger(LuaRegistry.Index, classRefs[pair.Key]);
                L.PushString(".base");
                if (b == null || b == pair.Key)
                {
                    L.PushNil();
                }
                else
                {
                    L.RawGetInteger(LuaRegistry.Index, classRefs[b]);
                }
                L.RawSet(-3);
                L.Pop(1);
            }
        }

        public void RegFunction(string name, LuaCSFunction func)
        {
            L.PushString(name);
            PushFunction(L, func);
            L.RawSet(-3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            RegAccessor(".get", name, get);
            RegAccessor(".set", name, set);
        }

        public void Dispose()
        {
            if (L == null)
            {
                return;
            }
            IntPtr handle = L.Handle;
            L.Close();
            states.Remove(handle);
            L = null;
            objects.Clear();
            objectIds.Clear();
            refCache.Clear();
        }

        internal static Lua LuaOf(IntPtr ptr)
        {
            Lua l = Lua.FromIntPtr(ptr);
            l.Encoding = Encoding.UTF8;
            return l;
        }

        internal static LuaState Get(IntPtr ptr)
        {
            return states[Lua.FromIntPtr(ptr).MainThread.Handle];
        }

        internal void PushErrorMarker(Lua l)
        {
            l.RawGetInteger(LuaRegistry.Index, markRef);
        }

        internal void PushTraceback(Lua l)
        {
            l.RawGetInteger(LuaRegistry.Index, tracebackRef);
        }

        internal void PushRef(Lua l, int reference)
        {
            l.RawGetInteger(LuaRegistry.Index, reference);
        }

        internal void Push(Lua l, object o)
        {
            if (o == null)
            {
                l.PushNil();
                return;
            }
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Boolean:
                    l.PushBoolean((bool)o);
                    return;
                case TypeCode.String:
                    l.PushString((string)o);
                    return;
                case TypeCode.Char:
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    // Integers arrive as Lua 5.4 integers, and Convert.ToInt64 throws for a UInt64
                    // above long.MaxValue; ToLua pushes Lua 5.1 numbers and carries 64-bit values
                    // in its own int64 and uint64 types.
                    l.PushInteger(Convert.ToInt64(o));
                    return;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    l.PushNumber(Convert.ToDouble(o));
                    return;
            }
            if (o is byte[] bytes)
            {
                l.PushBuffer(bytes);
            }
            else if (o is LuaByteBuffer bb)
            {
                l.PushBuffer(bb.buffer);
            }
            else if (o is LuaFunction f)
            {
                PushRef(l, f.reference);
            }
            else if (o is LuaTable t)
            {
                PushRef(l, t.reference);
            }
            else if (o is UnityEngine.Vector3 v3)
            {
                PushFields(l, "x", v3.x, "y", v3.y, "z", v3.z);
            }
            else if (o is UnityEngine.Vector2 v2)
            {
                PushFields(l, "x", v2.x, "y", v2.y);
            }
            else if (o is UnityEngine.Vector4 v4)
            {
                PushFields(l, "x", v4.x, "y", v4.y, "z", v4.z, "w", v4.w);
            }
            else if (o is UnityEngine.Quaternion q)
            {
                PushFields(l, "x", q.x, "y", q.y, "z", q.z, "w", q.w);
            }
            else if (o is UnityEngine.Color c)
            {
                PushFields(l, "r", c.r, "g", c.g, "b", c.b, "a", c.a);
            }
            else
            {
                PushObject(l, o);
            }
        }

        // Unity's math structs reach Lua as tables of their fields, as ToLua's Lua-side types are.
        private static void PushFields(Lua l, params object[] pairs)
        {
            // The tables carry no metatable, so Lua code gets only the fields; ToLua gives them
            // its Lua-side class metatables, so methods such as those of Vector3 work there.
            l.CreateTable(0, pairs.Length / 2);
            for (int i = 0; i < pairs.Length; i += 2)
            {
                l.PushNumber((float)pairs[i + 1]);
                l.SetField(-2, (string)pairs[i]);
            }
        }

        // C# objects become userdata holding an id; the same live object gets the same userdata.
        internal void PushObject(Lua l, object o)
        {
            if (o == null)
            {
                l.PushNil();
                return;
            }
            int id;
            if (objectIds.TryGetValue(o, out id))
            {
                l.RawGetInteger(LuaRegistry.Index, uboxRef);
                if (l.RawGetInteger(-1, id) == LuaType.UserData)
                {
                    l.Remove(-2);
                    return;
                }
                l.Pop(2);
            }
            id = ++nextObjectId;
            Marshal.WriteInt32(l.NewUserData(sizeof(int)), id);
            int mt = objMtRef;
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                if (classRefs.TryGetValue(t, out mt))
                {
                    break;
                }
                mt = objMtRef;
            }
            l.RawGetInteger(LuaRegistry.Index, mt);
            l.SetMetaTable(-2);
            l.RawGetInteger(LuaRegistry.Index, uboxRef);
            l.PushCopy(-2);
            l.RawSetInteger(-2, id);
            l.Pop(1);
            objects[id] = o;
            objectIds[o] = id;
        }

        internal object ToObject(Lua l, int index)
        {
            if (l.Type(index) != LuaType.UserData || !l.GetMetaTable(index))
            {
                return null;
            }
            l.PushString(".ud");
            l.RawGet(-2);
            bool ours = l.ToBoolean(-1);
            l.Pop(2);
            object o = null;
            if (ours)
            {
                objects.TryGetValue(Marshal.ReadInt32(l.ToUserData(index)), out o);
            }
            return o;
        }

        internal object ToVar(Lua l, int index)
        {
            switch (l.Type(index))
            {
                case LuaType.Boolean:
                    return l.ToBoolean(index);
                case LuaType.Number:
                    return l.ToNumber(index);
                case LuaType.String:
                    return l.ToString(index, false);
                case LuaType.Table:
                    return ToRef(l, index, false);
                case LuaType.Function:
                    return ToRef(l, index, true);
                case LuaType.UserData:
                    return ToObject(l, index);
                default:
                    return null;
            }
        }

        // One LuaFunction/LuaTable per Lua value while the C# wrapper lives, so == works.
        internal object ToRef(Lua l, int index, bool function)
        {
            Collect(l);
            index = l.AbsIndex(index);
            l.RawGetInteger(LuaRegistry.Index, refMapRef);
            l.PushCopy(index);
            l.RawGet(-2);
            int reference = (int)l.ToInteger(-1);
            l.Pop(1);
            WeakReference w;
            if (reference != 0 && refCache.TryGetValue(reference, out w) && w.Target != null)
            {
                l.Pop(1);
                return w.Target;
            }
            if (reference == 0)
            {
                l.PushCopy(index);
                reference = l.Ref(LuaRegistry.Index);
                l.PushCopy(index);
                l.PushInteger(reference);
                l.RawSet(-3);
            }
            l.Pop(1);
            object o = function ? (object)new LuaFunction(reference, this) : new LuaTable(reference, this);
            refCache[reference] = new WeakReference(o);
            return o;
        }

        internal object[] Results(Lua l, int from)
        {
            int top = l.GetTop();
            if (top < from)
            {
                return null;
            }
            object[] results = new object[top - from + 1];
            for (int i = 0; i < results.Length; i++)
            {
                results[i] = ToVar(l, from + i);
            }
            return results;
        }

        // Called from finalizers of LuaFunction/LuaTable; the reference is freed by Collect.
        internal void Release(int reference)
        {
            releasedRefs.Enqueue(reference);
        }

        internal void Collect(Lua l)
        {
            int reference;
            while (releasedRefs.TryDequeue(out reference))
            {
                WeakReference w;
                if (!refCache.TryGetValue(reference, out w) || w.Target != null)
                {
                    continue;
                }
                refCache.Remove(reference);
                l.RawGetInteger(LuaRegistry.Index, refMapRef);
                l.RawGetInteger(LuaRegistry.Index, reference);
                l.PushNil();
                l.RawSet(-3);
                l.Pop(1);
                l.Unref(LuaRegistry.Index, reference);
            }
        }

        private object[] DoBuffer(byte[] buffer, string chunkName)
        {
            int oldTop = L.GetTop();
            PushTraceback(L);
            if (L.LoadBuffer(StripBom(buffer), chunkName) != LuaStatus.OK || L.PCall(0, -1, oldTop + 1) != LuaStatus.OK)
            {
                string message = L.ToString(-1, false);
                L.SetTop(oldTop);
                throw new LuaException(message);
            }
            object[] results = Results(L, oldTop + 2);
            L.SetTop(oldTop);
            return results;
        }

        private static byte[] StripBom(byte[] b)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
            {
                return new ArraySegment<byte>(b, 3, b.Length - 3).ToArray();
            }
            return b;
        }

        private int FieldRef(string name)
        {
            L.GetField(-1, name);
            return L.Ref(LuaRegistry.Index);
        }

        private void RegAccessor(string table, string name, LuaCSFunction func)
        {
            if (func == null)
            {
                return;
            }
            L.PushString(table);
            L.RawGet(-2);
            L.PushString(name);
            PushFunction(L, func);
            L.RawSet(-3);
            L.Pop(1);
        }

        private void PushFunction(Lua l, LuaCSFunction func)
        {
            l.RawGetInteger(LuaRegistry.Index, wrapRef);
            l.PushCFunction(Trampoline(func));
            l.Call(1, 1);
        }

        // Exceptions never cross into native code: they become the (marker, message) error return.
        private KeraLua.LuaFunction Trampoline(LuaCSFunction func)
        {
            KeraLua.LuaFunction f = p =>
            {
                try
                {
                    return func(p);
                }
                catch (Exception e)
                {
                    return LuaDLL.toluaL_exception(p, e);
                }
            };
            keep.Add(f);
            return f;
        }

        private static string ClassName(Type t)
        {
            if (!t.IsGenericType)
            {
                return t.Name;
            }
            string name = t.Name.Substring(0, t.Name.IndexOf('`'));
            foreach (Type arg in t.GetGenericArguments())
            {
                name += "_" + arg.Name;
            }
            return name;
        }

        private int Gc(IntPtr p)
        {
            Lua l = LuaOf(p);
            if (l.Type(1) != LuaType.UserData)
            {
                return 0;
            }
            int id = Marshal.ReadInt32(l.ToUserData(1));
            object o;
            int current;
            if (objects.Remove(id, out o) && objectIds.TryGetValue(o, out current) && current == id)
            {
                objectIds.Remove(o);
            }
            return 0;
        }

        private int ObjectToString(IntPtr p)
        {
            object o = ToObject(LuaOf(p), 1);
            LuaDLL.lua_pushstring(p, o == null ? "null" : o.ToString());
            return 1;
        }

        private int Searcher(IntPtr p)
        {
            Lua l = LuaOf(p);
            string name = ToLua.CheckString(p, 1);
            byte[] buffer = LuaFileUtils.Instance.ReadFile(name);
            if (buffer == null)
            {
                l.PushString("\n\tno file '" + name + "' in LuaFileUtils search paths");
                return 1;
            }
            string path = LuaFileUtils.Instance.FindFile(name) ?? name;
            if (l.LoadBuffer(StripBom(buffer), "@" + path) != LuaStatus.OK)
            {
                return LuaDLL.luaL_throw(p, l.ToString(-1, false));
            }
            l.PushString(path);
            return 2;
        }

        private int Print(IntPtr p)
        {
            Debugger.Log(LuaOf(p).ToString(1, false));
            return 0;
        }
    }
}
