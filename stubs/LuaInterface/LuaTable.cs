// Stand-in for ToLua's LuaTable: a registry reference to a Lua table with integer indexing and ToArray.
using KeraLua;

namespace LuaInterface
{
    public class LuaTable
    {
        internal readonly int reference;
        private readonly LuaState state;

        internal LuaTable(int reference, LuaState state)
        {
            this.reference = reference;
            this.state = state;
        }

        ~LuaTable()
        {
            state.Release(reference);
        }

        public object this[int key]
        {
            get
            {
                Lua l = state.L;
                state.PushRef(l, reference);
                l.RawGetInteger(-1, key);
                object value = state.ToVar(l, -1);
                l.Pop(2);
                return value;
            }
            set
            {
                Lua l = state.L;
                state.PushRef(l, reference);
                state.Push(l, value);
                l.RawSetInteger(-2, key);
                l.Pop(1);
            }
        }

        public object[] ToArray()
        {
            Lua l = state.L;
            state.PushRef(l, reference);
            object[] items = new object[l.RawLen(-1)];
            for (int i = 0; i < items.Length; i++)
            {
                l.RawGetInteger(-1, i + 1);
                items[i] = state.ToVar(l, -1);
                l.Pop(1);
            }
            l.Pop(1);
            return items;
        }
    }
}
