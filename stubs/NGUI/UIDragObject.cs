// Stand-in for NGUI's UIDragObject and SpringPosition (plain .NET, no input: enable state only).
using System;
using UnityEngine;

public class UIDragObject : MonoBehaviour
{
}

public class SpringPosition : MonoBehaviour
{
}
