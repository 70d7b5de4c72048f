// Stand-in for ToLua's LuaLooper: each frame calls the Lua globals Update(deltaTime, unscaledDeltaTime), LateUpdate() and FixedUpdate(fixedDeltaTime) when defined.
using LuaInterface;
using UnityEngine;

public class LuaLooper : MonoBehaviour
{
    public LuaState luaState = null;

    public void Destroy()
    {
        luaState = null;
    }

    private void Update()
    {
        CallGlobal("Update", Time.deltaTime, Time.unscaledDeltaTime);
    }

    private void LateUpdate()
    {
        CallGlobal("LateUpdate");
        if (luaState != null && luaState.L != null)
        {
            luaState.Collect(luaState.L);
        }
    }

    private void FixedUpdate()
    {
        CallGlobal("FixedUpdate", Time.fixedDeltaTime);
    }

    private void OnDestroy()
    {
        Destroy();
    }

    private void CallGlobal(string name, params object[] args)
    {
        if (luaState == null || luaState.L == null)
        {
            return;
        }
        LuaFunction func = luaState.GetFunction(name, false);
        if (func != null)
        {
            func.Call(args);
        }
    }
}
