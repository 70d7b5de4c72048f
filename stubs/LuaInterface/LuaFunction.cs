// Stand-in for ToLua's LuaFunction: a registry reference to a Lua function, called with pcall on the main state.
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public class LuaFunction
    {
        internal readonly int reference;
        private readonly LuaState state;
        private readonly Stack<int[]> outerCalls = new Stack<int[]>();
        private int oldTop = -1;
        private int stackPos;

        internal LuaFunction(int reference, LuaState state)
        {
            this.reference = reference;
            this.state = state;
        }

        ~LuaFunction()
        {
            state.Release(reference);
        }

        public object[] Call(params object[] args)
        {
            BeginPCall();
            if (args != null)
            {
                foreach (object arg in args)
                {
                    Push(arg);
                }
            }
            PCall();
            object[] results = state.Results(state.L, stackPos);
            EndPCall();
            return results;
        }

        public void BeginPCall()
        {
            if (oldTop != -1)
            {
                outerCalls.Push(new int[] { oldTop, stackPos });
            }
            oldTop = state.L.GetTop();
            state.PushTraceback(state.L);
            state.PushRef(state.L, reference);
        }

        public void Push(object value)
        {
            state.Push(state.L, value);
        }

        public void PCall()
        {
            Lua l = state.L;
            if (l.PCall(l.GetTop() - oldTop - 2, -1, oldTop + 1) != LuaStatus.OK)
            {
                string message = l.ToString(-1, false);
                EndPCall();
                throw new LuaException(message);
            }
            stackPos = oldTop + 2;
        }

        public void EndPCall()
        {
            if (oldTop == -1)
            {
                return;
            }
            state.L.SetTop(oldTop);
            oldTop = -1;
            if (outerCalls.Count > 0)
            {
                int[] outer = outerCalls.Pop();
                oldTop = outer[0];
                stackPos = outer[1];
            }
        }

        public bool CheckBoolean()
        {
            return NextResult(LuaDLL.luaL_checkboolean);
        }

        public double CheckNumber()
        {
            return NextResult(LuaDLL.luaL_checknumber);
        }

        public string CheckString()
        {
            return NextResult(ToLua.CheckString);
        }

        public LuaTable CheckLuaTable()
        {
            return NextResult(ToLua.CheckLuaTable);
        }

        public object CheckObject(Type type)
        {
            return NextResult((L, pos) => ToLua.CheckObject(L, pos, type));
        }

        // Reads the next result of the last PCall; a wrong type ends the call and throws.
        private T NextResult<T>(Func<IntPtr, int, T> check)
        {
            try
            {
                return check(state.L.Handle, stackPos++);
            }
            catch
            {
                EndPCall();
                throw;
            }
        }
    }
}
