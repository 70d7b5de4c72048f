// Stand-in for NGUI's UITweener and UIPlayTween (plain .NET: a tween advances from 0 to 1 over duration on the frame pump).
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
    public enum Method
    {
        Linear,
        EaseIn,
        EaseOut
    }

    public Method method = Method.Linear;
    public AnimationCurve animationCurve = DefaultCurve();
    public float delay;
    public float duration = 1f;
    public int tweenGroup;
    public GameObject eventReceiver;
    public string callWhenFinished;

    private bool started;
    private float startTime;
    private float factor;

    public void ResetToBeginning()
    {
        started = false;
        factor = 0f;
        Sample(0f);
    }

    public void PlayForward()
    {
        enabled = true;
        Update();
    }

    protected static T Begin<T>(GameObject go, float duration) where T : UITweener
    {
        T comp = go.GetComponent<T>();
        if (comp == null)
        {
            comp = go.AddComponent<T>();
        }
        comp.started = false;
        comp.factor = 0f;
        comp.duration = duration;
        comp.animationCurve = DefaultCurve();
        comp.eventReceiver = null;
        comp.callWhenFinished = null;
        comp.enabled = true;
        return comp;
    }

    protected abstract void OnUpdate(float value);

    private void Update()
    {
        if (!started)
        {
            started = true;
            startTime = Time.time + delay;
        }
        if (Time.time < startTime)
        {
            return;
        }
        factor += duration > 0f ? Time.deltaTime / duration : 1f;
        if (factor < 1f)
        {
            Sample(factor);
            return;
        }
        factor = 1f;
        Sample(1f);
        enabled = false;
        if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
        {
            foreach (MonoBehaviour receiver in eventReceiver.GetComponents<MonoBehaviour>())
            {
                if (!EngineLoop.CallMessage(receiver, callWhenFinished))
                {
                    EngineLoop.CallMessage(receiver, callWhenFinished, this);
                }
            }
        }
    }

    private void Sample(float t)
    {
        float value = Mathf.Clamp01(t);
        if (method == Method.EaseIn)
        {
            value = 1f - Mathf.Sin(0.5f * Mathf.PI * (1f - value));
        }
        else if (method == Method.EaseOut)
        {
            value = Mathf.Sin(0.5f * Mathf.PI * value);
        }
        OnUpdate(animationCurve != null ? animationCurve.Evaluate(value) : value);
    }

    private static AnimationCurve DefaultCurve()
    {
        return new AnimationCurve(new Keyframe(0f, 0f, 0f, 1f), new Keyframe(1f, 1f, 1f, 0f));
    }
}

public class UIPlayTween : MonoBehaviour
{
}
