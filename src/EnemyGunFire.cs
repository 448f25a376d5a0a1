/*
 * While the player-tagged object's health is above zero, turns this enemy toward it at the enemy's
 * own height, triggers Fire and applies the damage.
 */
using UnityEngine;

public class EnemyGunFire : MonoBehaviour
{
    public void OnGunFired(float damage)
    {
        GameObject player = GameObject.FindGameObjectWithTag(Constants.TANK3D_TAG_PLAYER);
        HealthController playerHealth = player.GetComponent<HealthController>();
        if (playerHealth.health > 0)
        {
            Vector3 playerPosCopy = player.transform.position;
            playerPosCopy.y = transform.position.y;
            transform.LookAt(playerPosCopy);
            GetComponent<Animator>().SetTrigger("Fire");
            playerHealth.getHitWithDamage(damage, 1, true);
        }
    }
}
