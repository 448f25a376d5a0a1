// Stand-in for the older CN Controls joystick (global namespace): a controller component that scripts switch on and off.
// While it is on, the engine's Horizontal/Vertical axes (the host's `axis`) stand for a finger dragging it: touched when
// they leave zero, moved by them each frame, lifted when they return to zero.
using System;
using UnityEngine;

public class CNAbstractController : MonoBehaviour
{
}

public class CNJoystick : CNAbstractController
{
    [field: NonSerialized] public event Action FingerTouched;
    [field: NonSerialized] public event Action FingerLifted;
    [field: NonSerialized] public event Action<Vector3> Moved;
    [NonSerialized] bool touched;

    public void Disable() { enabled = false; }

    public void Enable() { enabled = true; }

    void Update()
    {
        Vector3 drag = new Vector3(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"), 0f);
        if (drag == Vector3.zero)
        {
            if (touched && FingerLifted != null) FingerLifted();
            touched = false;
            return;
        }
        if (!touched && FingerTouched != null) FingerTouched();
        touched = true;
        if (Moved != null) Moved(drag);
    }
}
