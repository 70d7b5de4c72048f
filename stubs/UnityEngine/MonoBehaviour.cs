// Stand-in for UnityEngine's MonoBehaviour (plain .NET, no engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public partial class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;
        internal bool onEnableCalled;
        internal List<Coroutine> coroutines = new List<Coroutine>();

        public MonoBehaviour()
        {
        }

        internal bool CanRun
        {
            get { return !destroyed && awoken && enabled && go != null && go.activeInHierarchy; }
        }

        internal override void OnAttached()
        {
            EngineLoop.Register(this);
        }

        internal override void OnHierarchyActivated()
        {
            if (!awoken)
            {
                awoken = true;
                EngineLoop.CallMessage(this, "Awake");
            }
            if (enabled && !onEnableCalled && !destroyed && go.activeInHierarchy)
            {
                onEnableCalled = true;
                EngineLoop.CallMessage(this, "OnEnable");
            }
        }

        internal override void OnHierarchyDeactivated()
        {
            if (onEnableCalled)
            {
                onEnableCalled = false;
                EngineLoop.CallMessage(this, "OnDisable");
            }
            StopAllCoroutines();
        }

        internal override void OnEnabledChanged()
        {
            if (destroyed || go == null || !awoken || !go.activeInHierarchy)
            {
                return;
            }
            if (enabled && !onEnableCalled)
            {
                onEnableCalled = true;
                EngineLoop.CallMessage(this, "OnEnable");
            }
            else if (!enabled && onEnableCalled)
            {
                onEnableCalled = false;
                EngineLoop.CallMessage(this, "OnDisable");
            }
        }

        internal override void OnDestroying()
        {
            StopAllCoroutines();
            CancelInvoke();
            if (awoken)
            {
                EngineLoop.CallMessage(this, "OnDestroy");
            }
            EngineLoop.Unregister(this);
        }

        internal override void ResetForClone(GameObject owner)
        {
            base.ResetForClone(owner);
            awoken = false;
            started = false;
            onEnableCalled = false;
            coroutines = new List<Coroutine>();
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return StartCoroutineInternal(routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            MethodInfo method = EngineLoop.FindMethod(GetType(), methodName, value == null ? 0 : 1);
            if (method == null && value == null)
            {
                method = EngineLoop.FindMethod(GetType(), methodName, 1);
            }
            if (method == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { value };
            return StartCoroutineInternal(method.Invoke(this, args) as IEnumerator, methodName);
        }

        private Coroutine StartCoroutineInternal(IEnumerator routine, string methodName)
        {
            if (routine == null)
            {
                throw new NullReferenceException("routine is null");
            }
            if (go != null && !go.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + go.name + "' is inactive!");
                return null;
            }
            Coroutine coroutine = new Coroutine(this, routine, methodName);
            coroutines.Add(coroutine);
            EngineLoop.AddCoroutine(coroutine);
            coroutine.Advance();
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.routine == routine)
                {
                    coroutine.Stop();
                }
            }
        }

        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null && routine.owner == this)
            {
                routine.Stop();
            }
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.methodName == methodName)
                {
                    coroutine.Stop();
                }
            }
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                coroutine.Stop();
            }
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.AddInvoke(this, methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineLoop.AddInvoke(this, methodName, time, repeatRate);
        }

        public void CancelInvoke()
        {
            EngineLoop.CancelInvokes(this, null);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.CancelInvokes(this, methodName);
        }

        public bool IsInvoking()
        {
            return EngineLoop.IsInvoking(this, null);
        }

        public bool IsInvoking(string methodName)
        {
            return EngineLoop.IsInvoking(this, methodName);
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
