using UnityEngine;

public class EscapeIdea : MonoBehaviour {

	// Use this for initialization
	void Start () {
        if (Constants.Selected_Level != 3) {
            gameObject.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
