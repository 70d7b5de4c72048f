/*
 * Controls the world map view. Awake points the shared game camera at a child target object, sets
 * its zoom limits and attaches a weather effect to the camera, while the enable and disable hooks
 * manage a stage-show event and background music. LateUpdate turns scroll, pinch, drag and tap
 * input into distance changes, target moves or Lua events, and calls Check when the view changed.
 * Check keeps the target inside bounds that shrink as the camera pulls back and switches a detail
 * layer on below distance 11.
 */
using UnityEngine;

public class WorldMapMono : MonoBehaviour 
{
	private GameObject CameraTarget;
	private GameObject sceneObj;
	private GameObject sceneInfoObj;
	private bool isShowInfo;

	private Vector3 lastClick = Vector3.zero;
	//实际中间为0点，x轴半幅24，y轴半幅15
	private int maxX = 24;
	private int maxY = 15;
	/// <summary>
	/// Set to 2 during a pinch and to 1 after a press or drag; a held button only pans while it is
	/// 1.
	/// </summary>
	private int lastTouchCount;
	/// <summary>
	/// Touch positions from the last pinch frame in which a finger moved.
	/// </summary>
	private Vector2 oldPosition1;
	private Vector2 oldPosition2;
	
	#region 天气效果变量
	private GameObject weather_effectobj;
	#endregion
	/// <summary>
	/// Transform hit when the button went down; a release only counts as a tap if it hits the same
	/// one.
	/// </summary>
	private Transform downClickTrans;
	private float downTime;
	
	void Awake() 
	{
		CameraTarget = gameObject.transform.Find("cameratarget").gameObject;
		CameraTarget.transform.parent = gameObject.transform;
		// The target is the camera's follow point; its local x and y are what panning changes and
		// Check clamps.
		CameraTarget.transform.localPosition = new Vector3(0,1,0);

		GlobalScripts.Instance.mGameCamera.xAngel = 0f;
		GlobalScripts.Instance.mGameCamera.yAngel = 0f;
		GlobalScripts.Instance.mGameCamera.targetDistance = 0f;

		// Zoom code keeps distance between these limits, 7 to 45.
		GlobalScripts.Instance.mGameCamera.maxDistance = 45f;
		GlobalScripts.Instance.mGameCamera.minDistance = 7f;
		GlobalScripts.Instance.mGameCamera.distance = 40f;
		GlobalScripts.Instance.mGameCamera.damping = 10f;
		GlobalScripts.Instance.mGameCamera.SetBloomState (false);
		GlobalScripts.Instance.mGameCamera.needDamping = true;

		GlobalScripts.Instance.mGameCamera.SetFieldOfView(40);
		GlobalScripts.Instance.mGameCamera.SetTarget (CameraTarget.transform, true);

		sceneObj = gameObject.transform.Find("scene").gameObject;
		sceneInfoObj = gameObject.transform.Find("sceneinfo").gameObject;
		sceneInfoObj.SetActive (false);
		isShowInfo = false;

		#region 增加天气效果预设接口
		// The effect is created in the resource callback and parented to the camera's
		// "weatherEffect" child when found, else to the camera itself, so it moves with the view.
		Singleton<ResourceManager>.Instance.CreateResource ("jingtou_effectpkg", delegate(int id, object oo) {
			weather_effectobj = GameObject.Instantiate (Singleton<ResourceManager>.Instance.GetResource ("jingtou_effectpkg")) as GameObject;
			Transform tweatheref = GlobalFunction.FindChild (GlobalScripts.Instance.mGameCamera.gameObject.transform, "weatherEffect");
			
			if (tweatheref == null) {
				weather_effectobj.transform.parent = GlobalScripts.Instance.mGameCamera.gameObject.transform;
			} else {
				weather_effectobj.transform.parent = tweatheref;
			}
			BattleFuncion.InitializeTransform (weather_effectobj.transform);
		}, null);
		#endregion
	}

	void OnEnable()
	{
		// Registered on every enable, as OnDisable removes it.
		Singleton<GameEventMgr>.Instance.RegisterEvent(GlobalVariable.Event_Show_stage, handleShow);
		#region 播放地图背景音乐
        AudioTools.PlayMusic("ditu_soundpkg");
		#endregion
	}

	void handleShow(object id)
	{
		// The payload must be an int naming a child of "scene"; focusing it at distance 8, below
		// 11, lets Check open the detail layer.
		CameraTarget.transform.position = gameObject.transform.Find("scene/" + (int)id).position;
		GlobalScripts.Instance.mGameCamera.distance = 8f;
		Check ();
	}

