// Stand-in for the EasyTouch asset (EasyTouch, EasyButton, EasyJoystick, Gesture, MovingJoystick):
// only the events that easy subscribes, as plain static delegates that the example raises as the
// device would. No touch is read here.
using System;
using UnityEngine;

public class Gesture
{
    public Vector2 position;
    public float actionTime;
    public SwipeDirection swipe;
}

public enum SwipeDirection { None, Left, Right, Up, Down }

public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
}

public class EasyTouch
{
    public static Action<Gesture> On_Cancel, On_TouchStart, On_TouchDown, On_TouchUp, On_SimpleTap, On_DoubleTap,
        On_LongTapStart, On_LongTap, On_LongTapEnd, On_DragStart, On_Drag, On_DragEnd, On_SwipeStart, On_Swipe, On_SwipeEnd,
        On_TouchStart2Fingers, On_TouchDown2Fingers, On_TouchUp2Fingers, On_SimpleTap2Fingers, On_DoubleTap2Fingers,
        On_LongTapStart2Fingers, On_LongTap2Fingers, On_LongTapEnd2Fingers, On_Twist, On_TwistEnd, On_PinchIn, On_PinchOut,
        On_PinchEnd, On_DragStart2Fingers, On_Drag2Fingers, On_DragEnd2Fingers, On_SwipeStart2Fingers, On_Swipe2Fingers,
        On_SwipeEnd2Fingers;
}

public class EasyButton
{
    public static Action<string> On_ButtonDown, On_ButtonPress, On_ButtonUp;
}

public class EasyJoystick
{
    public static Action<MovingJoystick> On_JoystickTouchStart, On_JoystickMoveStart, On_JoystickMove, On_JoystickMoveEnd,
        On_JoystickTouchUp, On_JoystickTap, On_JoystickDoubleTap;
}
