/*
 * On a new tap, read in Update and only while the game is not paused, casts a ray from the
 * main camera up to 100 units. It then gathers all colliders within 0.2 units of the hit point.
 * Colliders tagged as enemy or OfficeWorker go to whichever of GunFire or FlameThrow is enabled on
 * this object, with GunFire checked first.
 */
using UnityEngine;

public class PlayerFiring : MonoBehaviour {
	
	//Tank related
	Vector3 worldPos;
	//Touch Button
	float speed = 5.0F;
	float damping = 2.0F;
	//Touch Device Control
	float x = 0;
	float y = 0;

	bool firstkilled = true;
	// Use this for initialization
	void Start () {

	}

	void Update() {

		if (Input.GetMouseButtonDown (0) && Constants.IsGamePause == false) {

			RaycastHit hit;
			Ray ray = Camera.main.ScreenPointToRay (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 0));
			Debug.DrawRay (ray.origin, ray.direction * 10, Color.yellow);

			if (Physics.Raycast (ray.origin, ray.direction, out hit, 100)) {

				Collider[] col = Physics.OverlapSphere (hit.point, 0.2f);
				foreach (Collider c in col) {
					
					//When an enemy is hit 
					if (c.CompareTag (Constants.TANK3D_TAG_ENEMY) && firstkilled == true) {	
						// firstkilled lets only the first enemy collider of a tap be handled. It
						// is reset after the loop, and OfficeWorker colliders are not limited by
						// it. OnGunFired gets false for enemies and true for office workers.
						firstkilled = false;
								GunFire GF = gameObject.GetComponent<GunFire>();
								FlameThrow FT = gameObject.GetComponent<FlameThrow>();
								if(GF && GF.enabled == true)
								{
							GF.OnGunFired (c.gameObject,false);
								}
								else if(FT && FT.enabled == true)
								{
								// hit.transform is the object the ray struck, which may differ
								// from the overlapped collider c. Zeroing y keeps the turn
								// horizontal.
								Vector3 FlameDir=hit.transform.position;
								FlameDir.y=0;//lock it only on the x z plane
								transform.LookAt(FlameDir);

								CancelInvoke ("StopFlame");
									FT.TriggerFlame (true);
								}





					}
					//When an office person or friend is hit
					if (c.CompareTag ("OfficeWorker")) {




							GunFire GF = gameObject.GetComponent<GunFire>();
							FlameThrow FT = gameObject.GetComponent<FlameThrow>();
							if(GF && GF.enabled == true)
							{
								GF.OnGunFired (c.gameObject,true);
							}
							else if(FT && FT.enabled == true)
							{
								Vector3 FlameDir=hit.transform.position;
								FlameDir.y=0;//lock it only on the x z plane
								transform.LookAt(FlameDir);

								CancelInvoke ("StopFlame");
								FT.TriggerFlame (true);
							}



					}

				}
				firstkilled = true;
			}	
		} else {
			
			// Runs on every frame without a new tap, so StopFlame calls keep being scheduled.
			// A tap cancels the pending ones, so the flame ends about 2 s after tapping stops.
			Invoke ("StopFlame", 2.0f);
		}

	}
		void StopFlame()
		{
			FlameThrow FT = gameObject.GetComponent<FlameThrow>();
			if(FT && FT.enabled == true)
			{
			FT.TriggerFlame (false);
			}
		}
	}
