/*
 * An empty component: it adds no fields or behaviour to its object.
 */
using UnityEngine;

public class Radar : MonoBehaviour
{
}
