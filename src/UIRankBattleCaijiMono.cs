/*
 * Fills a slider from 0 to 1 over maxTime seconds (4 by default), then calls CaijiOK on the rank
 * battle logic scene; Start also fills the "Labeluse" label from the Lua interface.
 */
using UnityEngine;

public class UIRankBattleCaijiMono : MonoBehaviour {

	private UIProgressBar progressbar;
	private float CDTime = 0f;
	private float maxTime = 4f;
	
	void Start()
	{
		progressbar = gameObject.GetComponent<UISlider>();
		progressbar.value = 0f;
		
		GameObject labelTextJade = transform.FindChild ("Labeluse").gameObject;
		labelTextJade.GetComponent<UILabel> ().text = Singleton<GameToLuaInterface>.Instance.GetRankBattleCaijiUse().ToString();
	}
	
	public void SetMaxTime(float time)
	{
		maxTime = time;
		// Starting CDTime at 0 lets the bar fill over maxTime seconds before CaijiOK fires.
		CDTime = 0f;
	}

	void Update () {
		CDTime += Time.deltaTime;
		if(CDTime >= maxTime)
		{
			// CDTime stays clamped at maxTime, so CaijiOK is called on each later frame until
			// SetMaxTime restarts the count.
			CDTime = maxTime;
			((LogicRankBattleScene)Singleton<GameManager>.Instance.GetLogicScene (eLogicStep.Logic_RankBattle)).CaijiOK();
		}
		progressbar.value =  CDTime / maxTime;
	}
}
