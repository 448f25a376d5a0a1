/*
 * Plays the shared vault sound and spawns a hammer particle effect at this object's position; the
 * effect is loaded in Start, so play_valut_sound expects Start to have run.
 */
using UnityEngine;

public class VaultSound : MonoBehaviour {
    GameObject Effect;
	// Use this for initialization
	void Start () {
        Effect = (GameObject)Resources.Load("particleEffects/HammerEffect", typeof(GameObject));
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void play_valut_sound()
    {
        GameObject.FindGameObjectWithTag("VaultSound").GetComponent<AudioSource>().Play();
        GameObject goToSpawn = Instantiate(Effect) as GameObject;
        goToSpawn.transform.position = this.transform.position;
    }
}
