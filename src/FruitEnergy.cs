/*
 * Stores a single editor-set energy amount on a game object.
 */
using UnityEngine;

public class FruitEnergy : MonoBehaviour
{

    public float energyValue;

}
