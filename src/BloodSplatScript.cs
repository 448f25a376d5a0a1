/*
 * Restarts a particle effect from its beginning, then calls Recycle on this component recycleTime
 * seconds later.
 */
using UnityEngine;

public class BloodSplatScript : MonoBehaviour
{
    public ParticleSystem splat;
    public float recycleTime = 1f;

    public void playSplat()
    {
        splat.Stop();
        splat.Play();
        Invoke("recycleSplat", recycleTime);
    }

    void recycleSplat()
    {
        this.Recycle();
    }
}
