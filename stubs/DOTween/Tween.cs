// Stand-in for DOTween's Tween, Tweener, TweenCallback and Ease (plain .NET, advanced by a hidden MonoBehaviour).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease
    {
        Linear,
        InCubic
    }

    public abstract class Tween
    {
        internal float delay;
        internal float duration;
        /// <summary>
        /// Tweens start Linear here, while DOTween's default ease is OutQuad unless its settings
        /// change it.
        /// </summary>
        internal Ease ease = Ease.Linear;
        internal TweenCallback onComplete;
        private float elapsed;
        private bool started;

        internal abstract bool TargetAlive { get; }

        internal abstract void Begin();

        internal abstract void Apply(float t);

        internal bool Advance(float deltaTime)
        {
            if (delay > 0f)
            {
                delay -= deltaTime;
                if (delay > 0f)
                {
                    return false;
                }
                deltaTime = -delay;
                delay = 0f;
            }
            if (!started)
            {
                started = true;
                Begin();
            }
            elapsed += deltaTime;
            float t = duration > 0f ? Mathf.Clamp01(elapsed / duration) : 1f;
            Apply(ease == Ease.InCubic ? t * t * t : t);
            if (t < 1f)
            {
                return false;
            }
            if (onComplete != null)
            {
                onComplete();
            }
            return true;
        }
    }

    public abstract class Tweener : Tween
    {
    }

    internal sealed class DOTweenComponent : MonoBehaviour
    {
        private static DOTweenComponent instance;
        private readonly List<Tween> tweens = new List<Tween>();

        internal static void Add(Tween tween)
        {
            if (instance == null)
            {
                GameObject go = new GameObject("[DOTween]");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<DOTweenComponent>();
            }
            instance.tweens.Add(tween);
        }

        private void Update()
        {
            foreach (Tween tween in tweens.ToArray())
            {
                bool done;
                try
                {
                    done = !tween.TargetAlive || tween.Advance(Time.deltaTime);
                }
                catch (Exception ex)
                {
                    Debug.LogException(ex);
                    done = true;
                }
                if (done)
                {
                    tweens.Remove(tween);
                }
            }
        }
    }
}
