/*
 * Draws the rank battle minimap from the rank battle logic scene, keeping one marker per unit
 * cloned from hidden template children and named by the unit's UID. Each frame it recentres the
 * map on the moving hero, places the markers, destroys those whose unit has left the scene and
 * keeps the camera object above the hero. Every 81 frames it reads the rank battle team list and
 * changes the sprite of team members' markers. teamids holds the list applied at the last refresh.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIRankBattleSmallMapMono : MonoBehaviour {

	private Transform myTrans;
	private GameObject monsterbase;
	private GameObject minebase;
	private GameObject bossbase;
	private GameObject playerbase;
	private GameObject GameraObj;
	
	/// <summary>
	/// World-to-map scale: a unit 2 world units away from the hero is drawn 16 map units away.
	/// </summary>
	private float changeSize = 8f;
	private int index = 0;
	/// <summary>
	/// Team IDs whose markers were last given the team sprite.
	/// </summary>
	private List<int> teamids;

	void Awake()
	{
		myTrans = transform.FindChild("my");
		// Templates are hidden and stay as children; Update clones them and skips their names when
		// cleaning up.
		monsterbase = transform.FindChild("monster").gameObject;
		monsterbase.SetActive (false);
		minebase = transform.FindChild("mine").gameObject;
		minebase.SetActive (false);
		bossbase = transform.FindChild("boss").gameObject;
		bossbase.SetActive (false);
		playerbase = transform.FindChild("player").gameObject;
		playerbase.SetActive (false);

		// The camera object is found under the grandparent, and the parent is rotated by the
		// camera's xAngel plus 180 degrees.
		GameraObj = transform.parent.parent.FindChild ("Camera").gameObject;
		transform.parent.localRotation = Quaternion.Euler (new Vector3 (0, 0, GlobalScripts.Instance.mGameCamera.xAngel + 180));
		teamids = new List<int> ();
	}
	
	private GameObject InsMonsterObj()
	{
		return GameObject.Instantiate (monsterbase) as GameObject;
	}
	
	private GameObject InsMineObj()
	{
		return GameObject.Instantiate (minebase) as GameObject;
	}
	
	private GameObject InsBossObj()
	{
		return GameObject.Instantiate (bossbase) as GameObject;
	}
	
	private GameObject InsPlayerObj()
	{
		return GameObject.Instantiate (playerbase) as GameObject;
	}

	void Update()
	{
		LogicRankBattleScene pScens = (LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene (eLogicStep.Logic_RankBattle);
		if (pScens.MyMoveHero == null) {
			return;
		}
		List<Unit> unitList = pScens.UnitList;
		float localPositionX = pScens.MyMoveHero.Position.x * changeSize;
		float localPositionY = pScens.MyMoveHero.Position.z * changeSize;
		// The root is offset by +hero*8 and markers by -unit*8, so each marker ends at
		// (hero-unit)*8 from the parent's origin: hero z=1, unit z=4 gives 8 and -32, net -24.
		transform.localPosition = new Vector3 (localPositionX, localPositionY, 0);
		// Undoes the root offset so the own marker stays at the parent's origin.
		myTrans.localPosition = new Vector3 (-localPositionX, -localPositionY, 0);

		// The camera object follows the hero 5 units higher each frame.
		GameraObj.transform.position = new Vector3 (pScens.MyMoveHero.Position.x, pScens.MyMoveHero.Position.y + 5f, pScens.MyMoveHero.Position.z);

		for (int i = 0; i < unitList.Count; i++) {
			Unit unit = unitList[i];
			// The marker is looked up by its UID string; a miss creates a new one.
			Transform child = transform.FindChild(unit.UID.ToString());
			if(child == null)
			{
				GameObject unitobj = null;
				if(unit.UnitType == EUnitType.OpenMonster)
				{
					if(unit.isBoss)
					{
						unitobj = InsBossObj();
					}
					else
					{
						unitobj = InsMonsterObj();
					}
				}
				else if(unit.UnitType == EUnitType.Mine)
				{
					unitobj = InsMineObj();
				}
				else if(unit.UnitType == EUnitType.Hero)
				{
					// The own hero has the fixed "my" marker and gets no clone; unsupported unit
					// types are skipped.
					if(unit == pScens.MyMoveHero)
						continue;
					unitobj = InsPlayerObj();
				}
				else
				{
					continue;
				}
				unitobj.SetActive(true);
				unitobj.name = unit.UID.ToString();
				unitobj.transform.parent = transform;
				BattleFuncion.InitializeTransform(unitobj.transform);
				// Matches the rotation given to the parent in Awake.
				unitobj.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0, GlobalScripts.Instance.mGameCamera.xAngel + 180));
				child = unitobj.transform;
			}
			child.localPosition = new Vector3 ( - unit.Position.x * changeSize,  - unit.Position.z * changeSize, 0);
		}
		
		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild(i);
			// Every other child must be named with an integer, as Convert.ToInt32 throws
			// otherwise.
			if(child.name.Equals("my") || child.name.Equals("monster") || child.name.Equals("mine") || child.name.Equals("player") || child.name.Equals("boss"))
			{
				continue;
			}
			int id = Convert.ToInt32 (child.name);
			// Markers whose unit the scene no longer returns are destroyed.
			if(pScens.GetUnit(id) == null)
			{
				Destroy(child.gameObject);
			}
		}

		index++;
		// True on every 81st frame, after which index restarts at 0.
		if(index > 80)
		{
			index = 0;
			List<int> newteamids = Singleton<GameToLuaInterface>.Instance.GetRankBattleTeamIDList ();
			
			if(newteamids.Count > 0)
			{
				if(newteamids.Count == teamids.Count)
				{
					bool issame = true;
					// Order matters: the lists are equal only if every position holds the same ID.
					for(int i = 0;i < teamids.Count;i++)
					{
						if(teamids[i] != newteamids[i])
						{
							issame = false;
							break;
						}
					}
					
					if(issame)
					{
						// Same list: reapplying the sprite covers markers cloned since the last
						// refresh, then Update returns.
						for(int i = 0;i < newteamids.Count;i++)
						{
							Transform child = transform.FindChild(newteamids[i].ToString());
							if(child != null)
							{
								UISprite sprite = child.gameObject.GetComponent<UISprite>();
								sprite.spriteName = "yewaipvp_icon_12";
							}
						}
						return;
					}
				}
				
				// Resetting old members before marking new ones leaves members present in both
				// lists with the team sprite.
				for(int i = 0;i < teamids.Count;i++)
				{
					Transform child = transform.FindChild(teamids[i].ToString());
					if(child != null)
					{
						UISprite sprite = child.gameObject.GetComponent<UISprite>();
						sprite.spriteName = "yewaipvp_icon_08";
					}
				}
				
				for(int i = 0;i < newteamids.Count;i++)
				{
					Transform child = transform.FindChild(newteamids[i].ToString());
					if(child != null)
					{
						UISprite sprite = child.gameObject.GetComponent<UISprite>();
						sprite.spriteName = "yewaipvp_icon_12";
					}
				}
				
				teamids = newteamids;
			}
			else
			{
				// With no team, all previously marked markers are reset and the list is emptied.
				for(int i = 0;i < teamids.Count;i++)
				{
					Transform child = transform.FindChild(teamids[i].ToString());
					if(child != null)
					{
						UISprite sprite = child.gameObject.GetComponent<UISprite>();
						sprite.spriteName = "yewaipvp_icon_08";
					}
				}
				
				teamids.Clear();
			}
		}
	}

}
