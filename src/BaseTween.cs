/*
 * Empty component class that adds no fields or behaviour beyond MonoBehaviour.
 */
using UnityEngine;

public class BaseTween : MonoBehaviour
{
	
}
