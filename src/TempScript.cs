using UnityEngine;

public class TempScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		AsLevelManager m = new AsLevelManager (50);
		for (int i = 1; i < m.getTotalEnemies (); i++) {
		}
	}

}
