using UnityEngine;

/// <summary>
/// 界面组件，只由脚本（Lua）通过其包装使用
/// </summary>
public class UIBroadcastMono : MonoBehaviour
{
}
