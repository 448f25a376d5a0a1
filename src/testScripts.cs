/*
 * Flips the private isRight flag on every Update, so it alternates between true and false each
 * frame.
 */
using UnityEngine;

public class testScripts : MonoBehaviour {
	bool isRight = false;
	void Update () {
		if(isRight){
			isRight = false;
		}else{
			isRight = true;
		}
	}
}
