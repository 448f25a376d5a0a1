/*
 * Swaps between gun and flamethrower. The joystick sprite shows the current weapon, the button
 * sprite shows the other one, and the controller's hasFireThrower flag follows the joystick
 * sprite.
 */
using UnityEngine;
using UnityEngine.UI;
public class SwitchFiring : MonoBehaviour {

    public Sprite gunImage;
    public Sprite bazookaImage;
    public Image switchButton;
    public Image joystickRotator;
    public Controller3DExample controller3D;
    public AudioSource changeWeaponSFX;
    // Use this for initialization
    void Start ()
    {
        // The switch button is activated only for levels above 8. Otherwise it keeps whatever
        // state the scene gave it.
        if(Constants.Selected_Level > 8)
        switchButton.gameObject.SetActive(true);

    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SwitchGun()
    {
        
        // Sprites are compared by name, so a joystick sprite that matches neither weapon leaves
        // everything unchanged and plays no sound.
        if (joystickRotator.sprite.name == gunImage.name)
        {
            joystickRotator.sprite = bazookaImage;
            switchButton.sprite = gunImage;
            // toggle fireThrower aim
        controller3D.hasFireThrower = true;

            //gun sound
            changeWeaponSFX.Play();
        }
        else if (joystickRotator.sprite.name == bazookaImage.name)
        {
            joystickRotator.sprite = gunImage;
            switchButton.sprite = bazookaImage;
            // toggle fireThrower aim
            controller3D.hasFireThrower = false;

            //gun sound
            changeWeaponSFX.Play();

        }
    }
}
