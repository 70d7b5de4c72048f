/*
 * A scene test component that advances every managed bullet each physics step through
 * BulletManager.Update with the fixed time step, and draws one button in a small GUI area.
 */
using UnityEngine;

public class BulletEdit : MonoBehaviour 
{
	public float Power = 10;
	public float Acceleration;
	public float XAngle;
	public float Gravity;
	
	
	public int max_distance = 9;
	
	private float dTime;
	public GameObject bulletObj;
	public GameObject Aim;
	private Vector3 lastPosition;
	private Vector3 gritySpeed = Vector3.zero;
	
	void Start () 
	{
	}
	
	void FixedUpdate () 
	{
		Singleton<BulletManager>.Instance.Update(Time.fixedDeltaTime);
	}
	
	void OnGUI()
	{
		GUILayout.BeginArea(new Rect(10, 5, 130, 500));
		if (GUILayout.Button("发射一个子弹",GUILayout.Height(50)))
		{
		}
		GUILayout.EndArea();
	}
	
	
}
