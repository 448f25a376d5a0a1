/*
 * Fires one shot at a guard or a bystander that is still alive: it damages or kills the target,
 * turns the player toward it, plays the animation and sound, then hands the target to
 * PlayerShooting after a short delay. OnGunFired needs OnEnable to have run first, because that is
 * where the PlayerShooting reference is set.
 */
using UnityEngine;
using System.Collections;

public class GunFire : MonoBehaviour
{
    public GameObject Gun;
    public GameObject Muzzle;

    AudioSource gunfiresound;
    AudioSource ReloadSound;
    PlayerShooting player_shoot;
    /// <summary>
    /// Starts at 1 and rises before the check, so the reload sound follows the 4th, 9th and 14th
    /// shots, and so on.
    /// </summary>
    int bullet = 1;

    void Start()
    {
        gunfiresound = GameObject.FindGameObjectWithTag("GunSound").GetComponent<AudioSource>();
        ReloadSound = GameObject.FindGameObjectWithTag("ReloadSound").GetComponent<AudioSource>();

    }
    void OnEnable()
    {
        Gun.SetActive(true);
        // Takes the first PlayerShooting found on this object or its children.
        player_shoot = this.gameObject.GetComponentsInChildren<PlayerShooting>()[0];
    }
    public void animFireEvent()
    {
    }

    IEnumerator ShotLaser(GameObject Hit)
    {
        // Shoot runs 0.1 seconds after OnGunFired, once the Fire trigger and the sound have
        // already started.
        yield return new WaitForSeconds(0.1f);
        player_shoot.Shoot(Hit);

    }

    public void OnGunFired(GameObject Hit, bool isOfficeWorker)
    {

        if (!isOfficeWorker) //enemy
        {
            if (Hit.GetComponent<Collider>().GetComponent<HealthController>().health > 0)
            {
                Vector3 hitPosCopy = Hit.transform.position;
                // Zeroing the height of the look target keeps LookAt from tilting the player up or
                // down while the player stands at height zero.
                hitPosCopy.y = 0;
                transform.LookAt(hitPosCopy);
                Hit.GetComponent<Collider>().GetComponent<HealthController>().getHitWithDamage(5f, 1, true);
                AIController enemyController = Hit.GetComponent<Collider>().GetComponent<AIController>();
                // Guards without an AIController still take damage. Guards that have one are
                // alerted, set to chase, given an AttackThreshold of 7 and have their
                // line-of-sight object hidden.
                if (enemyController)
                {
                    Hit.GetComponent<Collider>().GetComponent<AIController>().isAlert = true;
                    Hit.GetComponent<Collider>().GetComponent<AIController>().isNeedToChase = true;
                    Hit.GetComponent<Collider>().GetComponent<AIController>().AttackThreshold = 7f;
                    if (enemyController.lineofsight)
                    {
                        Hit.GetComponent<Collider>().GetComponent<AIController>().lineofsight.SetActive(false);
                    }

                }

                this.gameObject.GetComponent<Animator>().SetTrigger("Fire");
                StartCoroutine(ShotLaser(Hit));
                gunfiresound.Play();
                ++bullet;
                if (bullet % 5 == 0)
                {
                    Invoke("playReloadSound", 0.3f);
                }
            }

        }
        else
        {
            // Bystanders already dead are skipped, so a second shot at the same body plays no
            // sound and adds no bullet.
            if (Hit.GetComponent<Collider>().GetComponent<randoCivillianMovement>().is_alive)
            {

                Hit.GetComponent<Collider>().GetComponent<randoCivillianMovement>().die();
                Vector3 hitPosCopy = Hit.transform.position;
                hitPosCopy.y = 0;
                transform.LookAt(hitPosCopy);
                this.gameObject.GetComponent<Animator>().SetTrigger("Fire");
                StartCoroutine(ShotLaser(Hit));
                gunfiresound.Play();
                ++bullet;
                if (bullet % 5 == 0)
                {
                    Invoke("playReloadSound", 0.3f);
                }



            }
        }
    }

    IEnumerator animatemuzzle()
    {
        Muzzle.SetActive(true);

        yield return new WaitForSeconds(0.1f);

        Muzzle.SetActive(false);
    }

    void playReloadSound()
    {
        ReloadSound.Play();
    }

}
