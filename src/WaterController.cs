/*
 * Hurts enemies entering this trigger by damage and triggers their "hitWithWater" animation. It
 * also plays their water sound when they carry a WaterChock.
 */
using UnityEngine;

public class WaterController : MonoBehaviour {

    public float damage = 3;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals(Constants.TANK3D_TAG_ENEMY))
        {
            if (col.gameObject.GetComponent<WaterChock>() != null)
            {
                col.gameObject.GetComponent<WaterChock>().PlayWaterSFX();
            }
            // Enemies are expected to have HealthController and Animator; WaterChock is optional.
            col.gameObject.GetComponent<HealthController>().getHitWithDamage(damage, 1, true);
            col.gameObject.GetComponent<Animator>().SetTrigger("hitWithWater");
        }
    }
}
