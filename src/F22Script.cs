using UnityEngine;
using System.Collections;

public class F22Script : MonoBehaviour {

	public Transform[] WayPoints;

	IEnumerator Start () {
		while (true) {
			iTween.PutOnPath(gameObject, WayPoints, 1);
			yield return null;
		}
	}
	void Update () {
	
	}
}
