/*
 * Tracks live bullets and a static pool of bullet GameObjects shared by every instance. The create
 * methods build a Bullet and queue it for Update, which calls each bullet's FixedUpdate.
 * RemoveBullet deactivates the object, letting GetABulletObj hand it to a later bullet with the
 * same model name. ReleaseAllBullet releases and destroys everything pooled.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletManager : Singleton<BulletManager>
{
	private static List<UnityEngine.GameObject> bulletPool  = new List<UnityEngine.GameObject>();
	
	/// <summary>
	/// 所有子弹的父物体
	/// </summary>
	public GameObject bulletManagerObj;
	
	private List<Bullet> bulletList = new List<Bullet>();
	
	
	public Bullet CreateBulletID(Unit unit, Unit attackedUnit, int id, Vector3 firePoint)
	{
		Bullet bullet = new Bullet(unit, attackedUnit, id, firePoint);
		//放入队列 在update里面做处理
		bulletList.Add(bullet);
		
		return bullet;
	}
	
	public Bullet CreateBulletID(Vector3 pos, Transform trans, int id)
	{
		Bullet bullet = new Bullet(pos, trans, id);
		//放入队列 在update里面做处理
		bulletList.Add(bullet);
		return bullet;
	}
	
	public void RemoveBullet(Bullet bullet)
	{
		// A bullet whose model has not arrived is ignored and stays in bulletList.
		if (bullet == null || bullet.bulletTransform == null)
		{
			return ;
		}
		bullet.bulletTransform.gameObject.SetActive(false);
		bulletList.Remove(bullet);
	}
	
	public void Update(float time)
	{
		for(int i = 0; i < bulletList.Count; i++)
		{
			bulletList[i].FixedUpdate(time);
		}
	}
	
	/// <summary>
	/// 创建一个子弹对象
	/// </summary>
	/// <returns>The vbullet object.</returns>
	/// <param name="modelName">From b50 table , Model.</param>
	public void GetABulletObj(string modelName, BulletCreateFinish createFinish)
	{
		//做缓存处理
		for (int i = 0; i < bulletPool.Count; i ++)
		{
			// A match calls the callback synchronously, before GetABulletObj returns.
			if (bulletPool[i] != null && bulletPool[i].name == modelName && !bulletPool[i].active)
			{
				createFinish(bulletPool[i]);

				return ;
			}
		}

		if (bulletManagerObj == null)
		{
			bulletManagerObj = new GameObject("bulletManager");
		}
		
		// In battle test mode an empty GameObject with the model name is used and no resource is
		// loaded.
		if (BattleLogic.BBattleTestData)
		{
			GameObject obj = new GameObject(modelName);
			obj.transform.parent = bulletManagerObj.transform;
			createFinish(obj);

			bulletPool.Add(obj);
			return ;
		}
		
		ResourceManager.Instance.CreateResource(modelName, delegate(int id, object param )
		{
			UnityEngine.GameObject prebObj = Singleton<ResourceManager>.Instance.GetResource(modelName) as UnityEngine.GameObject;

			if (null != prebObj)
			{
				prebObj = UnityEngine.Object.Instantiate(prebObj) as UnityEngine.GameObject;
				prebObj.transform.parent = bulletManagerObj.transform;
				// Naming the copy after the model lets the pool lookup find it again; if the
				// prefab is missing the callback never runs.
				prebObj.name = modelName;
				
				createFinish(prebObj);

				bulletPool.Add(prebObj);
			}
		});
	}
	
	public void ReleaseAllBullet()
	{
		bulletList.Clear();
		for (int i = 0;i < bulletPool.Count;i ++)
		{
			if (bulletPool[i] != null)
			{
				ResourceManager.Instance.ReleaseResource(bulletPool[i].name);
				Object.Destroy(bulletPool[i]);
			}
		}
		
		bulletPool.Clear();
		if (bulletManagerObj != null)
		{
			Object.Destroy(bulletManagerObj);
			bulletManagerObj = null;
		}
	}
}
