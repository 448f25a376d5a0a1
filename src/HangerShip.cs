/*
 * Starts two endless ping-pong tweens, a 0.35 vertical bob and a slight x rotation, each taking
 * three seconds per leg.
 */
using UnityEngine;

public class HangerShip : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.MoveBy(gameObject,iTween.Hash("y",0.35f,"looptype",iTween.LoopType.pingPong,"time",3,"easetype",iTween.EaseType.easeInOutSine));
		iTween.RotateBy(gameObject, iTween.Hash("x",-0.0013f,"looptype",iTween.LoopType.pingPong,"time",3,"easetype",iTween.EaseType.easeInOutSine));

	}

}
