/*
 * Starts an endless LeanTween ping-pong between the first two colors over time seconds, so colors
 * needs at least two entries.
 */
using UnityEngine;

public class ButtonAnimaton : MonoBehaviour {

	public Color[] colors; 
	public float time = 1.0f; 
	void Start () { 
		LeanTween.value(gameObject, (Color val) => { }, colors[0],colors[1],time).setLoopPingPong();
	}  
	void forLight()
	{
		
	}
}
