/*
 * Each time a pooled splatter is enabled, it returns itself to the pool after recycleTime seconds.
 */
using UnityEngine;

public class BloodSplatterStickMan : MonoBehaviour {

	public float recycleTime;
	
	

	public void OnEnable()
	{
		Invoke("recycleSplat", recycleTime);
	}
	
	void recycleSplat()
	{
		this.Recycle<BloodSplatterStickMan>();
	}


}
