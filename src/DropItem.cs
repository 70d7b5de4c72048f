/*
 * Moves a dropped profession pickup along a short curve to nearby ground, then once it lands asks
 * the Lua side about once a second whether it can be taken. When accepted, PopItem unregisters it
 * from DropManager, raises the drop event, shows the matching effect and destroys the object.
 */
using UnityEngine;
using DG.Tweening;

public class DropItem : MonoBehaviour 
{
	private EProfession ptype;
	private Vector3 endPos;
	private bool isMoveOver;
	/// <summary>
	/// Starting at 1 makes the first check run on the first frame after landing.
	/// </summary>
	private float checktime = 1f;
	public void SetData(EProfession type, Vector3 stratPos)
	{
		ptype = type;
		Vector3 dirV3 = (Quaternion.Euler( new Vector3(0,Random.Range(-180,180),0) ) * transform.position).normalized;
		endPos = transform.TransformPoint(dirV3 * 2);

		// An unreachable target falls back to the start position, then its height is snapped to
		// the value AstarPath gives for that XZ.
		if(!AstarPath.active.IsPosCanReach(endPos))
		{
			endPos = stratPos;
		}
		float y = AstarPath.active.GetYValueByPosXZ(endPos);
		if ( y != endPos.y)
		{
			endPos.y = y;
		}
		Vector3 middle = transform.TransformPoint(dirV3 * 1);
		gameObject.transform.DOPath(new Vector3[]{transform.position,
			new Vector3(middle.x,middle.y + 1,middle.z), endPos}, 0.8f,PathType.CatmullRom).SetDelay(0.1f).SetEase( Ease.Linear).OnComplete(MoveOver);
	}
	
	public void MoveOver()
	{
		isMoveOver = true;
	}
	void Update()
	{
		if (isMoveOver)
		{
			checktime += Time.deltaTime;
			if (checktime > 1f)
			{
				checktime = 0;
				// A false result leaves the item in place to retry a second later.
				if (Singleton<GameToLuaInterface>.Instance.BAddProfessionNum((int)ptype))
				{
					PopItem();
				}
			}
		}
	}
	
	public void PopItem()
	{
		Singleton<DropManager>.Instance.RemoveDropItem(this);
		Singleton<LuaEventManager>.Instance.SendEvent(GlobalVariable.Event_battle_ProfessionDrop, (int)ptype);
		string effectName = string.Empty;
		switch(ptype)
		{
		case EProfession.EPro_Thief:
			effectName = "dl026_diaoluo1_effectpkg";
			break;
		case EProfession.EPro_Muscle:
			effectName = "dl024_diaoluo1_effectpkg";
			break;
		case EProfession.EPro_Gunner:
			effectName = "dl027_diaoluo1_effectpkg";
			break;
		case EProfession.EPro_Ninja:
			effectName = "dl025_diaoluo1_effectpkg";
			break;
		case EProfession.EPro_Machine:
			effectName = "dl023_diaoluo1_effectpkg";
			break;
		}
		BattleFuncion.ShowEffect(effectName, endPos, false, 2);
		Destroy(gameObject);
	}
}
