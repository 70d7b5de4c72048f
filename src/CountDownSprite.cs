/*
 * Runs a radial countdown on an NGUI sprite. StartCountDown caches the sprite and its child
 * "Label", and Update then drains fillAmount from 1 to 0 over the given seconds while the label
 * shows whole seconds left. StartCountDown must come first because the components are fetched only
 * there.
 */
using UnityEngine;

public class CountDownSprite : MonoBehaviour
{

    private UISprite mSprite;
    private UILabel mLabel;
    /// <summary>
    /// Holds seconds elapsed since the start, despite the name, and is reset on each start.
    /// </summary>
    private float mEndTime = 0;

    private bool mIsCountDown = false;

    /// <summary>
    /// Total duration in seconds.
    /// </summary>
    private float mStartTime = 5;//默认倒计时5秒

    private float mDelta = 0.05f;
    public void StartCountDown(float t)
    {
        mStartTime = t;
        mEndTime = 0;
        mSprite = GetComponent<UISprite>();
        mLabel = transform.FindChild("Label").GetComponent<UILabel>();
        mSprite.fillAmount = 1;
        mLabel.text = string.Empty;
        mIsCountDown = true;
    }


    public void Update()
    {
        if (mIsCountDown)
        {
            // Completion is detected on the frame after elapsed time reaches the duration, which
            // then clears the display and stops.
            if (mEndTime >= mStartTime)
            {
                mSprite.fillAmount = 0;
                mLabel.text = string.Empty;
                mIsCountDown = false;
            }
            else
            {
                mEndTime += Time.deltaTime;
                mSprite.fillAmount = 1 - mEndTime / mStartTime;
                // With a duration of 5 and 1.3 seconds elapsed this shows 4, so the first second
                // displays 5.
                mLabel.text = (mStartTime - Mathf.Floor(mEndTime)).ToString();
            }
        }
    }

    public bool IsCountDown
    {
        get { return mIsCountDown; }
    }
}
