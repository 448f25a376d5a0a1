/*
 * Moves the player through a tunnel when the player-tagged collider enters the trigger. The
 * trigger saves the player's local position, shows fadeIn, plays the sound found through the
 * FadeSound tag, and shifts the player's parent by end_position_offset. The NavMeshAgent is turned
 * off during the shift and turned back on 0.3 seconds later, after the saved local position is
 * restored. The fadeIn object is hidden again about 11 seconds after entry: tempfunction runs
 * after 1 second and schedules ResetFade 10 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class tunnelpassgae : MonoBehaviour
{

    public Vector3 end_position_offset;
    public GameObject fadeIn;
    AudioSource fadeInSound;
    Vector3 playerLocalPosition;

    // Use this for initialization
    void Start()
    {
        fadeInSound = GameObject.FindGameObjectWithTag("FadeSound").GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constants.TANK3D_TAG_PLAYER)
        {
            playerLocalPosition = other.gameObject.transform.localPosition;
            fadeIn.SetActive(true);
            other.gameObject.GetComponent<NavMeshAgent>().enabled = false;
            fadeInSound.Play();
            Invoke("tempfunction", 1f);
            other.gameObject.transform.parent.transform.position += end_position_offset;

            StartCoroutine(EnableNavMesh(other));

        }
    }

    IEnumerator EnableNavMesh(Collider player)
    {
        yield return new WaitForSeconds(0.3f);
        player.gameObject.transform.localPosition = playerLocalPosition;
        player.gameObject.GetComponent<NavMeshAgent>().enabled = true;

    }

    void tempfunction()
    {

        Invoke("ResetFade", 10f);


    }

    void ResetFade()
    {
        fadeIn.SetActive(false);
        Color c = Color.black;
        c.a = 255;

    }

}
