/*
 * Each frame, reads two on-screen joysticks and turns them into tank commands. The turret stick
 * turns the turret when pressed harder than its force threshold and pushed far enough sideways.
 * The movement stick either idles the tank when pressed too lightly, or issues one move call for
 * each axis that passes its threshold.
 */
using UnityEngine;

public class DoubleJoyStickController : MonoBehaviour {

    private const float touchForce = 20.0f;
    private const float touchX = 60f;
    private const float touchY = 50f;
    private const float touchForceTurret = 30f;
    private const float touchXTurret = 30.0f;

    public UMJDemo_Joystick TankControlJoyStick;
    public UMJDemo_Joystick TurretControlJoyStick;

    public ShipController Tank;

    private void Update() {
        // control turret
        if (TurretControlJoyStick.JSK_TouchForce > touchForceTurret) {
            if (TurretControlJoyStick.JSK_Direction.x > touchXTurret) {
                Tank.turnTurretRight();
            } else if (TurretControlJoyStick.JSK_Direction.x < -touchXTurret) {
                Tank.turnTurretLeft();
            }
        }

        // A light press idles the tank and ends the frame, so no move call follows, but a turret
        // turn made above still happens.
        if (TankControlJoyStick.JSK_TouchForce < touchForce) {
            Tank.setIdle();
            return;
        }

        // The axes are checked on their own, so a diagonal such as Direction (70, 60) passes 60 >
        // 50 and 70 > 60 and calls both moveForward and moveRight in one frame.
        if (TankControlJoyStick.JSK_Direction.y > touchY) {
            Tank.moveForward();
        }

        if (TankControlJoyStick.JSK_Direction.y < -touchY) {
            Tank.moveBackward();
        }

        if (TankControlJoyStick.JSK_Direction.x > touchX) {
            Tank.moveRight();
        }

        if (TankControlJoyStick.JSK_Direction.x < -touchX) {
            Tank.moveLeft();
        }
    }
}
