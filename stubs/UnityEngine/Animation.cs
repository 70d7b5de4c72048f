// Stand-in for UnityEngine's Animation, AnimationState, AnimationClip and Animator (plain .NET: states keep time, nothing is animated).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public partial class AnimationClip : Object
    {
        public float length;
        public WrapMode wrapMode;
    }

    public partial class AnimationState
    {
        public string name;
        public AnimationClip clip;
        public float time;
        public float speed = 1f;
        public bool enabled;

        public float length
        {
            get { return clip != null ? clip.length : 0f; }
        }
    }

    public partial class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        private readonly Queue<string> queued = new Queue<string>();
        private AnimationState current;

        public AnimationState this[string name]
        {
            get
            {
                AnimationState state;
                states.TryGetValue(name, out state);
                return state;
            }
        }

        public bool isPlaying
        {
            get { return current != null && IsRunning(current); }
        }

        public AnimationClip GetClip(string name)
        {
            AnimationState state = this[name];
            return state != null ? state.clip : null;
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            AnimationState state = new AnimationState();
            state.name = newName;
            state.clip = clip;
            states[newName] = state;
        }

        public bool Play(string animation)
        {
            AnimationState state = this[animation];
            if (state == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!");
                return false;
            }
            queued.Clear();
            Start(state);
            return true;
        }

        /// <summary>
        /// Ignores fadeLength and switches at once, where Unity blends the two animations over that
        /// many seconds.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        /// <summary>
        /// Returns nothing here, where Unity's PlayQueued returns an AnimationState for the queued
        /// play.
        /// </summary>
        public void PlayQueued(string animation)
        {
            if (isPlaying)
            {
                queued.Enqueue(animation);
            }
            else
            {
                Play(animation);
            }
        }

        public bool IsPlaying(string name)
        {
            return current != null && current.name == name && IsRunning(current);
        }

        /// <summary>
        /// Does not rewind the stopped state, whereas Unity's Stop also rewinds what it stops.
        /// </summary>
        public void Stop()
        {
            if (current != null)
            {
                current.enabled = false;
            }
            current = null;
            queued.Clear();
        }

        public void Stop(string name)
        {
            if (current != null && current.name == name)
            {
                Stop();
            }
        }

        private void Start(AnimationState state)
        {
            if (current != null)
            {
                current.enabled = false;
            }
            current = state;
            state.time = 0f;
            state.enabled = true;
        }

        private static bool IsRunning(AnimationState state)
        {
            bool loop = state.clip != null && state.clip.wrapMode == WrapMode.Loop;
            return state.enabled && (loop || state.time < state.length);
        }

        private void Update()
        {
            if (current == null)
            {
                return;
            }
            current.time += Time.deltaTime * current.speed;
            if (!IsRunning(current) && queued.Count > 0)
            {
                AnimationState next = this[queued.Dequeue()];
                if (next != null)
                {
                    Start(next);
                }
            }
        }
    }

    public partial class Animator : Behaviour
    {
    }
}
