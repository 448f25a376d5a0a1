using UnityEngine;

public class lavaActivatn : MonoBehaviour {

	// Use this for initialization
	public int level;
	void Start () {
		Invoke ("active_lava", 1f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void active_lava()
	{
		if (Constants.Selected_Level == level)
			gameObject.GetComponent<Collider> ().enabled = true;
	}


}
