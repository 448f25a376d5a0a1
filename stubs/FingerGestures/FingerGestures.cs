// Stand-in for the FingerGestures plug-in: a drag recognizer that raises OnGesture with the pointer's movement while the first mouse button or touch is held.
using UnityEngine;

public class DragGesture
{
    public Vector2 DeltaMove { get; internal set; }
}

public class DragRecognizer : MonoBehaviour
{
    public delegate void GestureEventHandler(DragGesture gesture);
    public event GestureEventHandler OnGesture;

    bool held;
    Vector3 last;

    void Update()
    {
        if (!Input.GetMouseButton(0)) { held = false; return; }
        Vector3 now = Input.mousePosition;
        if (held && now != last && OnGesture != null) OnGesture(new DragGesture { DeltaMove = now - last });
        held = true;
        last = now;
    }
}
