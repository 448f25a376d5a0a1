/*
 * Plays the named clip on the given Animation, then calls Recycle on this component recycleTime
 * seconds later.
 */
using UnityEngine;

public class DestroyBullet : MonoBehaviour
{
    public Animation anim;
    public string animName;
    public float recycleTime = 1f;

    public void playAnim()
    {
        anim.Play(animName);
        Invoke("recycleBullet", recycleTime);
    }

    void recycleBullet()
    {
        this.Recycle();
    }
}
