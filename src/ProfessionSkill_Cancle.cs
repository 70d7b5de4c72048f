/*
 * Cancel button for profession skills. Start registers this instance in the static skillCancle and
 * caches its UI position and radius. CheckPos reports whether a screen point lies outside the
 * button and swaps the sprite to show the hover state.
 */
using UnityEngine;

public class ProfessionSkill_Cancle : MonoBehaviour
{
    public static ProfessionSkill_Cancle skillCancle = null;
    Vector3 currentpos;
    UISprite sprite;
    int width;
    UIRoot uiRoot;
	void Start () 
    {
        skillCancle = this;
        currentpos = gameObject.transform.localPosition + gameObject.transform.parent.localPosition;
        GameObject root = GameObject.Find("UIRoot_uipkg");
        uiRoot = root.GetComponent<UIRoot>();
        sprite = gameObject.GetComponent<UISprite>();
        width = sprite.width / 2;
    }

    public bool CheckPos(Vector3 pos) 
    {
        // The screen point is scaled by the UI root's pixel size adjustment and offset by half of
        // GlobalScripts' screen size so it can be compared with currentpos. A distance within half
        // the sprite width counts as over the button.
        Vector2 a = new Vector2(pos.x * uiRoot.pixelSizeAdjustment - GlobalScripts.ScreenWidth / 2f, pos.y * uiRoot.pixelSizeAdjustment - GlobalScripts.ScreenHeight / 2f);
        Vector2 b = new Vector2(currentpos.x, currentpos.y);
        float dis = Vector2.Distance(a, b);
        if (dis <= width)
        {
            sprite.spriteName = "skillcancle_on";
            return false;
        }
        else 
        {
            sprite.spriteName = "skillcancle";
        }
        return true;
    
    }

}
