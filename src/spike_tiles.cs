/*
 * Raises and lowers the object along local Y in an endless loop, and hits a player tank on each
 * trigger entry.
 */
using UnityEngine;
using System.Collections;

public class spike_tiles : MonoBehaviour
{
    public float tween_value_up, tween_value_down;
    public float up_time, down_time;
    public float damage_cost;

    IEnumerator Start()
    {
        while (true)
        {
            LeanTween.moveLocalY(gameObject, tween_value_up, up_time);
            // Each wait equals its tween's duration, so one move ends before the next begins.
            yield return new WaitForSeconds(up_time);
            LeanTween.moveLocalY(gameObject, tween_value_down, down_time);
            yield return new WaitForSeconds(down_time);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        {
            other.gameObject.GetComponent<HealthController>().getHitWithDamage(damage_cost, 0, false);
        }
    }
}
