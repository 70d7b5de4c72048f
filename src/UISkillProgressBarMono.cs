/*
 * Counts a skill's remaining time down from maxTime to 0, draining a slider and a seconds label,
 * and stops the profession skill once when time runs out.
 */
using UnityEngine;

public class UISkillProgressBarMono : MonoBehaviour {

	private UILabel labelText;
	private UIProgressBar progressbar;
	private float CDTime = 5f;//剩余时间
	private float maxTime = 5f;
	
	void Start()
	{
		labelText = transform.FindChild ("Label").gameObject.GetComponent<UILabel> ();
		progressbar = gameObject.GetComponent<UISlider>();
		progressbar.value = 1;
	}
	
	public void SetMaxTime(float time)
	{
		maxTime = time;
		CDTime = time;
	}

	void Update () {
		if(CDTime > 0)
		{
			CDTime -= Time.deltaTime;

			if(CDTime< 0f)
			{
				CDTime = 0f;
				Singleton<ProfessionSkillManager>.Instance.StopSkill();
			}
		}

		int t = (int)CDTime;
	    string str = "残り時間：";		
		str += t + ".";			
		// Builds two decimal digits: 2.5 seconds gives t=2, tenths 5, then (2.5-2-0.5)*100=0, so
		// the label ends in 2.50.
		int f = (int)((CDTime - t) * 10);
		str += f;
		f = (int)((CDTime - t - f/10f) * 100);
		str += f;
		
		labelText.text = str;
		progressbar.value =  CDTime / maxTime;
	}

	public bool IsInCD()
	{
		if(CDTime >0)
		{
			return true;
		}
		
		return false;
	}
}
