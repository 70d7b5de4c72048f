/*
 * Drives a draggable book page. While released, a page dragged at least 10 units right tweens away
 * to (720, -40), dragging and the spring are switched off, and the registered Lua callback fires.
 * A shorter drag lets the spring pull it back, and OnPress supplies the press state.
 */
using UnityEngine;
using LuaInterface;


public class DragBookPage : MonoBehaviour
{
    SpringPosition mSpring;
    TweenPosition mtween;
    UIDragObject mdragobj;
    private bool mPress;
    private bool misupdate;

    LuaFunction luaFunc;

    // Use this for initialization
    void Start()
    {
        // Starts as pressed so no turn decision happens before the first release.
        mPress = true;
        misupdate = true;
        mdragobj = GetComponent<UIDragObject>();
        mSpring = GetComponent<SpringPosition>();
        mtween = GetComponent<TweenPosition>();
        mtween.enabled = false;
    }


    public void RegisterFunction(LuaFunction luafunc)
    {
        this.luaFunc = luafunc;
    }

    // Update is called once per frame
    void Update()
    {
        // Clamps the page at the origin on the left, and the return skips all other handling for
        // that frame.
        if (transform.localPosition.x <= 0)
        {
            transform.localPosition = Vector3.zero;

            return;
        }
        if (mPress == false)
        {
            if (transform.localPosition.x >= 10)
            {
                mtween.from = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
                mtween.to = new Vector3(720, -40, 0);
                mtween.enabled = true;
                // Resetting before playing restarts the tween from the page's current position.
                mtween.ResetToBeginning();
                mtween.PlayForward();

                // This check runs before dragging is disabled below, so the callback fires only on
                // the first frame of a turn.
                if (luaFunc != null && mdragobj.enabled)
                {
                    luaFunc.Call();
                }

                mdragobj.enabled = false;
                mSpring.enabled = false;
            }
            else
            {
                // Below the threshold the spring returns the page and any rotation is cleared.
                mSpring.enabled = true;
                mtween.enabled = false;
                transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }
        else
        {
            // While held, rotation is cleared only when the page is under 225 units right.
            if (transform.localPosition.x < 225)
            {
                transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }

        }

    }

    /// <summary>
    /// NGUI sends this on press and release, and it simply mirrors the pressed flag.
    /// </summary>
    void OnPress(bool pressed)
    {
        if (pressed == true)
        {
            mPress = true;
        }
        else
        {
            mPress = false;
        }
    }
}
