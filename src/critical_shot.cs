using UnityEngine;

public class critical_shot : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnEnable()
	{
		if(!LeanTween.isTweening(gameObject))
			LeanTween.scale(gameObject, new Vector3(1.41236f,1.41236f,1.41236f), 0.5f).setLoopPingPong().setLoopCount(6);
	}
}
