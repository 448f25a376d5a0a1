/*
 * Each time the object is enabled, schedules Recycle on this component after recycleTime seconds.
 */
using UnityEngine;

public class Explosion : MonoBehaviour
{
    public float recycleTime = 1f;

    void OnEnable()
    {
        Invoke("recycleExplosion", recycleTime);
    }

    void recycleExplosion()
    {
        this.Recycle();
    }
}
