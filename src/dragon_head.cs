/*
 * Cycles a flame on for flame_out_time and off for flame_in_time forever, with its depth scaled to
 * fire_range. A player tank is hit when it enters during a flame, and again at each flame start
 * while it stays inside.
 */
using UnityEngine;
using System.Collections;

public class dragon_head : MonoBehaviour
{
    public GameObject flame;
    public float damage_cost;
    public float flame_in_time, flame_out_time;
    public float fire_range;

    bool is_flaming;
    HealthController player_inside;

    IEnumerator Start()
    {
        Vector3 flameScale = flame.transform.localScale;
        // Set once before the loop, so later changes to fire_range are not applied.
        flame.transform.localScale = new Vector3(flameScale.x, flameScale.y, fire_range);
        while (true)
        {
            is_flaming = true;
            flame.SetActive(true);
            // Damage lands once per burst, at its start, not for every frame spent in the flame.
            if (player_inside)
            {
                player_inside.getHitWithDamage(damage_cost, 0, false);
            }
            yield return new WaitForSeconds(flame_out_time);
            is_flaming = false;
            flame.SetActive(false);
            yield return new WaitForSeconds(flame_in_time);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            player_inside = other.gameObject.GetComponent<HealthController>();
            if (is_flaming)
            {
                player_inside.getHitWithDamage(damage_cost, 0, false);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            player_inside = null;
        }
    }
}
