// Stand-in for EasyTouch's EasyJoystick and MovingJoystick (plain .NET, no input: the move events never fire).
using System;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);

    public delegate void JoystickMoveEndHandler(MovingJoystick move);

    public static event JoystickMoveHandler On_JoystickMove;

    public static event JoystickMoveEndHandler On_JoystickMoveEnd;

    public static bool ShowDeadjoy;
}

public class MovingJoystick
{
    public Vector2 joystickAxis;

    public float Axis2Angle(bool inDegree)
    {
        float angle = Mathf.Atan2(joystickAxis.x, joystickAxis.y);
        return inDegree ? angle * Mathf.Rad2Deg : angle;
    }
}
