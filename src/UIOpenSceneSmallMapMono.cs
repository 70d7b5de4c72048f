/*
 * Draws a minimap for the open-scene logic by keeping one marker per scene unit under this object,
 * each cloned from a hidden template child and named by the unit's UID. Every frame it shifts the
 * map so the moving hero is at the centre, positions the markers, destroys markers whose unit is
 * gone and keeps the camera object above the hero. Every 81 frames it fetches the team ID list and
 * swaps the sprites of those markers. The applied list is kept in teamids for the next comparison.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIOpenSceneSmallMapMono : MonoBehaviour {

	private Transform myTrans;
	private GameObject monsterbase;
	private GameObject minebase;
	private GameObject bossbase;
	private GameObject playerbase;
	private GameObject GameraObj;
	/// <summary>
	/// Scale from world units to map units; a unit 3 world units from the hero is drawn 24 map
	/// units from it.
	/// </summary>
	private float changeSize = 8f;
	
	/// <summary>
	/// Frame counter for the team-sprite refresh, set back to 0 each time it passes 80.
	/// </summary>
	private int index = 0;
	/// <summary>
	/// IDs whose markers currently carry the team sprite, compared with each newly fetched list.
	/// </summary>
	private List<int> teamids;

	void Awake()
	{
		myTrans = transform.FindChild("my");
		// Templates stay as hidden children, so only their clones show; cleanup in Update skips
		// them by name.
		monsterbase = transform.FindChild("monster").gameObject;
		monsterbase.SetActive (false);
		minebase = transform.FindChild("mine").gameObject;
		minebase.SetActive (false);
		bossbase = transform.FindChild("boss").gameObject;
		bossbase.SetActive (false);
		playerbase = transform.FindChild("player").gameObject;
		playerbase.SetActive (false);

		// The camera object is a child of this object's grandparent; the parent is turned by the
		// game camera's xAngel plus 180 degrees so the map turns with the view.
		GameraObj = transform.parent.parent.FindChild ("Camera").gameObject;
		transform.parent.localRotation = Quaternion.Euler (new Vector3 (0, 0,
			GlobalScripts.Instance.mGameCamera.xAngel + 180));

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
		LogicOpenScene pScens = (LogicOpenScene)Singleton<GameManager>.Instance.GetLogicScene (eLogicStep.Logic_Open);
		if (pScens.MyMoveHero == null) {
			return;
		}
		List<Unit> unitList = pScens.UnitList;
		// The root moves by +hero*8 while each marker sits at -unit*8, so a marker lands at
		// (hero-unit)*8 from the parent's origin: hero x=2, unit x=5 gives root 16, marker -40,
		// net -24.
		float localPositionX = pScens.MyMoveHero.Position.x * changeSize;
		float localPositionY = pScens.MyMoveHero.Position.z * changeSize;
		transform.localPosition = new Vector3 (localPositionX, localPositionY, 0);
		// Cancels the root shift so the own marker stays at the parent's origin: root 16, "my" at
		// -16.
		myTrans.localPosition = new Vector3 (-localPositionX, -localPositionY, 0);

		GameraObj.transform.position = new Vector3 (pScens.MyMoveHero.Position.x, pScens.MyMoveHero.Position.y+ 5f,
			                               pScens.MyMoveHero.Position.z);

		for (int i = 0; i < unitList.Count; i++) {
			Unit unit = unitList[i];
			// Markers are found by name, so the UID string is the only link between a unit and its
			// marker.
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
					// The own hero is drawn by the fixed "my" child and gets no clone; units of
					// other types get none either.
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
                // The clone gets the same rotation the parent received in Awake.
                unitobj.transform.localRotation = Quaternion.Euler (new Vector3 (0, 0,
                    GlobalScripts.Instance.mGameCamera.xAngel + 180));
				child = unitobj.transform;
			}

			child.localPosition = new Vector3 ( - unit.Position.x * changeSize,  - unit.Position.z * changeSize, 0);
		}

		for (int i = 0; i < transform.childCount; i++) {
			Transform child = transform.GetChild(i);
			// Besides these five, every child must have an integer name, or Convert.ToInt32
			// throws.
			if(child.name.Equals("my") || child.name.Equals("monster") || child.name.Equals("mine") || child.name.Equals("player") || child.name.Equals("boss"))
			{
				continue;
			}
			int id = Convert.ToInt32 (child.name);
			if(pScens.GetUnit(id) == null)
			{
				Destroy(child.gameObject);
			}
		}
		
		index++;
		// Runs once every 81 frames: index climbs to 81, then restarts at 0.
		if(index > 80)
		{
			index = 0;
            List<int> newteamids = Singleton<GameToLuaInterface>.Instance.GetTeamIDList ();

			if(newteamids.Count > 0)
			{
				// Compared by position, so the same IDs in a different order count as a change.
				if(newteamids.Count == teamids.Count)
				{
					bool issame = true;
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
						// Unchanged list: the sprite is still reapplied, which also covers markers
						// cloned since the last refresh, then Update ends.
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
			
				// Old members are reset first, so IDs that stay in the team get the team sprite
				// back in the next loop.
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
				// An empty list resets every previously marked marker and forgets those IDs.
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
