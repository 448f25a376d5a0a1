/*
 * Sets this object's local yaw from the globally selected camera angle, keeping its pitch and
 * roll.
 */
using UnityEngine;

public class CameraSecondOption : MonoBehaviour
{
    public void setCamAngle()
    {
        Vector3 angles = transform.localEulerAngles;
        // Forward gives 0 degrees, backward 180, left-right 90 and right-left 270. Any other value
        // writes the current yaw back unchanged.
        switch (Constants.SelectedCamAngle)
        {
            case Constants.CAMERA_ANGLE.FORWARD:
                angles.y = 0f;
                break;
            case Constants.CAMERA_ANGLE.BACKWARD:
                angles.y = 180f;
                break;
            case Constants.CAMERA_ANGLE.LEFT_RIGHT:
                angles.y = 90f;
                break;
            case Constants.CAMERA_ANGLE.RIGHT_LEFT:
                angles.y = 270f;
                break;
        }
        transform.localEulerAngles = angles;
    }
}
