using UnityEngine;

public class CharacterControllerPhysicsPush : MonoBehaviour {
	
	public float pushPower = 2.0f;
	
	void OnControllerColliderHit(ControllerColliderHit hit){
		Rigidbody body = hit.collider.attachedRigidbody;
		
		//Return if no rigidbody or rigidbody is kinematic
		if(body == null || body.isKinematic) return;
		
		//Return if we don't push the object down
		if(hit.moveDirection.y < -0.3f) return;
		
		// Calculate push direction
		// Only push horizontally.
		Vector3 pushDir = new Vector3(hit.moveDirection.x, 0.0f, hit.moveDirection.z);
		
		//Set the rigidbody velocity.
		body.velocity = pushDir * pushPower;
	}
}
