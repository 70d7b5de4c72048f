// Stand-in for ToLua's LuaCoroutine: Lua globals WaitForSeconds, WaitForFixedUpdate, WaitForEndOfFrame, Yield, StartCoroutine and StopCoroutine, resumed by a MonoBehaviour's coroutines.
using System;
using System.Collections;
using LuaInterface;
using UnityEngine;

public static class LuaCoroutine
{
    private const string Script = @"
local _wait, _fixed, _eof, _yield = _WaitForSeconds, _WaitForFixedUpdate, _WaitForEndOfFrame, _Yield
local create, resume, running, yield, status = coroutine.create, coroutine.resume, coroutine.running, coroutine.yield, coroutine.status
local stopped = setmetatable({}, {__mode = 'k'})
local function go(co, ...)
    local ok, err = resume(co, ...)
    if not ok then error(debug.traceback(co, err), 0) end
end
local function resumer()
    local co = running()
    return function() if not stopped[co] and status(co) == 'suspended' then go(co) end end
end
function WaitForSeconds(t) _wait(t, resumer()) return yield() end
function WaitForFixedUpdate() _fixed(resumer()) return yield() end
function WaitForEndOfFrame() _eof(resumer()) return yield() end
function Yield(o) _yield(o, resumer()) return yield() end
function StartCoroutine(f, ...) local co = create(f) go(co, ...) return co end
function StopCoroutine(co) stopped[co] = true end";

    private static MonoBehaviour mb;

    public static void Register(LuaState state, MonoBehaviour behaviour)
    {
        mb = behaviour;
        state.BeginModule(null);
        state.RegFunction("_WaitForSeconds", _WaitForSeconds);
        state.RegFunction("_WaitForFixedUpdate", _WaitForFixedUpdate);
        state.RegFunction("_WaitForEndOfFrame", _WaitForEndOfFrame);
        state.RegFunction("_Yield", _Yield);
        state.EndModule();
        state.DoString(Script, "LuaCoroutine");
    }

    private static int _WaitForSeconds(IntPtr L)
    {
        float seconds = (float)LuaDLL.luaL_checknumber(L, 1);
        mb.StartCoroutine(Resume(new WaitForSeconds(seconds), ToLua.CheckLuaFunction(L, 2)));
        return 0;
    }

    private static int _WaitForFixedUpdate(IntPtr L)
    {
        mb.StartCoroutine(Resume(new WaitForFixedUpdate(), ToLua.CheckLuaFunction(L, 1)));
        return 0;
    }

    private static int _WaitForEndOfFrame(IntPtr L)
    {
        mb.StartCoroutine(Resume(new WaitForEndOfFrame(), ToLua.CheckLuaFunction(L, 1)));
        return 0;
    }

    private static int _Yield(IntPtr L)
    {
        object wait = ToLua.ToVarObject(L, 1);
        mb.StartCoroutine(Resume(wait, ToLua.CheckLuaFunction(L, 2)));
        return 0;
    }

    private static IEnumerator Resume(object wait, LuaFunction resume)
    {
        yield return wait;
        try
        {
            resume.Call();
        }
        catch (LuaException e)
        {
            Debugger.LogError(e.Message);
        }
    }
}
