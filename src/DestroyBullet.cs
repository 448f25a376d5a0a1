using UnityEngine;

public class DestroyBullet : MonoBehaviour
{
    public Animation anim;
    public float recycleTime = 1f;

    public void playAnim()
    {
        anim.Play();
        Invoke("recycleBullet", recycleTime);
    }

    void recycleBullet()
    {
        this.Recycle();
    }
}
