/*
 * Serializable holder of a tween's duration, delay and easing, stored as part of a component.
 */
using UnityEngine;

[System.Serializable]
public class TransitionParams
{
	public float duration;
	public float delay;
	public EaseType easing;	
}
