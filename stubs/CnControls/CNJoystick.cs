// Stand-in for the older CN Controls joystick (global namespace): a controller component that scripts switch on and off.
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
}

public class CNJoystick : CNAbstractController
{
    public void Disable() { enabled = false; }

    public void Enable() { enabled = true; }
}
