/*
 * Declares an empty MonoBehaviour; attaching it to an object adds nothing.
 */
using UnityEngine;

public class princessSpawnManager : MonoBehaviour {

}
