/*
 * Shoot faces the target, restarts the particles and turns the light on. Update turns the light
 * off effectsDisplayTime seconds after the last shot.
 */
using UnityEngine;

public class PlayerShooting : MonoBehaviour
{
    public ParticleSystem gunParticles;
    public Light gunLight;
    public float effectsDisplayTime = 0.1f;

    float timer;

    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= effectsDisplayTime)
        {
            gunLight.enabled = false;
        }
    }

    public void Shoot(GameObject target)
    {
        timer = 0f;
        transform.LookAt(target.transform.position);
        gunLight.enabled = true;
        gunParticles.Stop();
        gunParticles.Play();
    }
}
