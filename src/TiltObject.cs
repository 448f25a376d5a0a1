/*
 * Starts an endless iTween rotation of this object's z angle toward zValue over time seconds,
 * looping ping-pong with the chosen easing.
 */
using UnityEngine;

public class TiltObject : MonoBehaviour {
	
	public float time = 1.7f;
	public float zValue = -800f;
    public iTween.EaseType ease = iTween.EaseType.easeInOutBounce;
    public iTween.LoopType looptype = iTween.LoopType.pingPong;

	void Start () {
        iTween.RotateTo(gameObject, iTween.Hash("z", zValue, "time", time, "looptype", looptype, "easetype", ease));   
	}
}
