/*
 * Using the cylinder hides its sprite, shows a countdown panel, spawns a gas cylinder 0.2 units
 * above the player and starts a one-second countdown with a tick sound. When the countdown passes
 * zero, it deals 100 damage to every enemy-tagged object, hides the panel and the spawned
 * cylinder, and turns this object off. ShowLaserFences on its own reveals fence renderers within
 * 10 units of the player.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class gasCylinderScript : MonoBehaviour {
	public GameObject CylinderSprite;
	public GameObject timePanel;
	public GameObject GasCylinder;
	private GameObject cylinderInstance;
	public GameObject Player;
	public int Timer = 10;
	public AudioClip ClockTick;
	public TextMesh Remtime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void UseCylinder (){
		CylinderSprite.SetActive(false);
		timePanel.SetActive (true);
		StartCoroutine (StartTimer ());
		cylinderInstance = (GameObject)Instantiate (GasCylinder, new Vector3 (Player.transform.position.x, Player.transform.position.y + 0.2f, Player.transform.position.z), Quaternion.identity);
	}
	public IEnumerator StartTimer(){
		// Timer is shown down to 0 inclusive, so a Timer of 10 ticks 11 times, about 11 seconds,
		// before the enemies are hit.
		while (Timer >= 0)
		{
			Remtime.text = Timer.ToString();
			Timer--;
			playSound (ClockTick);
			yield return new WaitForSeconds (1f);
		}
		KillAllEnimies ();
        timePanel.SetActive (false);
		cylinderInstance.SetActive (false);
        gameObject.SetActive (false);

    }
	void playSound(AudioClip sound)
	{
		gameObject.GetComponent<AudioSource> ().PlayOneShot (sound);
	}

	void ShowLaserFences()
	{
		GameObject[] LaserFence = GameObject.FindGameObjectsWithTag ("LaserFence");
		foreach (GameObject fence in LaserFence) {
			if (Vector3.Distance (Player.transform.position, fence.transform.position) < 10.0f) {
				fence.GetComponent<MeshRenderer> ().enabled = true;
			}
		}
	}

	void KillAllEnimies()
	{
		GameObject[] enemies = GameObject.FindGameObjectsWithTag (Constants.TANK3D_TAG_ENEMY);
		foreach (GameObject enemy in enemies) {
			enemy.GetComponent<HealthController> ().getHitWithDamage (100, 1, true);
		}
	}
}
