/*
 * When a player-tagged object enters the trigger, the camera switches to the escape view, the
 * player object is hidden, the car sound starts and the wheels begin spinning. After 1 second the
 * car starts moving, and after 1.5 seconds the HUD reports level complete. Update drives both
 * effects every frame from the two flags.
 */
using UnityEngine;

public class EscapeFrom : MonoBehaviour
{

    public GameObject car;
    public GameObject carTarget;
    public GameObject[] wheels;
    bool isAllowToMove;
    bool burnOut;
    public GameObject Cam;
    public GameObject EscapeCam;
    public AudioSource carSound;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (isAllowToMove)
        {
            MoveCar();
        }
        if (burnOut)
        {
            RotateWheels();
        }
    }

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_PLAYER))
        {
            EscapeCam.SetActive(true);
            Cam.SetActive(false);
            col.gameObject.SetActive(false);
            carSound.Play();
            burnOut = true;
            Invoke("DelayMove", 1f);
            Invoke("ShowVictory", 1.5f);
        }
    }

    void DelayMove()
    {
        isAllowToMove = true;
    }

    public void ShowVictory()
    {
        FindObjectOfType<HudScript>().lvlComplete();
    }

    public void RotateWheels()
    {
        for (int i = 0; i < wheels.Length; i++)
        {
            wheels[i].transform.Rotate(Vector3.right * 2);
        }
    }
    public void MoveCar()
    {
        // Each frame the car covers deltaTime/5 of the remaining gap, so it slows as it nears
        // carTarget and never quite reaches it. At 60 fps that is 1/300, about 0.33% per frame.
        car.transform.position = Vector3.Lerp(car.transform.position, carTarget.transform.position, Time.deltaTime / 5);
    }
}
