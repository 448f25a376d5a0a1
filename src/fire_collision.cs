/*
 * Makes a fire that hurts the player and burns out under water spray. While a waterSpray trigger
 * overlaps, a coroutine lowers this particle system's emission by emmision_decrease_rate every
 * second and lowers the sparkles and Glow emission in proportion. At zero or below it destroys the
 * fire and sets Constants.isFire. While the player overlaps, another coroutine applies set_damage
 * every two seconds. The enter flags stop a repeat overlap from starting a duplicate coroutine,
 * and an exit clears them and stops the loops.
 */
using UnityEngine;
using System.Collections;

public class fire_collision : MonoBehaviour {

	// Use this for initialization
    private bool is_water = false, is_player_enter = false;
    public GameObject sparkles, Glow;
    private float sparkles_decrease_rate, glow_decrease_rate;
    public float emmision_decrease_rate = 2.0f, set_damage;
	void Start () {
        // Scales each child's step to its own rate: sparkles at 20, fire at 10 and a step of 2
        // give 20 × 2 / 10 = 4, so all three reach zero after the same number of steps.
        sparkles_decrease_rate = sparkles.GetComponent<ParticleSystem>().emissionRate * emmision_decrease_rate / (1.0f * GetComponent<ParticleSystem>().emissionRate);
        glow_decrease_rate = Glow.GetComponent<ParticleSystem>().emissionRate * emmision_decrease_rate / (1.0f * GetComponent<ParticleSystem>().emissionRate);
	}
	
	// Update is called once per frame
	void Update () {
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("waterSpray") && !is_water)
        {
            is_water = true;
            StartCoroutine("decrease_emmission");
        }
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER) && !is_player_enter)
        {
            is_player_enter = true;
            StartCoroutine("decrease_player_health", other.gameObject);
        }
    }

    IEnumerator decrease_player_health(GameObject other)
    {
        while (is_player_enter)
        {
            other.gameObject.GetComponent<HealthController>().getHitWithDamage(set_damage,0, false);
            yield return new WaitForSeconds(2.0f);
        }
        yield return new WaitForSeconds(0.1f);
    }
    void OnTriggerExit(Collider other)
    {
        Debug.Log("Collision Exit");
        if (other.CompareTag("waterSpray") && is_water)
        {
            is_water = false;
            StopCoroutine("decrease_emmission");
        }
        if (other.CompareTag(Constants.TANK3D_TAG_PLAYER))
        { 
            is_player_enter = false;
            StopCoroutine("decrease_player_health");
        }
    }

    IEnumerator decrease_emmission()
    {
        while(is_water)
        {
            gameObject.GetComponent<ParticleSystem>().emissionRate -= emmision_decrease_rate;
            Glow.GetComponent<ParticleSystem>().emissionRate -= glow_decrease_rate;
            sparkles.GetComponent<ParticleSystem>().emissionRate -= sparkles_decrease_rate;
            
            if(gameObject.GetComponent<ParticleSystem>().emissionRate <=0)
            {
                // Destroy is deferred to the end of the frame, and the coroutine ends with the
                // object.
                Destroy(gameObject);
                is_water = false;
                Constants.isFire = true;
            }
            yield return new WaitForSeconds(1.0f);
        }
        yield return new WaitForSeconds(0.1f);
    }
}
