// Stand-in for the Unity player loop: drives frames, messages, coroutines, Invoke and deferred Destroy (plain .NET, no engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static partial class EngineLoop
    {
        private sealed class InvokeEntry
        {
            public MonoBehaviour owner;
            public string methodName;
            public double due;
            public float repeatRate;
            public bool cancelled;
        }

        private sealed class ScheduledDestroy
        {
            public Object target;
            public double due;
        }

        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> coroutines = new List<Coroutine>();
        private static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        private static readonly List<ScheduledDestroy> scheduledDestroys = new List<ScheduledDestroy>();
        private static readonly Queue<Object> destroyQueue = new Queue<Object>();
        private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
        private static double fixedAccumulator;
        private static bool quitMessageSent;

        public static float FixedStep { get; set; } = 1f / 30f;

        /// <summary>
        /// Each call passes FixedStep to Time.Advance, so every frame has a fixed length rather
        /// than one measured from real elapsed time as in Unity.
        /// </summary>
        public static void Step()
        {
            Time.Advance(FixedStep);
            OnFrameStart();
            RunStarts();
            RunFixedUpdates();
            CallOnAll("Update");
            PumpCoroutines(Coroutine.WaitKind.NextFrame);
            PumpInvokes();
            CallOnAll("LateUpdate");
            ProcessDestroys();
            PumpCoroutines(Coroutine.WaitKind.EndOfFrame);
            ProcessDestroys();
        }

        public static int Run(int frames)
        {
            int done = 0;
            while (done < frames && !Application.isQuitting)
            {
                Step();
                done++;
            }
            if (Application.isQuitting && !quitMessageSent)
            {
                quitMessageSent = true;
                Broadcast("OnApplicationQuit");
            }
            return done;
        }

        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (!behaviour.destroyed && behaviour.go != null && behaviour.go.activeInHierarchy)
                {
                    CallMessage(behaviour, message, args);
                }
            }
        }

        public static void Reset()
        {
            foreach (GameObject root in GameObject.rootObjects.ToArray())
            {
                Object.DestroyImmediate(root);
            }
            GameObject.rootObjects.Clear();
            behaviours.Clear();
            coroutines.Clear();
            invokes.Clear();
            scheduledDestroys.Clear();
            destroyQueue.Clear();
            fixedAccumulator = 0;
            quitMessageSent = false;
            Application.isQuitting = false;
            Time.Reset();
            OnReset();
        }

        static partial void OnFrameStart();

        static partial void OnReset();

        internal static void Register(MonoBehaviour behaviour)
        {
            behaviours.Add(behaviour);
        }

        internal static void Unregister(MonoBehaviour behaviour)
        {
            behaviours.Remove(behaviour);
        }

        internal static void AddCoroutine(Coroutine coroutine)
        {
            coroutines.Add(coroutine);
        }

        internal static void QueueDestroy(Object target)
        {
            destroyQueue.Enqueue(target);
        }

        internal static void ScheduleDestroy(Object target, double due)
        {
            scheduledDestroys.Add(new ScheduledDestroy { target = target, due = due });
        }

        /// <summary>
        /// A message is matched by name and parameter count only, ignoring parameter types,
        /// searching from the concrete type up to but not including MonoBehaviour; Unity also
        /// checks the parameter types of a message signature.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, int parameterCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + parameterCount;
            MethodInfo found;
            if (methodCache.TryGetValue(key, out found))
            {
                return found;
            }
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo method in t.GetMethods(flags))
                {
                    if (method.Name == name && method.GetParameters().Length == parameterCount && !method.ContainsGenericParameters)
                    {
                        found = method;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            methodCache[key] = found;
            return found;
        }

        internal static bool CallMessage(MonoBehaviour behaviour, string name, params object[] args)
        {
            int count = args == null ? 0 : args.Length;
            MethodInfo method = FindMethod(behaviour.GetType(), name, count);
            if (method == null)
            {
                return false;
            }
            try
            {
                // Any message method that returns an IEnumerator is started as a coroutine, Update
                // and FixedUpdate included; Unity allows this only for Start and certain event
                // messages such as collision callbacks.
                IEnumerator routine = method.Invoke(behaviour, count == 0 ? null : args) as IEnumerator;
                if (routine != null && !behaviour.destroyed)
                {
                    behaviour.StartCoroutine(routine);
                }
            }
            catch (TargetInvocationException ex)
            {
                Debug.LogException(ex.InnerException ?? ex);
            }
            return true;
        }

        private static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (MonoBehaviour behaviour in behaviours.ToArray())
                {
                    if (!behaviour.started && behaviour.CanRun)
                    {
                        behaviour.started = true;
                        any = true;
                        CallMessage(behaviour, "Start");
                    }
                }
            }
        }

        private static void RunFixedUpdates()
        {
            fixedAccumulator += Time.deltaTime;
            while (Time.fixedDeltaTime > 0f && fixedAccumulator >= Time.fixedDeltaTime)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedUpdate = true;
                try
                {
                    CallOnAll("FixedUpdate");
                    PumpCoroutines(Coroutine.WaitKind.FixedUpdate);
                }
                finally
                {
                    Time.inFixedUpdate = false;
                }
            }
        }

        private static void CallOnAll(string message)
        {
            foreach (MonoBehaviour behaviour in behaviours.ToArray())
            {
                if (behaviour.started && behaviour.CanRun)
                {
                    CallMessage(behaviour, message);
                }
            }
        }

        private static void PumpCoroutines(Coroutine.WaitKind phase)
        {
            foreach (Coroutine coroutine in coroutines.ToArray())
            {
                if (coroutine.finished)
                {
                    continue;
                }
                if (coroutine.owner.destroyed)
                {
                    coroutine.Stop();
                    continue;
                }
                if (coroutine.ShouldResume(phase))
                {
                    coroutine.Advance();
                }
            }
            coroutines.RemoveAll(c => c.finished);
        }

        internal static void AddInvoke(MonoBehaviour owner, string methodName, float time, float repeatRate)
        {
            invokes.Add(new InvokeEntry { owner = owner, methodName = methodName, due = Time.timeAsDouble + time, repeatRate = repeatRate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry entry in invokes)
            {
                if (entry.owner == owner && (methodName == null || entry.methodName == methodName))
                {
                    entry.cancelled = true;
                }
            }
        }

        internal static bool IsInvoking(MonoBehaviour owner, string methodName)
        {
            foreach (InvokeEntry entry in invokes)
            {
                if (!entry.cancelled && entry.owner == owner && (methodName == null || entry.methodName == methodName))
                {
                    return true;
                }
            }
            return false;
        }

        private static void PumpInvokes()
        {
            foreach (InvokeEntry entry in invokes.ToArray())
            {
                if (entry.cancelled || Time.timeAsDouble < entry.due)
                {
                    continue;
                }
                if (entry.owner.destroyed)
                {
                    entry.cancelled = true;
                    continue;
                }
                // A zero repeat rate fires again every frame and a negative one fires once;
                // Unity's InvokeRepeating throws for a repeat rate at or near zero.
                if (entry.repeatRate > 0f)
                {
                    entry.due += entry.repeatRate;
                }
                else if (entry.repeatRate == 0f)
                {
                    entry.due = Time.timeAsDouble;
                }
                else
                {
                    entry.cancelled = true;
                }
                if (!CallMessage(entry.owner, entry.methodName))
                {
                    Debug.LogError("Trying to Invoke method: " + entry.owner.GetType().Name + "." + entry.methodName + " couldn't be called.");
                }
            }
            invokes.RemoveAll(e => e.cancelled);
        }

        private static void ProcessDestroys()
        {
            double now = Time.timeAsDouble;
            List<ScheduledDestroy> due = scheduledDestroys.FindAll(s => !s.target.destroyed && now >= s.due);
            scheduledDestroys.RemoveAll(s => s.target.destroyed || now >= s.due);
            foreach (ScheduledDestroy scheduled in due)
            {
                Object.Destroy(scheduled.target);
            }
            while (destroyQueue.Count > 0)
            {
                Object target = destroyQueue.Dequeue();
                target.destroyPending = false;
                target.DestroyNow();
            }
        }
    }
}