	void LateUpdate () 
	{
		// Map input is ignored while the UI has the pointer.
		if(UICamera.isUISelected)
		{
			return;
		}

		bool isCheck = false;

		// Scrolling down zooms out one step and scrolling up zooms in one step, each clamped to
		// the camera's limits.
		if(Input.GetAxis("Mouse ScrollWheel") < 0)
		{
			GlobalScripts.Instance.mGameCamera.distance += 1;
			if(GlobalScripts.Instance.mGameCamera.distance > GlobalScripts.Instance.mGameCamera.maxDistance)
			{
				GlobalScripts.Instance.mGameCamera.distance = GlobalScripts.Instance.mGameCamera.maxDistance;
			}
			isCheck = true;
		}

		if(Input.GetAxis("Mouse ScrollWheel") > 0)
		{
			GlobalScripts.Instance.mGameCamera.distance -= 1;
			if(GlobalScripts.Instance.mGameCamera.distance < GlobalScripts.Instance.mGameCamera.minDistance)
			{
				GlobalScripts.Instance.mGameCamera.distance = GlobalScripts.Instance.mGameCamera.minDistance;
			}
			isCheck = true;
		}

		if (Input.touchCount > 1)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)//当有触点但并不都静止，且刚刚有所触动的话手指之间的距离
			{
				Vector2 nowPosition1 = Input.GetTouch(0).position;
				Vector2 nowPosition2 = Input.GetTouch(1).position;
				// A wider finger spread than on the previous moved frame zooms in one step,
				// otherwise out one step; steps stop at the limits.
				if (IsEnlarge(oldPosition1, oldPosition2, nowPosition1, nowPosition2))
				{
					if(GlobalScripts.Instance.mGameCamera.distance > GlobalScripts.Instance.mGameCamera.minDistance)
						GlobalScripts.Instance.mGameCamera.distance -= 1;
				}
				else
				{
					if(GlobalScripts.Instance.mGameCamera.distance < GlobalScripts.Instance.mGameCamera.maxDistance)
						GlobalScripts.Instance.mGameCamera.distance += 1;
				}
				oldPosition1 = nowPosition1;
				oldPosition2 = nowPosition2;

				isCheck = true;
			}
			// Marks a pinch; the first held-button frame after it only resets this to 1 instead of
			// panning.
			lastTouchCount = 2;
		}
		else if(Input.GetMouseButtonDown(0))	//按下
		{
			// 射线仅检测默认层
			LayerMask mask = 1 << LayerMask.NameToLayer("Default");
			Ray ray = GlobalScripts.Instance.mGameCamera.gameObject.GetComponent <Camera>().ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit,50f,mask.value))
			{
				// Remembers what was pressed, and when, for the tap test on release.
				downClickTrans = hit.transform;
			}
			else
			{
				downClickTrans = null;
			}
			downTime = Time.time;
			lastTouchCount = 1;
		}
		else if(Input.GetMouseButton(0))//拖动
		{
			isCheck = true;
			if(lastTouchCount == 1)
			{
				// Projects the pointer at a depth that grows with zoom: 15 at distance 7, about
				// 85.7 at 40.
				Vector3 dragWorldPos = GlobalScripts.Instance.mGameCamera.GetCamera().ScreenToWorldPoint(Input.mousePosition + new Vector3(0,0,15 * GlobalScripts.Instance.mGameCamera.distance/7f));

				// A zero lastClick means no sample since the last release, so the first drag frame
				// only records; later frames move the target by last minus current so the map
				// follows the pointer, with z forced to 0.
				if(lastClick != Vector3.zero)
				{
					CameraTarget.transform.localPosition = new Vector3(CameraTarget.transform.localPosition.x + (-dragWorldPos.x+ lastClick.x),CameraTarget.transform.localPosition.y + (-dragWorldPos.y+ lastClick.y),0);
				}

				lastClick = dragWorldPos;
			}
			lastTouchCount = 1;
		}
		else if(Input.GetMouseButtonUp(0))//松开
		{
			lastClick = Vector3.zero;
			// A tap needs a press that hit something and a release within 0.5 s on the same
			// transform, which must not be named "0".
			if(downClickTrans != null && Time.time - downTime< 0.5f)
			{
				// 射线仅检测默认层
				LayerMask mask = 1 << LayerMask.NameToLayer("Default");
				Ray ray = GlobalScripts.Instance.mGameCamera.gameObject.GetComponent <Camera>().ScreenPointToRay(Input.mousePosition);
				RaycastHit hit;
				if (Physics.Raycast(ray, out hit,50f,mask.value) && downClickTrans == hit.transform && (hit.transform).name!= "0")
				{
					// Objects two levels under "scene" focus the camera at distance 9, below 11,
					// so Check opens the detail layer.
					if((hit.transform.parent.parent.gameObject).name == "scene")
					{
						CameraTarget.transform.position = hit.transform.position;
						GlobalScripts.Instance.mGameCamera.distance = 9f;
						isCheck = true;
					}
					else if((hit.transform.parent).name == "Elite")
					{
						// Names under "Elite" are parsed as ints: below 10 calls EliteCloseTip
						// with the grandparent's name, below 20000 sends event 10019, higher sends
						// 10018; int.Parse throws on a non-numeric name.
						int id2 = int.Parse((hit.transform).name);
						if(id2 < 10)
						{
							Singleton<GameToLuaInterface>.Instance.EliteCloseTip((hit.transform.parent.parent.gameObject).name);
						}
						else if(id2 < 20000)
						{
							Singleton<LuaEventManager>.Instance.SendEvent(10019,int.Parse((hit.transform).name));
						}
						else 
						{
							Singleton<LuaEventManager>.Instance.SendEvent(10018,int.Parse((hit.transform).name));
						}
					}
					else if((hit.transform.parent).name == "box")
					{
						Singleton<LuaEventManager>.Instance.SendEvent(10019,int.Parse((hit.transform).name));
					}
					else
					{
						// Any other hit also needs an integer name for int.Parse.
						Singleton<LuaEventManager>.Instance.SendEvent(10018,int.Parse((hit.transform).name));
					}
				}
			}
		}

		if(isCheck)
		{
			// Check only runs on frames where zoom, pan or focus changed.
			Check ();
		}
	}


	void Check()
	{
		// rate maps distance 8 to maxDistance onto 0 to 1 and shrinks the pan bounds: ±24 by ±15
		// at 8, ±12 by ±7.5 at 26.5, zero at 45; distance 7 gives a small negative rate and bounds
		// just above the base.
		float rate = (GlobalScripts.Instance.mGameCamera.distance - 8) * 1f / (GlobalScripts.Instance.mGameCamera.maxDistance - 8 );
		float curMaxX = maxX - maxX * rate;
		float curMaxY = maxY - maxY * rate;

		float tempx = CameraTarget.transform.localPosition.x;
		float tempy = CameraTarget.transform.localPosition.y;
		// Each axis is clamped separately to its bound, keeping its sign.
		if(Mathf.Abs(CameraTarget.transform.localPosition.x) > curMaxX)
		{
			if(CameraTarget.transform.localPosition.x < 0)
			{
				tempx = -curMaxX;
			}
			else
			{
				tempx = curMaxX;
			}
		}

		if(Mathf.Abs(CameraTarget.transform.localPosition.y) > curMaxY)
		{
			if(CameraTarget.transform.localPosition.y < 0)
			{
				tempy = -curMaxY;
			}
			else
			{
				tempy = curMaxY;
			}
		}

		CameraTarget.transform.localPosition = new Vector3(tempx,tempy,0);

		// isShowInfo makes each switch run once per crossing of distance 11 instead of on every
		// call.
		if( GlobalScripts.Instance.mGameCamera.distance < 11)
		{
			if(isShowInfo == false)
			{
				isShowInfo = true;
				sceneInfoObj.SetActive(true);
				for(int i = 0;i < sceneObj.transform.childCount;i++)
				{
					Transform childs = sceneObj.transform.GetChild(i);
					
					// Scene children with no children are left alone; others are hidden unless
					// their first child is named "0".
					if(childs.transform.childCount == 0)
					{
						continue;
					}
					
					Transform childEle = childs.transform.GetChild(0);
					if(childEle != null && (childEle.gameObject).name != "0")
					{
						childs.gameObject.SetActive(false);
					}
				}

				// Lua is told of the switch in both directions.
				Singleton<GameToLuaInterface>.Instance.SetWorldMapTipState(true);
			}
		}
		else
		{
			if(isShowInfo == true)
			{
				isShowInfo = false;
				sceneInfoObj.SetActive(false);

				// 隐藏地图时 名字强制显示回复动画
				TweenAlpha tweenAlpha = sceneInfoObj.GetComponent<TweenAlpha>();
				if(tweenAlpha != null)
				{
					tweenAlpha.ResetToBeginning();
					tweenAlpha.PlayForward();
				}

				for(int i = 0;i < sceneObj.transform.childCount;i++)
				{
					Transform childs = sceneObj.transform.GetChild(i);

					// On zooming out every scene child except "item" is shown again.
					if((childs.gameObject).name != "item")
					{
						childs.gameObject.SetActive(true);
					}
				}

				Singleton<GameToLuaInterface>.Instance.SetWorldMapTipState(false);
			}
		}
	}

	private bool IsEnlarge(Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2)//传入分别为上一触点1，上一触点2，当前触点1，当前触点2
	{
		//函数传入上一次触点的位置与本次触点的位置计算出用户的手势
		float lengthBef = Mathf.Sqrt((oP1.x - oP2.x) * (oP1.x - oP2.x) + (oP1.y - oP2.y) * (oP1.y - oP2.y));
		float lengthNow = Mathf.Sqrt((nP1.x - nP2.x) * (nP1.x - nP2.x) + (nP1.y - nP2.y) * (nP1.y - nP2.y));

		if (lengthBef < lengthNow)
			return true;
		else
			return false;
	}

	void OnDisable()
	{
		Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_Show_stage, handleShow);

		#region 关闭地图背景音乐
		AudioTools.StopMusic();
		#endregion
	}

	#region 增加天气效果接口
	void OnDestroy()
	{
		// Repeats the OnDisable steps and also destroys the weather effect, which exists only once
		// the resource callback has run.
		Singleton<GameEventMgr>.Instance.UnRegisterEvent(GlobalVariable.Event_Show_stage, handleShow);
		
		#region 关闭地图背景音乐
		AudioTools.StopMusic();
		#endregion
		
		#region 增加天气效果预设接口
		if (weather_effectobj != null)
		{
			GameObject.Destroy (weather_effectobj);
		}
		#endregion
	}
	#endregion
}
