// Stand-in for NGUI's UIButtonColor, UIButton and UIToggle (plain .NET, no input: components only).
using System;
using UnityEngine;

public class UIButtonColor : UIWidgetContainer
{
}

public class UIButton : UIButtonColor
{
}

public class UIToggle : UIWidgetContainer
{
}
