/*
 * Bridges a Unity GameObject to Lua: lifecycle events are forwarded by calling Util.CallMethod
 * with the object's name, and helper methods let Lua load assets, set textures, hook NGUI input
 * events, schedule delayed calls and issue HTTP requests. Resource names passed to most loading
 * helpers are appended to resourceList, and OnDestroy releases each entry together with the
 * object's "_uipkg" bundle. Asynchronous loads report back through LuaFunction callbacks once the
 * resource manager finishes. A static click timestamp is shared by all instances to debounce
 * clicks.
 */
using UnityEngine;
using System.Collections;
using LuaInterface;
using System.Collections.Generic;
using System.Linq;
using System;

namespace LuaFramework
{
    public class LuaBehaviour : Base
    {
        /// <summary>
        /// Single per-frame Lua callback; ReigsterUpdate replaces it and RemoveUpdate clears it, so
        /// at most one function runs per Update.
        /// </summary>
        private LuaFunction UpdateFunction = null;

        /// <summary>
        /// Names recorded for release in OnDestroy; one entry is added per load request, so a name
        /// requested twice is released twice.
        /// </summary>
        private List<string> resourceList = new List<string>(); //需要释放的资源

        /// <summary>
        /// Time of the last texture load request in SetUITexture; starts at -1 so the first request
        /// never counts as part of a burst.
        /// </summary>
        private float lastLoadTex = -1f;
        /// <summary>
        /// Position of the current request within a burst, used to space delayed loads 0.04 s
        /// apart.
        /// </summary>
        private int deIndex = 0;
        public LuaBehaviour()
        {
        }

        /// <summary>
        /// Static, so the 0.3 s click debounce in AddClick applies across every LuaBehaviour
        /// instance, not per object.
        /// </summary>
        private static float clickTime = 0;
        protected void Awake()
        {
            // Labels are localized before Lua's Awake runs, so Lua already sees the replaced text.
            CheckLabel(transform);
            Util.CallMethod(this.name, "Awake", gameObject);

            resourceList.Clear();
        }

        /// <summary>
        /// Recursively walks every descendant of trans, not trans itself, and replaces each
        /// non-empty, non-numeric UILabel text with the result of GetJaLanguageByCN passed through
        /// Regex.Unescape, so escape sequences such as \n become real characters; labels with no
        /// match keep their text.
        /// </summary>
        void CheckLabel(Transform trans)
        {
            var len = trans.childCount;
            for (var i = 0; i < len; i++)
            {
                var tran = trans.GetChild(i);
                UILabel label = tran.gameObject.GetComponent<UILabel>();
                if (label != null)
                {
                    if (!string.IsNullOrEmpty(label.text))
                    {
                        // Numeric labels are skipped so counters and values are never looked up.
                        if(!GlobalFunction.IsNumeric(label.text))
                        {
                            var ja = Singleton<DataManager>.Instance.GetJaLanguageByCN(label.text);
                            if(!string.IsNullOrEmpty(ja))
                            {
                                label.text = System.Text.RegularExpressions.Regex.Unescape(ja); 
                            }
                        }
                    }
                }

                if (tran.childCount > 0)
                { CheckLabel(tran); }
            }
        }

        protected void Start()
        {
            Util.CallMethod(name, "Start");
        }

        protected void Update()
        {
            if (UpdateFunction != null)
            {
                UpdateFunction.Call();
            }
        }

        /// <summary>
        /// Replaces any previously registered function; Update calls it with no arguments every
        /// frame.
        /// </summary>
        public void ReigsterUpdate(LuaFunction func)
        {
            UpdateFunction = func;
        }
        public void RemoveUpdate()
        {
            UpdateFunction = null;
        }

        protected void OnEnable()
        {
            Util.CallMethod(name, "OnShow");
        }

        protected void OnDisable()
        {
            Util.CallMethod(name, "OnHide");
        }

        public void OnInit()//定制界面 初始化
        {
        }

        /// <summary>
        /// Names containing "_uipkg" go through DependResourceManager and the callback receives the
        /// loaded GameObject; other names go through ResourceManager and the callback receives the
        /// raw resource. The name is recorded either way for release in OnDestroy, and the Lua
        /// callback may be null.
        /// </summary>
        public void LoadAsset(string _name, LuaFunction luafunc)
        {
            resourceList.Add(_name);
            if(_name.Contains("_uipkg"))
            {
                Singleton<DependResourceManager>.Instance.CreateResource(_name, () => 
                {
                    if (luafunc != null)
                    {
                        var go = Singleton<ResourceManager>.Instance.GetResource(_name)as GameObject;
                        luafunc.Call(go);
                    }
                });
            }
            else {
                Singleton<ResourceManager>.Instance.CreateResource(_name, (id, param) =>
                {
                    if (luafunc != null)
                    {
                        var resource = Singleton<ResourceManager>.Instance.GetResource(_name);
                        luafunc.Call(resource);
                    }
                });
            }
        }

        public void AddResource(string info)//将资源加入释放pool
        {
            resourceList.Add(info);
        }

