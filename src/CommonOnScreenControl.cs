/*
 * Empty component with no fields or methods; attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CommonOnScreenControl : MonoBehaviour {

}
