/*
 * Draws a texture at a target's screen position and makes it grow and shrink between its base size
 * and 1.5 times that size. It turns itself off once the target's health reaches zero.
 */
using UnityEngine;

// This script shows how to draw a simple texture in the Game Window

public class ExampleGui : MonoBehaviour
{
    public float height;
    public float width;
    public Transform target;
    private Vector3 screenPosition;
    public float offset = 1.0F;
    public float maxWidth;
    public float maxHeight;
    private float currWidth;
    private float currHeight;
    public Camera camera;
    // Example Texture
    // You also need to assign one in the inspector
    private HealthController hc;
    public Texture aTexture;
    // Use this for initialization
    void Start()
    {
        // The pulse ceiling is 1.5 times the inspector size and replaces any inspector max value;
        // e.g. width 40 gives maxWidth 60.
        maxHeight = height * 1.5f;
        maxWidth = width * 1.5f;
        currWidth = width;
        currHeight = height;
        if (target)
        {
            hc = target.GetComponent<HealthController>();
        }
    }
   
    // This hooks into the GUI 
    void OnGUI()
    {
        if (!aTexture)
        {
            return;
        }
        if(hc && hc.health <= 0)
        {
            // Disabling stops later OnGUI calls, but this call still draws once more.
            enabled = false;
        }
        
        if (camera && target)
        {
            screenPosition = camera.WorldToScreenPoint(target.position);
        }
        // Width alone sets the direction, and height moves by the same step. At 0.2 per call,
        // width 40 to 60 takes 100 calls each way. OnGUI can run several times per frame, so the
        // pulse speed follows GUI events.
        if (currWidth >= maxWidth)
        {
            offset = -0.2f;
        }
        if (currWidth <= width)
        {
            offset = 0.2f;
        }
        // The step is added to both sides, so a non-square base keeps its difference, not its
        // ratio.
        currHeight = currHeight + offset;
        currWidth = currWidth + offset;
        // Draw the texture at the target's screen position
        GUI.DrawTexture(new Rect(screenPosition.x - 10f, Screen.height - screenPosition.y, currWidth, currHeight), aTexture, ScaleMode.ScaleToFit, true, 0);
    }
}
