/*
 * Counts CDTime down each frame on the attached UILabel as a whole number and blanks the label at
 * zero. IsInCD reports whether time remains.
 */
using UnityEngine;

public class SkillCDLabelMono : MonoBehaviour {

    UILabel labelText = null;
    public float CDTime = 0;

	// Use this for initialization
	void Start () {
        labelText = gameObject.GetComponent<UILabel>();
        if (labelText == null)
        {
            Debug.LogError("SkillCDLabelMono   labelText=null ");
        }
	}
	
	// Update is called once per frame
	void Update () {
        if(CDTime > 0)
        {
            CDTime -= Time.deltaTime;
        }

        // Adding 0.9 before truncating rounds up except in the last 0.1: 2.2 shows 3, 2.05 shows
        // 2, and 0.05 shows nothing.
        int showTime = (int)(CDTime + 0.9f);
        if (showTime > 0)
        {
            labelText.text = showTime.ToString();
        }else
        {
            labelText.text = string.Empty;
        }


	}


    public bool IsInCD()
    {
        if (CDTime > 0)
        {
            return true;
        }
        return false;
    }
}
