using UnityEngine;

/// <summary>
/// 数字滚动标签：显示的数字每帧向 AimNum 靠近 Speed，直到相等
/// </summary>
public class UILabelCount : MonoBehaviour
{
    public int AimNum          //目标数字
    {
        get { return aimNum; }
        set { aimNum = value; aimSet = true; }
    }
    public int Speed = 1;      //每帧变化量

    private UILabel labelText;
    private int curNum = 0;
    private int aimNum = 0;
    private bool aimSet = false;

    void Start()
    {
        labelText = gameObject.GetComponent<UILabel>();
        // Starts from the number the label already shows, so a first AimNum rolls from there; an
        // AimNum set before Start stands.
        if (!int.TryParse(labelText.text, out curNum))
        {
            curNum = 0;
        }
        if (!aimSet)
        {
            aimNum = curNum;
        }
    }

    void Update()
    {
        if (curNum == AimNum)
        {
            return;
        }

        if (curNum < AimNum)
        {
            curNum += Speed;
            if (curNum > AimNum)
            {
                curNum = AimNum;
            }
        }
        else
        {
            curNum -= Speed;
            if (curNum < AimNum)
            {
                curNum = AimNum;
            }
        }
        labelText.text = curNum.ToString();
    }
}
