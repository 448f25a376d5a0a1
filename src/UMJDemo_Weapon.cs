/*
 * Spawns bullets at the muzzle and fires them forward at 100 units per second, with a 0.15-second
 * cooldown between shots.
 */
using UnityEngine;

public class UMJDemo_Weapon : MonoBehaviour {
    public GameObject MyBullet;
    public Transform Muzzle;
    float ReadyTime = 0;

    public UMJDemo_Weapon() {

    }

    void Update () {

    }
    public void Shooting(){
        // The cooldown only advances while Shooting is called, so it must be called every frame
        // the trigger is held.
        ReadyTime+=Time.deltaTime;
        if(ReadyTime > 0.15f){
            GameObject Rocket = Instantiate(MyBullet, Muzzle.position, Muzzle.rotation) as GameObject;
            Rocket.GetComponent<Rigidbody>().velocity = Muzzle.transform.TransformDirection(Vector3.forward * 100);
            ReadyTime = 0;
        }
    }
}
