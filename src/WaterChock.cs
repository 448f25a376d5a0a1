using UnityEngine;

public class WaterChock : MonoBehaviour {

	public AudioSource waterChockSFX;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void PlayWaterSFX()
    {
        if (!waterChockSFX.isPlaying)
        {
            waterChockSFX.Play();
        }
    }
}
