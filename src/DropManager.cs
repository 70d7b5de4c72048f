/*
 * Creates profession drops by loading the effect prefab for the profession, placing a copy at the
 * drop position with a DropItem attached, and tracking it until the item removes itself or
 * ClearAll destroys every tracked item.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DropManager : Singleton<DropManager>
{
	private List<DropItem> dropItemList = new List<DropItem>();
	public static float DropDistance = 7f;
	public void CreateDropItem(EProfession type, Vector3 pos)
	{
		string name = string.Empty;
		switch(type)
		{
		case EProfession.EPro_Thief:
			name = "dl026_diaoluo_effectpkg";
			break;
		case EProfession.EPro_Muscle:
			name = "dl024_diaoluo_effectpkg";
			break;
		case EProfession.EPro_Gunner:
			name = "dl027_diaoluo_effectpkg";
			break;
		case EProfession.EPro_Ninja:
			name = "dl025_diaoluo_effectpkg";
			break;
		case EProfession.EPro_Machine:
			name = "dl023_diaoluo_effectpkg";
			break;
		}
		// The item is created and listed only when the load callback runs, so ClearAll does not
		// touch drops still loading.
		ResourceManager.Instance.CreateResource(name, delegate(int id, object param )
		{
			GameObject prefabObj = Singleton<ResourceManager>.Instance.GetResource(name) as UnityEngine.GameObject;
			GameObject obj = GameObject.Instantiate(prefabObj) as GameObject;
			obj.transform.position = pos;
			DropItem item = obj.AddComponent<DropItem>();
			item.SetData(type, pos);
			dropItemList.Add(item);
		});
	}
	
	public void RemoveDropItem(DropItem item)
	{
		if(dropItemList.Contains(item))
		{
			dropItemList.Remove(item);
		}
	}
	
	public void ClearAll()
	{
		for(int i = 0, max = dropItemList.Count; i < max; i++)
		{
			GameObject.Destroy(dropItemList[i].gameObject);
		}
		dropItemList.Clear();
	}
}
