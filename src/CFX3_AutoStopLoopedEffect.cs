/*
 * Restarts an effectDuration countdown on every enable. When it crosses zero, stops the particle
 * system and its children and disables any CFX3_Demo_Translate on the object.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class CFX3_AutoStopLoopedEffect : MonoBehaviour
{
	public float effectDuration = 2.5f;
	float d;

	private void OnEnable()
	{
		d = effectDuration;
	}

	private void Update()
	{
		if(d>0)
		{
			d -= Time.deltaTime;
			if(d<=0)
			{
				GetComponent<ParticleSystem>().Stop(true);

				CFX3_Demo_Translate trans_comp = gameObject.GetComponent<CFX3_Demo_Translate>();
				if (trans_comp != null) 
				{
					trans_comp.enabled = false;
				}
			}
		}
	}
}
