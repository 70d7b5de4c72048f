// Stand-in for NGUI's UIGrid, UITable and UICenterOnChild (plain .NET, no layout: components only).
using System;
using UnityEngine;

public class UIGrid : UIWidgetContainer
{
}

public class UITable : UIWidgetContainer
{
}

public class UICenterOnChild : MonoBehaviour
{
}
