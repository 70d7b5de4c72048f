using UnityEngine;
using System;

/// <summary>
/// Only loads the config and model; it has no movement of its own.
/// </summary>
public class BulletBase
{
	public float Power;
	public float acceleration;
	public float x_angle;
	public float Gravity;
	public float y_angle;
	public BulletConfig bulletConfig;
	public string model;
	public Transform bulletTransform;
	
	private Vector3 lastPosition;
	private Vector3 position;
	private bool hasPosition;
	
	public BulletBase(int id)
	{
		try
		{	
			bulletConfig = DataManager.Instance.GetBulletData(id);
		}
		catch(Exception e)
		{
			Debug.Log(e);
			return ;		
		}
		
		Singleton<BulletManager>.Instance.GetABulletObj(bulletConfig.Model, bulletCreateFinish);
	}
	
	/// <summary>
	///  获得 当前位置
	/// </summary>
	/// <value>The position.</value>
	public Vector3 Position
	{
		get
		{
			if(null != bulletTransform)
			{
				return bulletTransform.position;
			}
			// Before the model arrives, the position is held locally, and that stored value is
			// copied to the model once it loads.
			return position;
		}
		set
		{
			if(null != bulletTransform)
			{
				bulletTransform.position = value;
			}
			else
			{
				position = value;
				hasPosition = true;
			}
		}
	}
	
	private void bulletCreateFinish(GameObject obj)
	{
		bulletTransform = obj.transform;
		bulletTransform.rotation = Quaternion.Euler(x_angle, y_angle, 0);
		if(hasPosition)
		{
			bulletTransform.position = position;
		}
		
		lastPosition = bulletTransform.position;
	}
}
