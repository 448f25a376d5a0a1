/*
 * Aims the turret at the mouse, using the horizontal plane through its position, and fires a
 * pooled bullet from gun on a left click.
 */
using UnityEngine;

public class Turret : MonoBehaviour {
	
	public Bullet bulletPrefab;
	public Transform gun;
	// Use this for initialization
	void Start () {
	
		// Pools are created once in Start, so Spawn in Update can reuse bullets and explosions.
		bulletPrefab.CreatePool();
		bulletPrefab.explosionPrefab.CreatePool();
	}
	
	// Update is called once per frame
	void Update () {
	
		Plane plane = new Plane(Vector3.up, transform.position);
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
	
		float dist;
		
		if(plane.Raycast(ray, out dist)){
			
			Vector3 target = ray.GetPoint(dist);
				
			Vector3 dir = Vector3.Normalize(target - transform.position);
				
			Quaternion rotation = Quaternion.LookRotation(dir);
				
			// A Lerp factor of 10·deltaTime closes about a sixth of the remaining turn per frame
			// at 60 fps; clicks count only while the ray hits the plane.
			transform.rotation = Quaternion.Lerp(transform.rotation, rotation  , 10 * Time.deltaTime);
			
			
			if(Input.GetMouseButtonDown(0)){
				bulletPrefab.Spawn(gun.position, gun.rotation);
			}
		}
	}
}
