// Stand-in for ToLua's LuaException: a Lua error (message with traceback) or a failed argument check.
using System;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string message) : base(message)
        {
        }
    }
}
