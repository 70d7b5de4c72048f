/*
 * Deactivates its GameObject once WaitTime seconds have passed since it was last enabled;
 * re-enabling restarts the timer through OnEnable.
 */
using UnityEngine;

/// <summary>
/// 等待一段时间后将自己隐藏
/// </summary>
public class HideWaitTime : MonoBehaviour
{
    private float enableTime;

    public float WaitTime = 3;

    protected void OnEnable()
    {
        enableTime = Time.time;
    }

    void Update()
    {
        if(Time.time - enableTime > WaitTime)
        {
            Hide();
        }
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