        /// <summary>
        /// Starts an asynchronous load without checking for an already loaded resource; the early
        /// return compares the current texture's name with the resource string, so it only
        /// short-circuits when the loaded asset keeps that name.
        /// </summary>
        public void SetUITextureNow(UITexture tex, string resource)
        {
            if(tex == null)
            {
                UnityEngine.Debug.LogWarning("SetUITexture  UITexture=null ");
                return;
            }
            if (string.IsNullOrEmpty(resource))
            {
                tex.mainTexture = null;
                return;
            }
            if (tex.mainTexture != null)
            {
                if (tex.mainTexture.name.Equals(resource))
                {
                    return;
                }
            }
            // Clears the old image first so it is not shown while the new one loads.
            tex.mainTexture = null;
            resourceList.Add(resource);
            Singleton<ResourceManager>.Instance.CreateResource(resource, (id, param) =>
            {
                var resouce = Singleton<ResourceManager>.Instance.GetResource(resource);
                tex.mainTexture = resouce as Texture;
            });
        }

        /// <summary>
        /// Uses an already loaded resource synchronously when GetResource returns one; otherwise
        /// loads asynchronously and spaces out bursts of requests.
        /// </summary>
        public void SetUITexture(UITexture tex, string resource)
        {
            if (tex == null)
            {
                UnityEngine.Debug.LogWarning("SetUITexture  UITexture=null ");
                return;
            }
            if (string.IsNullOrEmpty(resource))
            {
                tex.mainTexture = null;
                return;
            }
            if (tex.mainTexture != null)
            {
                if (tex.mainTexture.name.Equals(resource))
                {
                    return;
                }
            }
            var resouce = Singleton<ResourceManager>.Instance.GetResource(resource);
            if (resouce != null)
            {
                tex.mainTexture = resouce as Texture;
                return;
            }
            tex.mainTexture = null;
            // Burst throttling: a request within 0.04 s of the previous one is delayed by 0.04 s
            // times its position in the burst. Example: three calls at t=1.00 load at once, after
            // 0.04 s and after 0.08 s, because lastLoadTex moves forward with each call.
            if (Time.time - lastLoadTex < 0.04f)
            {
                lastLoadTex = Time.time;
                deIndex = deIndex + 1;
                Singleton<TimerManager>.Instance.Schedule(0.04f * deIndex, (timer) =>
                {
                    // Disposes this timer on its first tick so the delayed load runs only once.
                    Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                    resourceList.Add(resource);
                    Singleton<ResourceManager>.Instance.CreateResource(resource, (id, param) =>
                    {
                        // Guards against the UITexture having been destroyed during the delay or
                        // the load.
                        if (tex != null && tex.gameObject != null)
                        {
                            var resouce1 = Singleton<ResourceManager>.Instance.GetResource(resource);
                            tex.mainTexture = resouce1 as Texture;
                        }
                    });
                }, true);
            }
            else
            {
                // A gap of 0.04 s or more ends the burst, so the counter restarts at zero.
                deIndex = 0;
                lastLoadTex = Time.time;
                resourceList.Add(resource);
                Singleton<ResourceManager>.Instance.CreateResource(resource, (id, param) =>
                {
                    if (tex != null && tex.gameObject != null)
                    {
                        var resouce1 = Singleton<ResourceManager>.Instance.GetResource(resource);
                        tex.mainTexture = resouce1 as Texture;
                    }
                });
            }
        }

        /// <summary>
        /// Same flow as SetUITextureNow, then MakePixelPerfect resizes the widget to the texture's
        /// native size.
        /// </summary>
        public void SetUITexturePerfect(UITexture tex, string resource)
        {
            if(tex == null)
            {
                UnityEngine.Debug.LogWarning("SetUITexture  UITexture=null ");
                return;
            }
            if(string.IsNullOrEmpty(resource))
            {
                tex.mainTexture = null;
                return;
            }
            if(tex.mainTexture != null)
            {
                if(tex.mainTexture.name.Equals(resource))
                {
                    return;
                }
            }
            resourceList.Add(resource);
            tex.mainTexture = null;
            Singleton<ResourceManager>.Instance.CreateResource(resource, (id, param) =>
            {
                var resouce = Singleton<ResourceManager>.Instance.GetResource(resource);
                tex.mainTexture = resouce as Texture;
                tex.MakePixelPerfect();
            });
        }

        /// <summary>
        /// Assigns through renderer.material, which in Unity gives this renderer its own material
        /// instance rather than changing the shared one.
        /// </summary>
        public void SetRenderMainTexture(GameObject obj, string resource)
        {
            resourceList.Add(resource);
            Singleton<ResourceManager>.Instance.CreateResource(resource, (id, param) =>
            {
                var resouce = Singleton<ResourceManager>.Instance.GetResource(resource);
                MeshRenderer renderer = obj.GetComponent<MeshRenderer>();
                renderer.material.mainTexture = resouce as Texture;
            });
        }

