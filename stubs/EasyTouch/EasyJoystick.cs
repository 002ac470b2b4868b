// Stand-in for the asset-store touch joystick (EasyTouch's EasyJoystick), written from its callers: the host
// sets the stick's axis; while it is held the stick raises On_JoystickMove and turns and moves its target.
using UnityEngine;

public class EasyJoystick : MonoBehaviour
{
    public delegate void JoystickMoveHandler(MovingJoystick move);
    public static event JoystickMoveHandler On_JoystickMove;
    public static event JoystickMoveHandler On_JoystickMoveEnd;

    public Vector2 speed;
    public Transform target;
    public Vector2 axis;
    bool held;

    void Update()
    {
        var move = new MovingJoystick { joystickName = name, joystickAxis = axis, joystick = this };
        if (axis.x == 0 && axis.y == 0)
        {
            if (held) On_JoystickMoveEnd?.Invoke(move);
            held = false;
            return;
        }
        held = true;
        On_JoystickMove?.Invoke(move);
        // x turns the target (degrees a second), y moves it forward (units a second).
        target.Rotate(new Vector3(0, axis.x * speed.x * Time.deltaTime, 0));
        float yaw = target.rotation.eulerAngles.y * Mathf.Deg2Rad;
        target.position += new Vector3(Mathf.Sin(yaw), 0, Mathf.Cos(yaw)) * (axis.y * speed.y * Time.deltaTime);
    }
}
