/*
 * Holds one inspector-set number, FireItemNumber, and has no behaviour of its own.
 */
using UnityEngine;

public class FireStuff_data : MonoBehaviour
{
    public int FireItemNumber;
}
