/*
 * Hides obj whenever this component is enabled and activates it again once more than WaitTime
 * seconds of game time have passed, keeping it active on every later frame.
 */
using UnityEngine;

public class DelayShowmono : MonoBehaviour
{
    public GameObject obj;

    public float WaitTime = 1f;

    private float enableTime;
    void OnEnable()
    {
        obj.SetActive(false);
        // Time.time is scaled game time, so a timeScale of 0 holds the object hidden.
        enableTime = Time.time;
    }
    void Update()
    {
        if (Time.time - enableTime > WaitTime)
        {
            Show();
        }
    }

    void Show()
    {
        obj.SetActive(true);
    }
}
