// Stand-in for DOTween's Transform shortcuts and tween settings extensions (plain .NET).
using System;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType)
        {
            return DOPath(target, path, duration, pathType, PathMode.Full3D);
        }

        public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType, PathMode pathMode)
        {
            // pathType goes no further, so it changes nothing here; DOTween uses it to pick
            // straight segments or a curve through the points.
            PathTweener tween = new PathTweener(target, path, duration, pathMode);
            DOTweenComponent.Add(tween);
            return tween;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        public static Tweener SetLookAt(this Tweener t, Vector3 lookAtPosition)
        {
            PathTweener path = t as PathTweener;
            if (path != null)
            {
                path.hasLookAt = true;
                path.lookAt = lookAtPosition;
            }
            return t;
        }
    }
}
