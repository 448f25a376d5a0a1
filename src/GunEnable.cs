/*
 * At startup, switches on the gun and its firing component once the selected level reaches
 * MinimumGunLevel, and hides the attack button and knife.
 */
using UnityEngine;


public class GunEnable : MonoBehaviour
{
    public int MinimumGunLevel;
    public GunFire GunModule;

    void Start()
    {
        // Equal values count, so level 3 with a minimum of 3 enables the gun.
        if (Constants.Selected_Level >= MinimumGunLevel)
        {
            GunModule.enabled = true;
            GunModule.gameObject.GetComponent<PlayerFiring>().enabled = true;
            GunModule.gameObject.GetComponent<StickManEscape>().AttackButton.SetActive(false);
            GunModule.gameObject.GetComponent<StickManEscape>().AttackButton.SetActive(false);
            GunModule.gameObject.GetComponent<StickManEscape>().knife.SetActive(false);

        }
    }
    void Update()
    {

    }

}
