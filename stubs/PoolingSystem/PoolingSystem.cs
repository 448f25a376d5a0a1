// Stand-in for the pooling-system asset: "destroying" returns an object to the pool by deactivating it; effects and sounds play on the given object (no particles are simulated, so the amount is not used).
using UnityEngine;

public static class PoolingSystem
{
    public static void DestroyAPS(GameObject myobject) { myobject.SetActive(false); }

    public static void PlayEffect(GameObject particleEffect, int particlesAmount)
    {
        particleEffect.SetActive(true);
        particleEffect.GetComponent<ParticleSystem>().Play();
    }

    public static void PlaySound(GameObject soundSource)
    {
        soundSource.SetActive(true);
        soundSource.GetComponent<AudioSource>().Play();
    }
}
