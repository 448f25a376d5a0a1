/*
 * Extension methods that let a GameObject call PoolingSystem's destroy, effect and sound functions
 * on itself, passing along the object and the particle count.
 */
using UnityEngine;

public static class PoolingSystemExtensions
{
    public static void DestroyAPS(this GameObject myobject) {
        PoolingSystem.DestroyAPS(myobject);
    }

    public static void PlayEffect(this GameObject particleEffect, int particlesAmount)
    {
        PoolingSystem.PlayEffect(particleEffect, particlesAmount);
    }
    public static void PlaySound(this GameObject soundSource)
    {
        PoolingSystem.PlaySound(soundSource);
    }

}
