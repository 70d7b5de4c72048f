/*
 * Deactivates its object on Awake and schedules Show to reactivate it after WaitTime seconds, so
 * the object appears with a delay.
 */
using UnityEngine;

public class ShowWaitTime : MonoBehaviour 
{
    public float WaitTime = 1;

	// Use this for initialization
    void Awake()
    {
        gameObject.SetActive(false);
        Invoke("Show", WaitTime);
    }

	void Start () 
    {
	}
	
	void Show () 
    {
        gameObject.SetActive(true);
	}
}
