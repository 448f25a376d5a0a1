// Stand-in for the pooling-system asset: "destroying" returns an object to the pool by deactivating it; effects and sounds play on the given object.
using UnityEngine;

public static class PoolingSystem
{
    public static void DestroyAPS(GameObject myobject) { myobject.SetActive(false); }

    public static void PlayEffect(GameObject particleEffect, int particlesAmount)
    {
        particleEffect.SetActive(true);
        particleEffect.GetComponent<ParticleSystem>().Emit(particlesAmount);
    }

    public static void PlaySound(GameObject soundSource)
    {
        soundSource.SetActive(true);
        soundSource.GetComponent<AudioSource>().Play();
    }
}
