/*
 * Each frame, casts a ray from every touch that has just begun. When the nearest hit is this
 * object, it sends Explode to this object and its children, then destroys it.
 */
using UnityEngine;

// Ensure a collider is attached to the object
[RequireComponent (typeof (Collider))]

public class ClickOrTapToExplode : MonoBehaviour {
    void Update () {
        // Store touches in the Unity API Touch type
        foreach(Touch touch in Input.touches)
        {
          // Did we just tap the screen this frame - the touch has just begun
          if (touch.phase == TouchPhase.Began)
          {
            // Store in a RaycastHit object the potential hit from a ray sent from the touch
            RaycastHit hit;
            if(Physics.Raycast(Camera.main.ScreenPointToRay(touch.position), out hit))
            {
              // If there is a hit and the object is this one, start the explosion from the
              // tap.
              if(hit.collider == null || hit.collider.gameObject != gameObject)
                  continue;
                  
              StartExplosion();
              // Returning ends the loop, so several touches in one frame cause only one explosion.
              return;
            }
          }
        }
    }
    
    /// <summary>
    /// Calls Explode on this object and all child objects, then destroys.
    /// </summary>
    void StartExplosion()
    {
      // Destroy takes effect at the end of the frame, so children still handle Explode first.
      BroadcastMessage("Explode");
      Destroy(gameObject);
    }
}
