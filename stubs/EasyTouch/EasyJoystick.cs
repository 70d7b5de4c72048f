// Stand-in for EasyTouch's EasyJoystick and MovingJoystick (plain .NET, no touch screen: an active joystick
// takes one of the moves given with Give each frame, as its stick would report it, and raises the move events).
using System;
using System.Collections.Generic;
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);

    public delegate void JoystickMoveEndHandler(MovingJoystick move);

    public static event JoystickMoveHandler On_JoystickMove;

    public static event JoystickMoveEndHandler On_JoystickMoveEnd;

    public static bool ShowDeadjoy;

    private readonly Queue<Vector2> moves = new Queue<Vector2>();
    private bool moving;

    // Queues the stick's axis for the coming frames, one each; a zero axis is the stick let go.
    public void Give(params Vector2[] axes)
    {
        foreach (Vector2 axis in axes)
        {
            moves.Enqueue(axis);
        }
    }

    // Off centre the stick moves every frame; back at the centre it ends the move once.
    private void Update()
    {
        MovingJoystick move = new MovingJoystick();
        move.joystickAxis = moves.Count > 0 ? moves.Dequeue() : Vector2.zero;
        if (move.joystickAxis != Vector2.zero)
        {
            moving = true;
            if (On_JoystickMove != null)
            {
                On_JoystickMove(move);
            }
        }
        else if (moving)
        {
            moving = false;
            if (On_JoystickMoveEnd != null)
            {
                On_JoystickMoveEnd(move);
            }
        }
    }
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
