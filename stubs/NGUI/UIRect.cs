// Stand-in for NGUI's UIRect and UIWidgetContainer base classes (plain .NET).
using System;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}
