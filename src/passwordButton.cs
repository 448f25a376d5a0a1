using UnityEngine;

public class passwordButton : MonoBehaviour {

	public TextMesh Password;
	string temppasswword;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnNumberPressed(){
		if(Password.text.Length <4)
			Password.text = Password.text + name;
	}
}
