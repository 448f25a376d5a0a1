// Stand-in for the joystick asset's demo joystick: holds the touch force and direction that the tank controls read.
using UnityEngine;

public class UMJDemo_Joystick : MonoBehaviour
{
    public float JSK_TouchForce;
    public Vector2 JSK_Direction;
}
