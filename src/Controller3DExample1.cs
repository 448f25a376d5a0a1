using UnityEngine;

public class Controller3DExample1 : MonoBehaviour {

	public Transform[] positions;
	private int currentPosition = 0;

	// Moves the menu player to the other of its two positions.
	public void togglePosition()
	{
		currentPosition = 1 - currentPosition;
		transform.position = positions[currentPosition].position;
	}
}
