/*
 * Holds an OnClick method with an empty body.
 */
using UnityEngine;

public class TempCamEventList : MonoBehaviour {

	void OnClick() {
	}
}
