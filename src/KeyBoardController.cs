/*
 * Maps keyboard input to tank commands each frame. Space shakes the camera and fires once per
 * press, A and D turn the turret while held, and the arrow keys move the tank while held.
 */
using UnityEngine;

public class KeyBoardController : MonoBehaviour {

    public ShipController Tank;
	void Update () {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Needs an object tagged cameraholder that carries CameraEffects.
            GameObject.FindGameObjectWithTag("cameraholder").GetComponent<CameraEffects>().fireShakeCamera();
            Tank.fireRocket();
        }

        // rotate turret
        if( Input.GetKey(KeyCode.A))
        {
            Tank.turnTurretLeft();
        }

         if( Input.GetKey(KeyCode.D))
        {
            Tank.turnTurretRight();
        }

        // move
		if (Input.GetKeyUp (KeyCode.UpArrow) || Input.GetKeyUp (KeyCode.DownArrow) || Input.GetKeyUp (KeyCode.RightArrow) || Input.GetKeyUp (KeyCode.LeftArrow)) 
		{
				// Releasing any arrow idles the tank first. Any arrow still held then issues its
				// move call in the same frame, so releasing one of two keys keeps the other
				// direction moving.
				Tank.setIdle ();
		}
        if (Input.GetKey(KeyCode.UpArrow))
        {
            Tank.moveForward();
        }

        if (Input.GetKey(KeyCode.DownArrow))
        {
            Tank.moveBackward();
        }

        if (Input.GetKey(KeyCode.RightArrow))
        {
            Tank.moveRight();
        }

        if (Input.GetKey(KeyCode.LeftArrow))
        {
            Tank.moveLeft();
        }

       
        
    }
}
