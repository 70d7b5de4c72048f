using UnityEngine;

/// <summary>
/// 4:3 平板上界面打开时使用的缩放（PanelManager 读取）
/// </summary>
public class UIScaleSizeForPad : MonoBehaviour
{
    public float PadScaleSize = 1f;
}
