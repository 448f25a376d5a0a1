/*
 * Adds uvAnimationRate times frame time to a stored offset each LateUpdate and writes it to the
 * shared material, so every renderer using that material scrolls.
 */
using UnityEngine;

public class ScrollingUVs_Layers : MonoBehaviour {
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	
	Vector2 uvOffset = Vector2.zero;
	
	void LateUpdate() {
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if (GetComponent<Renderer>().enabled) {
			GetComponent<Renderer>().sharedMaterial.SetTextureOffset( textureName, uvOffset );
		}
	}
}
