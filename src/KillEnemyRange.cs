/*
 * Tracks the enemy inside this trigger. On a strangle kill, it moves the player along a curve onto
 * that enemy's kill spot and deals damage two seconds later. The enemy reference is shared by the
 * trigger callbacks, the move and the delayed death, so an enemy leaving range before the damage
 * lands is spared.
 */
using UnityEngine;
using System.Collections;

public class KillEnemyRange : MonoBehaviour
{
    public GameObject player;
    public GameObject EnemyInKillRange;
    private Transform PlayerFinalPosition;

    public static int STRANGLED = 1;
    public static int STABBED = 2;

    /// <summary>
    /// Use this for initialization
    /// </summary>
    void Start()
    {
    }

    /// <summary>
    /// Update is called once per frame
    /// </summary>
    void Update()
    {
    }

    /// <summary>
    /// This function is called while the Collider other stays in the trigger.
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == Constants.TANK3D_TAG_ENEMY && this.EnemyInKillRange == null)
        {
            // Set only while empty, so with several enemies inside, the one reported first is kept
            // until an enemy leaves.
            this.EnemyInKillRange = other.gameObject;
        }
    }

    /// <summary>
    /// This function is called when the Collider other leaves the trigger.
    /// </summary>
    /// <param name="other">Other.</param>
    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constants.TANK3D_TAG_ENEMY)
        {
            this.EnemyInKillRange = null;
        }
    }

    /// <summary>
    /// Kills the enemy.
    /// </summary>
    public void KillEnemy(int WayOfKilling)
    {
        if (WayOfKilling == KillEnemyRange.STABBED)
        {
        }
        else if (WayOfKilling == KillEnemyRange.STRANGLED)
        {
            // Without an enemy in range, the strangle does nothing.
            if (this.EnemyInKillRange != null)
            {
                this.PlayerFinalPosition = this.EnemyInKillRange.GetComponent<AIController>().KillPosition;

                // Curve from the player's current position to the kill spot, shaped by two points
                // offset 0.2 on x and z near each end. For a player at (0,0,0), the first offset
                // point is (0.2,0,0.2).
                LTBezierPath path = new LTBezierPath(new Vector3[] {
            player.transform.position,
            new Vector3(player.transform.position.x + 0.2f, player.transform.position.y, player.transform.position.z + 0.2f),
            new Vector3(this.PlayerFinalPosition.position.x - 0.2f, this.PlayerFinalPosition.position.y, this.PlayerFinalPosition.position.z + 0.2f),
            new Vector3(this.PlayerFinalPosition.position.x, this.PlayerFinalPosition.position.y, this.PlayerFinalPosition.position.z),
            });
                LeanTween.move(this.player, path.pts, 2f).setOrientToPath(true).setEase(LeanTweenType.easeOutQuad);
                LeanTween.rotate(this.player, this.PlayerFinalPosition.rotation.eulerAngles, 2f);

                // The coroutine waits the same 2 seconds as the move and turn, so the damage lands
                // as the player arrives.
                this.StartCoroutine(this.EnemyDeath());
            }
        }
    }

    IEnumerator EnemyDeath()
    {
        GameObject enemy = this.EnemyInKillRange;
        yield return new WaitForSeconds(2.0f);
        // This is null or another enemy if the enemy left the trigger meanwhile, and then no damage is dealt.
        if (this.EnemyInKillRange == enemy)
        {
            enemy.GetComponent<HealthController>().getHitWithDamage(500, 2, true);
        }
        this.EnemyInKillRange = null;
    }
}
