/*
 * Destroys its game object once summed frame times pass 1.2 seconds, bounding each bullet's
 * lifespan.
 */
using UnityEngine;

public class UMJDemo_BulletDestroyer : MonoBehaviour {

    float LIfeTime = 0;

    public UMJDemo_BulletDestroyer() {

    }

    void Update () {
        LIfeTime += Time.deltaTime;

        if(LIfeTime > 1.2f){
            Destroy(gameObject);
        }


    }
}
