/*
 * fire sets the material texture and aims the object. It then moves the object forward every frame
 * while LeanTween shrinks it to zero over recycleTime, and recycles it when the tween completes.
 */
using UnityEngine;
using System.Collections;

public class FireEffectParticleScript : MonoBehaviour 
{
	public float recycleTime;
	public float movementSpeed;
	public Material currentMaterial;
	public Texture[] fireTextures;

	public void fire(Vector3 angle, int matId)
	{
		currentMaterial.mainTexture = fireTextures[matId];
		transform.eulerAngles = angle;
		StartCoroutine(fireCoroutine());

		//tweening
		transform.localScale = Vector3.one;
		// Scale is reset to one first, so every reuse shrinks from full size.
		LeanTween.scale(gameObject, Vector3.zero, recycleTime).setOnComplete(OnScaleComplete);
	}

	void OnScaleComplete()
	{
		this.Recycle();
	}
	
	IEnumerator fireCoroutine()
	{
		while(true)
		{
			yield return new WaitForEndOfFrame();
			transform.position += transform.forward * movementSpeed * Time.deltaTime;
			yield return Methods._sync(this);
		}
	}
}
