/*
 * Picks the player's tank in Awake, activates it and copies its saved armor, fire rate and
 * movement stats onto the tank and the HUD firing control. Start, which runs after Awake has set
 * ship, then enables either the single or the double joystick controller together with its NGUI
 * widget, according to a static flag.
 */
using UnityEngine;

public class PlayerAttributesLoader : MonoBehaviour {

    public GameObject[] Ships;

    private GameObject ship;

    public GameObject SingleJoystick;
    public GameObject DoubleJoystick;

    private static bool isSingleJoystick = true;

    void Awake()
    {
		// Saved selections are one-based while Ships is zero-based, e.g. selected gun 2 uses
		// Ships[1].
		int shipIndex = PreferenceManager.getSelectedGun() - 1;
        if (Constants.retryWithPromoTank && Constants.discountedWeaponInfo != null)
        {
            // A retry with the promo tank overrides the saved choice, using the promo weapon's id
            // in the same one-based way.
            shipIndex = (int)Constants.discountedWeaponInfo.id - 1;
        }

        ship = Ships[shipIndex];
        ship.SetActive(true);

        print("Armor: " + PreferenceManager.getAirGunStability(shipIndex));

        ship.GetComponent<HealthController>().health = PreferenceManager.getAirGunStability(shipIndex);


        print("Fire Speed: " + PreferenceManager.getAirGunZoom(shipIndex));

        GameObject.Find("HUDCamera").GetComponent<tempEvent>().rateOfFire = PreferenceManager.getAirGunZoom(shipIndex);
        print("Damage: " + PreferenceManager.getAirGunDamage(shipIndex));


        print("Movment: " + PreferenceManager.getAirGunCapacity(shipIndex));

        // Added rather than assigned, so the tank's existing forward torque serves as the base
        // value.
        ship.GetComponent<ShipController>().forwardTorque += PreferenceManager.getAirGunCapacity(shipIndex);
    }

    void Start()
    {
        if (isSingleJoystick)
        {
            ship.GetComponent<DoubleJoyStickController>().enabled = false;
            NGUITools.SetActive(DoubleJoystick, false);
            ship.GetComponent<SingleJoyStickController>().enabled = true;
            NGUITools.SetActive(SingleJoystick, true);
        }
        else
        {
            ship.GetComponent<SingleJoyStickController>().enabled = false;
            NGUITools.SetActive(SingleJoystick, false);

            ship.GetComponent<DoubleJoyStickController>().enabled = true;
            NGUITools.SetActive(DoubleJoystick, true);
        }
    }

}
