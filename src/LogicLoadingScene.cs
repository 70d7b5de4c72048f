/*
 * Loads the loading-scene package when activated. Update asks GameManager to change logic once, on
 * the first frame after UILoadCallBack has set the change flag.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Logic for loading scene.
/// </summary>
public class LogicLoadingScene : LogicSceneBase
{
	bool m_bLoaded = false;
	/// <summary>
	/// Set by UILoadCallBack and cleared in Update once ChangeLogic has run, so each callback
	/// causes a single change.
	/// </summary>
	bool m_bChange = false;

	public LogicLoadingScene()
	{
	}

	public override void OnInit()
	{
		
	}
	
	public override void OnDestroy()
	{
		base.OnDestroy ();
	}

	public override void Active()
	{
		base.Active ();
		
		LoadScene("LoadingScene_scenepkg");
	}

	public override void Deactive()
	{
		base.Deactive();
	}

	public override void Update()
	{
		base.Update ();
		if (m_bChange) {
			Singleton<GameManager>.Instance.ChangeLogic ();
			m_bChange = false;
		}
	}

	public override void  LoadSceneProgress (float fProgress)
	{
	}

	public override void  LoadSceneFinish ()
	{
	}

	void UILoadCallBack()
	{
		m_bChange = true;
	}
}
