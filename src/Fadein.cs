/*
 * Each time the object is enabled, tweens a colour from colors[0] to colors[1] over time seconds.
 */
using UnityEngine;

public class Fadein : MonoBehaviour {
	public Color[] colors;
	public float time = 5;

	void OnEnable(){
		LeanTween.value(gameObject,delegate(Color val) {}, colors[0], colors[1], time);
	}
}
