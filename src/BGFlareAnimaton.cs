/*
 * Ping-pongs a value between P1 and P2 forever with the chosen ease. The value is written into the
 * local X position for Horizontal, or into the world Y position for Vertical.
 */
using UnityEngine;

public class BGFlareAnimaton : MonoBehaviour {

	public enum Direction { Horizontal, Vertical };
	public Direction selectedDir;

	public float P1;
	public float P2;
	public float time = 1;

	public LeanTweenType ease = LeanTweenType.easeInBack;

	void Start () {
		LeanTween.value(gameObject, (float val)=>{
			if(selectedDir == Direction.Horizontal){
				gameObject.transform.localPosition = new Vector3(val,transform.localPosition.y,transform.localPosition.z);
			}else{
				gameObject.transform.position = new Vector3(transform.position.x,val,transform.position.z);
			}
		}, P1, P2, time).setLoopPingPong()
		.setEase(ease);
	}
}
