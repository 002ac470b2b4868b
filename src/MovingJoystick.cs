/*
 * Holds one joystick's reading and turns its axis into a heading.
 */
using UnityEngine;

public class MovingJoystick
{
    public string joystickName;
    public Vector2 joystickAxis;
    public Vector2 joystickValue;

    public EasyJoystick joystick;

    public float Axis2Angle(bool inDegree = true)
    {
        // Angle runs from +y toward +x, so (1, 0) gives 90 degrees.
        float _ang = Mathf.Atan2(joystickAxis.x, joystickAxis.y);

        if (inDegree)
            return _ang * Mathf.Rad2Deg;
        return _ang;
    }
}
