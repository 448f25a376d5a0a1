/*
 * When a player-tagged object collides, the player camera is swapped for the helicopter camera and
 * the player is hidden. The helicopter sound plays, the object holding the CameraPathAnimator is
 * activated, and the HUD's level-complete call follows 5 seconds later.
 */
using UnityEngine;

public class HeliEscape : MonoBehaviour
{

    public GameObject playerCam;
    public GameObject HeliCam;
    public CameraPathAnimator heli;
    public AudioSource heliSound;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            playerCam.SetActive(false);
            HeliCam.SetActive(true);
            col.gameObject.SetActive(false);
            HeliFly();
            Invoke("ShowLevelComplete", 5f);
        }
    }

    public void HeliFly()
    {
        heliSound.Play();
        heli.gameObject.SetActive(true);
    }

    public void ShowLevelComplete()
    {
        FindObjectOfType<HudScript>().lvlComplete();
    }
}
