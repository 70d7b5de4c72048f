// Stand-in for UnityEngine's Coroutine, YieldInstruction and the built-in wait instructions (plain .NET, no engine).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class YieldInstruction
    {
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction
    {
    }

    public sealed class WaitForFixedUpdate : YieldInstruction
    {
    }

    public partial class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// isDone and progress are settable here, while Unity's AsyncOperation only reports them
        /// from the engine; a coroutine that yields one of these resumes once some code sets isDone
        /// to true.
        /// </summary>
        public bool isDone { get; set; }

        public float progress { get; set; }

        public bool allowSceneActivation { get; set; }

        public int priority { get; set; }

        public AsyncOperation()
        {
            allowSceneActivation = true;
        }
    }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }

        public object Current
        {
            get { return null; }
        }

        public bool MoveNext()
        {
            return keepWaiting;
        }

        public void Reset()
        {
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal enum WaitKind
        {
            None,
            NextFrame,
            Seconds,
            EndOfFrame,
            FixedUpdate,
            Coroutine,
            Condition
        }

        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator routine;
        internal readonly string methodName;
        internal bool finished;
        internal WaitKind waitKind;
        private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        private object waitObject;
        private double resumeAt;
        private int yieldFrame;
        private List<Coroutine> waiters;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner;
            this.routine = routine;
            this.methodName = methodName;
            stack.Push(routine);
        }

        internal void Advance()
        {
            waitKind = WaitKind.None;
            waitObject = null;
            while (!finished)
            {
                IEnumerator top = stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    Stop();
                    return;
                }
                if (finished)
                {
                    return;
                }
                if (!moved)
                {
                    stack.Pop();
                    if (stack.Count == 0)
                    {
                        Stop();
                        return;
                    }
                    continue;
                }
                if (BeginWait(top.Current))
                {
                    return;
                }
            }
        }

        private bool BeginWait(object current)
        {
            yieldFrame = Time.frameCount;
            waitObject = current;
            if (current == null)
            {
                waitKind = WaitKind.NextFrame;
                return true;
            }
            WaitForSeconds seconds = current as WaitForSeconds;
            if (seconds != null)
            {
                waitKind = WaitKind.Seconds;
                resumeAt = Time.timeAsDouble + seconds.seconds;
                return true;
            }
            if (current is WaitForEndOfFrame)
            {
                waitKind = WaitKind.EndOfFrame;
                return true;
            }
            if (current is WaitForFixedUpdate)
            {
                waitKind = WaitKind.FixedUpdate;
                return true;
            }
            Coroutine inner = current as Coroutine;
            if (inner != null)
            {
                if (inner.finished)
                {
                    waitKind = WaitKind.NextFrame;
                    return true;
                }
                waitKind = WaitKind.Coroutine;
                if (inner.waiters == null)
                {
                    inner.waiters = new List<Coroutine>();
                }
                inner.waiters.Add(this);
                return true;
            }
            if (current is AsyncOperation)
            {
                waitKind = WaitKind.Condition;
                return true;
            }
            CustomYieldInstruction custom = current as CustomYieldInstruction;
            if (custom != null)
            {
                waitKind = WaitKind.Condition;
                return custom.keepWaiting;
            }
            IEnumerator nested = current as IEnumerator;
            if (nested != null)
            {
                stack.Push(nested);
                return false;
            }
            // Any other object with a public bool keepWaiting property is polled like a
            // CustomYieldInstruction until it reports false; Unity instead waits a single frame
            // for a yielded object it does not recognize.
            if (KeepWaitingProperty(current.GetType()) != null)
            {
                waitKind = WaitKind.Condition;
                return !ConditionMet();
            }
            waitKind = WaitKind.NextFrame;
            return true;
        }

        private static PropertyInfo KeepWaitingProperty(Type type)
        {
            PropertyInfo property = type.GetProperty("keepWaiting", BindingFlags.Instance | BindingFlags.Public);
            return property != null && property.PropertyType == typeof(bool) ? property : null;
        }

        private bool ConditionMet()
        {
            AsyncOperation operation = waitObject as AsyncOperation;
            if (operation != null)
            {
                return operation.isDone;
            }
            CustomYieldInstruction custom = waitObject as CustomYieldInstruction;
            if (custom != null)
            {
                return !custom.keepWaiting;
            }
            return !(bool)KeepWaitingProperty(waitObject.GetType()).GetValue(waitObject);
        }

        internal bool ShouldResume(WaitKind phase)
        {
            switch (phase)
            {
                case WaitKind.EndOfFrame:
                case WaitKind.FixedUpdate:
                    return waitKind == phase;
            }
            if (Time.frameCount <= yieldFrame)
            {
                return false;
            }
            switch (waitKind)
            {
                case WaitKind.NextFrame:
                    return true;
                case WaitKind.Seconds:
                    return Time.timeAsDouble >= resumeAt;
                case WaitKind.Condition:
                    return ConditionMet();
                default:
                    return false;
            }
        }

        internal void Stop()
        {
            if (finished)
            {
                return;
            }
            finished = true;
            owner.coroutines.Remove(this);
            if (waiters == null)
            {
                return;
            }
            List<Coroutine> resume = waiters;
            waiters = null;
            foreach (Coroutine waiter in resume)
            {
                if (!waiter.finished && waiter.waitKind == WaitKind.Coroutine && waiter.waitObject == this && !waiter.owner.destroyed)
                {
                    waiter.Advance();
                }
            }
        }
    }
}
