/*
 * Drops one pooled bomb straight down until it reaches the player's height, then hides the bomb,
 * turns on the particle emitter and its collider as the blast, and recycles the bomb 1.5 seconds
 * later. dropBomb is the entry point: it resets the visuals, records the target height, and starts
 * the drop coroutine, which chains into playExplosion and then recycleBomb.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AirStrikeBomb : MonoBehaviour
{
    private const float RECYCLE_TIME = 1.5f;
    public ParticleEmitter particles;
    private float playerY;
    private float diff;
    private float speed = 30f;

    private void Start()
    {
    }

    private void Update()
    {
    }

    /// <summary>
    /// Puts a reused bomb back into its falling state: visible, with no blast particles and no
    /// blast collider, so a bomb coming back from the pool carries no state from its last
    /// explosion.
    /// </summary>
    void onSpawn()
    {
        gameObject.GetComponent<Renderer>().enabled = true;
        particles.emit = false;
        particles.GetComponent<Collider>().enabled = false;
    }

    public void dropBomb(float pY)
    {
        onSpawn();
        playerY = pY;
        StartCoroutine("drop");
    }

    /// <summary>
    /// The height above the player is measured before each move at 30 units per second, and the bomb
    /// explodes once that height is 0.5 or less, even when a long frame has carried it below the
    /// player. For example, a bomb released 10 units above the player explodes after about
    /// (10 - 0.5) / 30 ≈ 0.32 s.
    /// </summary>
    IEnumerator drop()
    {
        while (true)
        {
            yield return new WaitForEndOfFrame();
            diff = transform.position.y - playerY;
            transform.Translate(0, -(speed * Time.deltaTime), 0);
            if (diff <= 0.5f)
            {
                StopCoroutine("drop");
                playExplosion();
            }
        }
    }

    void playExplosion()
    {
        Methods.playSound(gameObject.GetComponent<AudioSource>());
        gameObject.GetComponent<Renderer>().enabled = false;
        particles.GetComponent<Collider>().enabled = true;
        particles.emit = true;
        StartCoroutine("recycleBomb");
    }

    IEnumerator recycleBomb()
    {
        yield return new WaitForSeconds(RECYCLE_TIME);
        this.Recycle();
    }
}
