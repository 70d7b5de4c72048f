// The phone's screen for the host's Lua scripts, as the device would report it to the engine:
//   Device.Touch(x, y, z)  a finger on the world point (as the game camera shows it) for one frame
//   Device.Click(x, y, z)  the mouse pressed on the world point, released the frame after
// The Input stand-in reports them in the coming frames.
using System;
using LuaInterface;
using UnityEngine;

public static class Device
{
    public static void Register(LuaState L)
    {
        L.BeginModule(null);
        L.BeginClass(typeof(Device), null, null);
        L.RegFunction("Touch", new LuaCSFunction(Touch));
        L.RegFunction("Click", new LuaCSFunction(Click));
        L.EndClass();
        L.EndModule();
    }

    private static Vector3 OnScreen(IntPtr L)
    {
        Vector3 world = new Vector3((float)LuaDLL.luaL_checknumber(L, 1), (float)LuaDLL.luaL_checknumber(L, 2), (float)LuaDLL.luaL_checknumber(L, 3));
        return GlobalScripts.Instance.mGameCamera.GetCamera().WorldToScreenPoint(world);
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Touch(IntPtr L)
    {
        try
        {
            Input.Give(new Input.Frame { touches = new[] { new Touch { position = OnScreen(L), phase = TouchPhase.Began } } });
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }

    [MonoPInvokeCallback(typeof(LuaCSFunction))]
    private static int Click(IntPtr L)
    {
        try
        {
            Vector3 point = OnScreen(L);
            Input.Give(new Input.Frame { mouseButtons = new[] { true, false, false }, mousePosition = point }, new Input.Frame { mousePosition = point });
            return 0;
        }
        catch (Exception e)
        {
            return LuaDLL.toluaL_exception(L, e);
        }
    }
}
