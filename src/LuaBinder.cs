/// <summary>
/// Builds the Lua-visible namespace by calling each listed wrapper's Register inside a tree of
/// modules, then logs how long registration took. BeginModule(null) opens the global root, and each
/// BeginModule is matched by an EndModule. Types register into whichever module is open, so the
/// Transform wrapper lands under UnityEngine and the DirectorPlayer wrapper under
/// UnityEngine.Experimental.Director. Three static callbacks let Lua build C# delegates from Lua
/// functions, for example System.Action(f).
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaInterface.LuaState L)
	{
		// Real time is sampled rather than scaled game time, so the logged cost is wall-clock
		// duration whatever Time.timeScale is.
		float realtimeSinceStartup = UnityEngine.Time.realtimeSinceStartup;
		L.BeginModule(null);
		DebuggerWrap.Register(L);
		UIPanelWrap.Register(L);
		UILabelWrap.Register(L);
		UIGridWrap.Register(L);
		UITableWrap.Register(L);
		UIProgressBarWrap.Register(L);
		UISliderWrap.Register(L);
		UIInputWrap.Register(L);
		UIButtonWrap.Register(L);
		UIPlayTweenWrap.Register(L);
		TweenPositionWrap.Register(L);
		TweenScaleWrap.Register(L);
		TweenRotationWrap.Register(L);
		TweenAlphaWrap.Register(L);
		UIScrollViewWrap.Register(L);
		UISpriteWrap.Register(L);
		UITextureWrap.Register(L);
		UIToggleWrap.Register(L);
		NGUITextWrap.Register(L);
		ELabelWrap.Register(L);
		UICenterOnChildWrap.Register(L);
		UISpriteAnimationWrap.Register(L);
		UIScrollBarWrap.Register(L);
		LuaToGameInterfaceWrap.Register(L);
		LuaEventManagerWrap.Register(L);
		HeroBodyRenderWrap.Register(L);
		UILabelCountWrap.Register(L);
		HeroAttributeWrap.Register(L);
		UILabelTimeCountWrap.Register(L);
		MediaPlayerGameWrap.Register(L);
		TypewriterEffectWrap.Register(L);
		LineMono2Wrap.Register(L);
		DragBookPageWrap.Register(L);
		UILabelTimeUpDownCountWrap.Register(L);
		SkillCDLabelMonoWrap.Register(L);
		UISkillProgressBarMonoWrap.Register(L);
		CountDownSpriteWrap.Register(L);
		UIBroadcastMonoWrap.Register(L);
		TalkingDataManagerWrap.Register(L);
		UIHeroShowMonoWrap.Register(L);
		UIBulletScreenMonoWrap.Register(L);
		UIGuildSceneHandleMonoWrap.Register(L);
		UIRectWrap.Register(L);
		UIWidgetWrap.Register(L);
		UIWidgetContainerWrap.Register(L);
		UIButtonColorWrap.Register(L);
		UITweenerWrap.Register(L);
		UIBasicSpriteWrap.Register(L);
		BaseWrap.Register(L);
		Singleton_LuaToGameInterfaceWrap.Register(L);
		Singleton_LuaEventManagerWrap.Register(L);
		ManagerWrap.Register(L);
		// UnityEngine stays open across the nested Experimental and Events modules; the EndModule
		// after Events closes it.
		L.BeginModule("UnityEngine");
		UnityEngine_ComponentWrap.Register(L);
		UnityEngine_TransformWrap.Register(L);
		UnityEngine_BehaviourWrap.Register(L);
		UnityEngine_MonoBehaviourWrap.Register(L);
		UnityEngine_GameObjectWrap.Register(L);
		UnityEngine_TimeWrap.Register(L);
		UnityEngine_AnimatorWrap.Register(L);
		UnityEngine_BoxColliderWrap.Register(L);
		UnityEngine_ColliderWrap.Register(L);
		L.BeginModule("Experimental");
		L.BeginModule("Director");
		UnityEngine_Experimental_Director_DirectorPlayerWrap.Register(L);
		// These two calls close Director and then Experimental, returning registration to
		// UnityEngine.
		L.EndModule();
		L.EndModule();
		L.BeginModule("Events");
		// Registered as a plain function, so Lua calls UnityEngine.Events.UnityAction(f) to obtain
		// a delegate.
		L.RegFunction("UnityAction", new LuaInterface.LuaCSFunction(LuaBinder.UnityEngine_Events_UnityAction));
		L.EndModule();
		L.EndModule();
		L.BeginModule("LuaFramework");
		LuaFramework_UtilWrap.Register(L);
		LuaFramework_WrapGridWrap.Register(L);
		LuaFramework_AppConstWrap.Register(L);
		LuaFramework_LuaHelperWrap.Register(L);
		LuaFramework_LuaBehaviourWrap.Register(L);
		LuaFramework_LuaManagerWrap.Register(L);
		LuaFramework_PanelManagerWrap.Register(L);
		L.EndModule();
		L.BeginModule("System");
		L.RegFunction("Action", new LuaInterface.LuaCSFunction(LuaBinder.System_Action));
		L.RegFunction("Comparison_UnityEngine_Transform", new LuaInterface.LuaCSFunction(LuaBinder.System_Comparison_UnityEngine_Transform));
		L.EndModule();
		// Closes the root opened by BeginModule(null), leaving every open matched by a close.
		L.EndModule();
		Debugger.Log("Register lua type cost time: {0}", (object)(UnityEngine.Time.realtimeSinceStartup - realtimeSinceStartup));
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int UnityEngine_Events_UnityAction(System.IntPtr L)
	{
		int result;
		try
		{
			// Slot 1 must be a Lua function. DelegateFactory wraps it in a delegate of the
			// requested type that calls back into Lua, and that delegate is pushed as the single
			// result.
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			System.Delegate obj = DelegateFactory.CreateDelegate(typeof(UnityEngine.Events.UnityAction), func);
			LuaInterface.ToLua.Push(L, obj);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Action(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			System.Delegate obj = DelegateFactory.CreateDelegate(typeof(System.Action), func);
			LuaInterface.ToLua.Push(L, obj);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[LuaInterface.MonoPInvokeCallback(typeof(LuaInterface.LuaCSFunction))]
	private static int System_Comparison_UnityEngine_Transform(System.IntPtr L)
	{
		int result;
		try
		{
			LuaInterface.LuaFunction func = LuaInterface.ToLua.CheckLuaFunction(L, 1);
			// The result is a Comparison<Transform>, the delegate type that sorting APIs such as
			// List<Transform>.Sort accept.
			System.Delegate obj = DelegateFactory.CreateDelegate(typeof(System.Comparison<UnityEngine.Transform>), func);
			LuaInterface.ToLua.Push(L, obj);
			result = 1;
		}
		catch (System.Exception e)
		{
			result = LuaInterface.LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