        public void SetUITextureByUrl(UITexture tex,string url)
        {
            StartCoroutine(StartLoadingUrl(tex,url));
           
        }

        /// <summary>
        /// The texture is applied only when the request finished without error; the download is not
        /// recorded in resourceList.
        /// </summary>
        IEnumerator StartLoadingUrl(UITexture tex,string url)
        {
            WWW www = new WWW(url);
            yield return www;
            if(www != null && string.IsNullOrEmpty(www.error))
            {
                tex.mainTexture = www.texture;
            }
        }
        

        /// <summary>
        /// Assigning onClick replaces any click handler set earlier on go. A click reaches Lua only
        /// if more than 0.3 s passed since the last accepted click on any instance, or when
        /// Time.timeScale is below 1. Example: accepted at 5.0, dropped at 5.2, accepted at 5.35,
        /// since dropped clicks do not move clickTime.
        /// </summary>
        public void AddClick(GameObject go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null)
            {
                return;
            }
            string param = go.name;
            UIEventListener.Get(go).onClick = (o) =>
            {
                if (Time.time - clickTime > 0.3f || Time.timeScale < 1f )
                {
                    clickTime = Time.time;
                    luafunc.Call(go);
                }
            };
        }

        /// <summary>
        /// Lua receives the object and the pressed state, true on press and false on release.
        /// </summary>
        public void AddPress(GameObject go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null)
            {
                return;
            }
            UIEventListener.Get(go).onPress = (o, state) =>
            {
                luafunc.Call(go,state);
            };
        }

        public void AddDragOut(GameObject go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null)
            {
                return;
            }
            UIEventListener.Get(go).onDragOut = (o) =>
            {
                luafunc.Call(go);
            };
        }

        public void AddDragEnd(GameObject go, LuaFunction luafunc)
        {
            if (go == null || luafunc == null)
            {
                return;
            }
            UIEventListener.Get(go).onDragEnd = (o) =>
            {
                luafunc.Call(go);
            };
        }
        public void AddOnDrag(GameObject go, LuaFunction luafunc)
        {
            if (go == null)
            {
                return;
            }
            UIEventListener.Get(go).onDragStart = (o) =>
            {
                luafunc.Call(go);
            };
        }

        /// <summary>
        /// EventDelegate.Add appends rather than replaces, so each call adds another handler to the
        /// input's list; the change listener below behaves the same way.
        /// </summary>
        public void AddInputOnSubmitListener(UIInput input, LuaFunction luafunc)
        {
            if (input != null)
            {
                EventDelegate.Add(input.onSubmit, () =>
                {
                    if (luafunc != null)
                        luafunc.Call(input);
                });
            }
        }


        public void AddInputOnChangeListener(UIInput input, LuaFunction luafunc)
        {
            if (input != null)
            {
                EventDelegate.Add(input.onChange, () =>
                {
                    if (luafunc != null)
                        luafunc.Call(input);
                });
            }
        }


        /// <summary>
        /// One-shot delayed Lua call: after time seconds the timer disposes itself on its first
        /// tick, then calls luafunc.
        /// </summary>
        public void MonoBehaviourInvoke(LuaFunction luafunc, float time)
        {
            Singleton<TimerManager>.Instance.Schedule(time, (timer) =>
            {
                Singleton<TimerManager>.Instance.Dispose(timer.onTimerTick);
                if (luafunc != null)
                {
                    luafunc.Call();
                }
            }, true);
        }

        public void RemoveClick(GameObject go)
        {
        }

        public void ClearClick()
        {
        }

        /// <summary>
        /// Lua's OnDestroy runs first while the object still exists; then the "_uipkg" bundle named
        /// after this object and every recorded resource are released, once per recorded entry.
        /// </summary>
        protected void OnDestroy()
        {
            Util.CallMethod(name, "OnDestroy");
            ClearClick();
            Util.ClearMemory();
            string bundlename = this.name + "_uipkg";
            Singleton<DependResourceManager>.Instance.ReleaseResource(bundlename);
            for(int i=0;i<resourceList.Count;i++)
            {
                Singleton<ResourceManager>.Instance.ReleaseResource(resourceList[i]);
            }
            resourceList.Clear();
        }

        public void HttpRequest(string url, LuaFunction luafunc)
        {
            StartCoroutine(StartHttpRequest(url, luafunc));
        }

        /// <summary>
        /// Failures are reported through LuaEventManager with Event_HttpError instead of the
        /// callback; on success Lua receives the response body as text.
        /// </summary>
        IEnumerator StartHttpRequest(string url, LuaFunction luafunc)
        {
            if (string.IsNullOrEmpty(url))
            {
                Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, "url =null");
                yield break;
            }
            url = url.Replace(" ", "%20"); //防止url解析的时候错乱
            WWW www = new WWW(url);
            yield return www;
            if(www.error != null)
            {
                UnityEngine.Debug.Log("error is :" + www.error +" url=="+url);
                Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_HttpError, www.error);
            }
            else if (luafunc != null)
            {
                luafunc.Call(www.text);
            }
        }
    }
}
