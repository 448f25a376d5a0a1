using UnityEngine;
using System.Collections;
// controlls File cut on Tap Door to open
public class DoorCut : MonoBehaviour
{

    private GameObject Effect;
    AudioSource FileCutSound;
    private bool is_sound_played;
    void Start()
    {
        Effect = (GameObject)Resources.Load("particleEffects/Fire_01", typeof(GameObject));
            FileCutSound=GameObject.FindGameObjectWithTag("FileCutSound").GetComponent<AudioSource>();
    }

    void Update()
    {
    }

    // call back which triggers when game object which has collider enter into this game object collider.
    void OnCollisionEnter(Collision col)
    {
        #region This is objective for riot game to open lockers if file cut door is open
        
            if (col.collider.gameObject.tag == Constants.TANK3D_TAG_File)
            {

                GameObject FileCutExplosion = Instantiate(Effect);
                FileCutExplosion.transform.position = col.contacts[0].point; // colliding point

                if (!is_sound_played)
                {
                    FileCutSound.Play(); // plays sound of file cut
                    is_sound_played = true;
                }

                // checks whether door hinge is attached
                if (gameObject.GetComponent<HingeJoint>())
                {
                    Constants.FileCutRemains--; // Decreases file remains
                    Destroy(gameObject.GetComponent<HingeJoint>()); // Destroys hinge
                    StartCoroutine(unFreezeAllConstrains(col.gameObject));
                }

            }



        #endregion
    }

    IEnumerator unFreezeAllConstrains(GameObject File)
    {
        yield return new WaitForSeconds(2);
        gameObject.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None; // Unfreezes all constrains to move
        is_sound_played = false;
    }
}
